/*
 * Two-valued result list report type: Blank or InternalDoc.
 */
namespace Rotor.Process.Processing.ViewModel
{
    public enum ResultListReportType
    {
        Blank,
        InternalDoc
    }
}
