using DataAccess.Entities;
using Rotor.Properties;
using System.Windows.Documents;
using System.Windows;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// Ячейка результата
    /// </summary>
    public class ResultCell : TableCell
    {
	}
}
