/*
 * Validates a barcode string for WPF binding through IDataErrorInfo. A value passes only if it is
 * made entirely of digits and its control sum is zero. The check runs each time Error or the
 * "Value" indexer is read, and as a side effect it updates IsError.
 */
using System;
using System.Windows.Threading;
using DataAccess;
using DataAccess.Entities;
using Microsoft.Win32;
using System.Windows;
using System.ComponentModel;
using Rotor.Properties;
using Rotor.Process.Analysis.View;

namespace Rotor.Process.Analysis.ViewModel
{
    public class Barcode : IDataErrorInfo
    {
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }
        private String check()
        {
            String _result = null;
            // A null or empty value, or one with any non-digit, gives StringError. The control sum
            // is computed only for all-digit strings, and any nonzero sum gives ControlSumError.
            if (this.Value == null || !r.IsMatch(this.Value))
                _result = Resources.StringError;
            else
                if (MethodicDescriptionLib.Publication.BarcodeConfiguration.BarcodeControlSum(this.Value) != 0)
                    _result = Resources.ControlSumError;
            // IsError holds the outcome of the last check, so it stays false until Error or the
            // indexer has been read.
            this.IsError = !string.IsNullOrEmpty(_result);
            return _result;
        }
        private Boolean _isError;
        public Boolean IsError { get { return _isError; } private set { _isError = value; } }
        public string Error
        {
            get
            {
                return this.check();
            }
        }

        public string this[string name]
        {
            get
            {
                string result = null;
                // Only "Value" is validated; any other property name reports no error.
                if (name == "Value")
                {
                    result = check();
                }
                return result;
            }
        }
        /// <summary>
        /// \A and \z anchor the whole string, and \z also rejects a trailing newline: "123"
        /// matches, while "12a" and "" do not.
        /// </summary>
        readonly System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"\A\d+\z");
    }

}
