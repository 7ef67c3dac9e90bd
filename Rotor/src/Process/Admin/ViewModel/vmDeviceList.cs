using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DataAccess.Entities;
using Rotor.CommonControls;
using Rotor.Process.Admin.View;
using Rotor.Properties;
using Utilities.MVVM;

namespace Rotor.Process.Admin.ViewModel
{
    /// <summary>
    /// The analysers, in the simple grid editor: each device's name and model, the model chosen by
    /// its name. Rows added or changed in the list are written by Save.
    /// </summary>
    public class vmDeviceList : MultiViewWorkspace<DeviceList>, ISimpleGridExViewModel
    {
        public vmDeviceList()
        {
            DisplayName = Resources.DeviceName;
            DeviceModels = DeviceModel.All().ToList();
            Devices = new ObservableCollection<DeviceRow>(Device.All().ToList()
                .Select(o => new DeviceRow(o) { Model = DeviceModels.FirstOrDefault(m => m.Id == o.IdModel)?.Name }));
        }

        /// <summary>
        /// A row of the grid: the device's name and the name of its model.
        /// </summary>
        public class DeviceRow
        {
            public DeviceRow() : this(new Device()) { }

            public DeviceRow(Device device)
            {
                Device = device;
            }

            public Device Device { get; private set; }

            public string Name
            {
                get { return Device.Name; }
                set { Device.Name = value; }
            }

            public string Model { get; set; }
        }

        public ObservableCollection<DeviceRow> Devices { get; private set; }

        public IEnumerable Items
        {
            get { return Devices; }
        }

        public object SelectedItem { get; set; }

        public event Action<string> ShowMessage;

        /// <summary>
        /// The models a device can be given.
        /// </summary>
        public IList<DeviceModel> DeviceModels { get; private set; }

        /// <summary>
        /// The edited device gets the model of the name its row gives; a name no model has is
        /// reported and leaves the device's model as it was.
        /// </summary>
        public void SelectedItemEdited()
        {
            var row = SelectedItem as DeviceRow;
            if (row == null)
                return;
            var model = DeviceModels.FirstOrDefault(o => o.Name == row.Model);
            if (model != null)
                row.Device.IdModel = model.Id;
            else if (ShowMessage != null)
                ShowMessage(string.Format(Resources.UnknownDeviceModelMessage, row.Model));
        }

        /// <summary>
        /// Something is added or changed, and every device has a name and a model.
        /// </summary>
        public bool CanSave()
        {
            return Devices.Any(o => o.Device.IsNew() || o.Device.IsDirty())
                && Devices.All(o => !string.IsNullOrEmpty(o.Name) && o.Device.IdModel != 0);
        }

        public void Save()
        {
            foreach (var device in Devices.Select(o => o.Device).Where(o => o.IsNew() || o.IsDirty()).ToList())
                device.Save();
            Close();
        }

        public void Close()
        {
            CloseCommand.Execute(null);
        }
    }
}
