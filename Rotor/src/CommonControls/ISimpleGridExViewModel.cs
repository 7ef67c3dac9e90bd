/*
 * Extends the grid view model contract with a save check, save and close.
 */
namespace Rotor.CommonControls
{
    public interface ISimpleGridExViewModel : ISimpleGridViewModel
    {
        bool CanSave();
        void Save();
        void Close();
    }
}
