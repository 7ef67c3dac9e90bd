/*
 * Holds one methodic assigned to a sample, with its methodic and order statuses, and builds a
 * display label from its short name and code.
 */
using DataAccess.Enums;

namespace DataAccess.Entities;

public class SampleMethodic {
    public long Id { get; set; }
    public long MethodicId { get; set; }
    public long SampleId { get; set; }
    public string Code { get; set; }
    public string ShortName { get; set; }
    public MethodicStatus MethodicStatus { get; set; }
    public OrderStatus OrderStatus { get; set; }
    /// <summary>
    /// ID записи в таблице SAMPLE_RESULTS
    /// </summary>
    public long IdTaskMethodic { get; set; }
    /// <summary>
    /// For example, ShortName "A1" and Code "07" give "A1(07)"; a null part formats as empty.
    /// </summary>
    public string NameNCode { get {return string.Format("{0}({1})", ShortName, Code); } }
}
