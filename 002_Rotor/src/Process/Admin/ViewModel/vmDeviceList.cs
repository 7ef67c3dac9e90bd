using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DataAccess.Entities;
using Rotor.Process.Admin.View;
using Rotor.Properties;
using Utilities.MVVM;

namespace Rotor.Process.Admin.ViewModel
{
    /// <summary>
    /// The analysers: each device's name and model. Rows added or changed in the list are written
    /// by Save.
    /// </summary>
    public class vmDeviceList : MultiViewWorkspace<DeviceList>
    {
        public vmDeviceList()
        {
            DisplayName = Resources.DeviceName;
            Devices = new ObservableCollection<Device>(Device.All().ToList());
            DeviceModels = DeviceModel.All().ToList();
        }

        public ObservableCollection<Device> Devices { get; private set; }

        /// <summary>
        /// The models a device can be given.
        /// </summary>
        public IList<DeviceModel> DeviceModels { get; private set; }

        public ObjectRelayCommand SaveCommand
        {
            get { return new ObjectRelayCommand(param => Save(), param => CanSave()); }
        }

        /// <summary>
        /// Something is added or changed, and every device has a name and a model.
        /// </summary>
        public bool CanSave()
        {
            return Devices.Any(o => o.IsNew() || o.IsDirty())
                && Devices.All(o => !string.IsNullOrEmpty(o.Name) && o.IdModel != 0);
        }

        public void Save()
        {
            foreach (var device in Devices.Where(o => o.IsNew() || o.IsDirty()).ToList())
                device.Save();
            CloseCommand.Execute(null);
        }
    }
}
