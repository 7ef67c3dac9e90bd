using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DataAccess.Entities;
using Rotor.Process.Analysis.View;
using Utilities.MVVM;

namespace Rotor.Process.Analysis.ViewModel
{
    /// <summary>
    /// Manual entry of a reagent serie: its number, its expiry date and one number for each serie
    /// parameter. Nothing is written to the database here: the owner gets the input through
    /// ValuesEntered (the numbers in the order of the given values) and SerieEntered (the serie
    /// number and the expiry date), then the editor closes.
    /// </summary>
    public class vmSerieValuesEdit : MultiViewWorkspace<viewSerieValuesEdit>
    {
        public event Action<IEnumerable<double>> ValuesEntered = delegate { };
        public event Action<object[]> SerieEntered = delegate { };

        public vmSerieValuesEdit(ReagentSerie serie, IList<SerieValue> values)
        {
            DisplayName = Rotor.Properties.Resources.EditSerie;
            Serie = serie.Serie;
            ExpirationOn = serie.ExpirationOn;
            Values = new ObservableCollection<ValueItem>(values.Select(o => new ValueItem(o.ConfParam.Name, o.Value)));
        }

        public string Serie { get; set; }

        public DateTime ExpirationOn { get; set; }

        public ObservableCollection<ValueItem> Values { get; private set; }

        public ObjectRelayCommand OkCommand
        {
            get { return new ObjectRelayCommand(o => Ok(), o => CanOk()); }
        }

        private bool CanOk()
        {
            return !string.IsNullOrEmpty(Serie) && ExpirationOn > DateTime.MinValue && Values.All(o => o.Number.HasValue);
        }

        /// <summary>
        /// The values go first, so the owner already holds them when the serie event makes it
        /// redraw.
        /// </summary>
        private void Ok()
        {
            ValuesEntered(Values.Select(o => o.Number.Value).ToList());
            SerieEntered(new object[] { Serie, ExpirationOn });
            CloseCommand.Execute(null);
        }

        /// <summary>
        /// One serie parameter: its name and the typed text, which must be a number in the current
        /// culture.
        /// </summary>
        public class ValueItem : IDataErrorInfo
        {
            public ValueItem(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; private set; }

            public string Value { get; set; }

            public double? Number
            {
                get
                {
                    double number;
                    if (double.TryParse(Value, NumberStyles.Float, CultureInfo.CurrentCulture, out number))
                        return number;
                    return null;
                }
            }

            public string Error
            {
                get { return this["Value"]; }
            }

            public string this[string name]
            {
                get
                {
                    if (name == "Value" && !Number.HasValue)
                        return Rotor.Properties.Resources.StringError;
                    return null;
                }
            }
        }
    }
}
