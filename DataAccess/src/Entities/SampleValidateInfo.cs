using System;

namespace DataAccess.Entities;

/// <summary>
/// Класс для валидации образца типа Probe
/// </summary>
public class SampleValidateInfo {

    public string Prefix { get; private set; }
    public string Number { get; private set; }
    public string Suffix { get; private set; }
    public DateTime CreatedOn { get; private set; }
    public long Id { get; private set; }
    public CancelMessageEventArgs Args { get; set; }

    /// <summary>
    /// Класс для валидации образца типа Probe.
    /// </summary>
    /// <param name="Prefix">Префикс образца</param>
    /// <param name="Number">Номер образца</param>
    /// <param name="Suffix">Суффикс образца</param>
    /// <param name="CreatedOn">Дата создания</param>
    /// <param name="id">ID образца (используется для проверки существует ли образец при редактировании)</param>
    /// <param name="e">Параметры для отмены сохранения</param>
    public SampleValidateInfo(string Prefix, string Number, string Suffix, DateTime CreatedOn, long id, CancelMessageEventArgs e) {
        // Parameter names shadow the properties, so "this." is required here. Without it, each
        // parameter would just be assigned to itself.
        this.Prefix = Prefix;
        this.Number = Number;
        this.Suffix = Suffix;
        this.CreatedOn = CreatedOn;
        Id = id;
        // Args holds the same CancelMessageEventArgs the caller passed in. Setting Cancel or
        // Message on it lets the validator stop the save and report why.
        Args = e;
    }
}
