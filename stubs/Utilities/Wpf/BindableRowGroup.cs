// Stand-in for the Utilities library: a table row group of a flow document.
using System.Windows.Documents;

namespace Utilities.FlowDocumentHelpers;

public class BindableRowGroup : TableRowGroup { }
