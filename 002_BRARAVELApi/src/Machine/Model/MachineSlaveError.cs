/*
 * Bindable record for one drive fault: vendor, error code text, numeric error value, a helper
 * value, fault name, cause, how to confirm it, how to handle it and the range it covers. Each
 * setter stores the value and then raises PropertyChanged, so a bound table shows every edit at
 * once, including repeated assignments of the same value.
 */
using Prism.Mvvm;
using System.Windows.Markup;

namespace BRARAVEL.Api.Machine.Model
{
    public class MachineSlaveError : BindableBase
    {
        private string _vendorName;
        public string VendorName
        {
            get { return _vendorName; }
            set
            {
                _vendorName = value;
                RaisePropertyChanged(nameof(VendorName));
            }
        }

        /// <summary>
        /// ErrorCode is a string while ErrorValue is an int. The class keeps both and never derives
        /// one from the other, so callers must set them consistently.
        /// </summary>
        private string _errorCode;
        public string ErrorCode
        {
            get { return _errorCode; }
            set
            {
                _errorCode = value;
                RaisePropertyChanged(nameof(ErrorCode));
            }
        }


        private int _errorvalue;
        public int ErrorValue
        {
            get { return _errorvalue; }
            set
            {
                _errorvalue = value;
                RaisePropertyChanged(nameof(ErrorValue));
            }
        }
        //辅助值
        private int _assistValue;
        /// <summary>
        /// AssistValue is independent of ErrorValue, and nothing here combines or checks the two.
        /// </summary>
        public int AssistValue
        {
            get { return _assistValue; }
            set
            {
                _assistValue = value;
                RaisePropertyChanged(nameof(AssistValue));
            }
        }

        private string _faultName;
        public string FaultName
        {
            get { return _faultName; }
            set
            {
                _faultName = value;
                RaisePropertyChanged(nameof(FaultName));
            }
        }

        private string _reason;
        public string Reason
        {
            get { return _reason; }
            set
            {
                _reason = value;
                RaisePropertyChanged(nameof(Reason));
            }
        }

        private string _confirmMethod;
        public string ConfirmMethod
        {
            get { return _confirmMethod; }
            set
            {
                _confirmMethod = value;
                RaisePropertyChanged(nameof(ConfirmMethod));
            }
        }

        private string _handlingMeasures;
        public string HandlingMeasures
        {
            get { return _handlingMeasures; }
            set
            {
                _handlingMeasures = value;
                RaisePropertyChanged(nameof(HandlingMeasures));
            }
        }

        /// <summary>
        /// FaultRange is free text; it is neither parsed nor compared against ErrorValue.
        /// </summary>
        private string _faultRange;
        public string FaultRange
        {
            get { return _faultRange; }
            set
            {
                _faultRange = value;
                RaisePropertyChanged(nameof(FaultRange));
            }
        }

    }

}
