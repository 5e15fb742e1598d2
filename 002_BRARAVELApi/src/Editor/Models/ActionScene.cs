/*
 * Identifies an action scene by Id, Code and Name. Only Name raises a change notification, so only
 * Name edits refresh bindings.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Editor.Models
{
    public class ActionScene : BindableBase
    {
        private string name;

        public string Name { get => name; set { name = value; RaisePropertyChanged("Name"); } }

        public string Id { get; set; }

        public string Code { get; set; }
    }
}
