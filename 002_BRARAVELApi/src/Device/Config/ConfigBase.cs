/*
 * Shared base for configuration records. Code, Name and Note each store their value and then raise
 * a Prism change event, so bound views refresh. The event names are string literals, so renaming a
 * property means updating its string too.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Device.Config
{
    public class ConfigBase : BindableBase
    {
        private string _code;
        private string _name;
        private string _note;

        public string Code { get => _code; set { _code = value; RaisePropertyChanged("Code"); } }

        public string Name { get => _name; set { _name = value; RaisePropertyChanged("Name"); } }
        
        public string Note { get => _note; set { _note = value; RaisePropertyChanged("Note"); } }


    }
}
