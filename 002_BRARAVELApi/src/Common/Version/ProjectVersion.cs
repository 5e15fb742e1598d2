/*
 * Bindable project version entry that VersionControl fills with a row's Id and
 * MainAssemblyVersion; each setter raises PropertyChanged after storing.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Common.Version
{
    public class ProjectVersion : BindableBase
    {
        private int id;
        private string mainAssemblyVersion;

        public int Id
        {
            get { return id; }
            set { id = value; RaisePropertyChanged(nameof(Id)); }
        }

        public string MainAssemblyVersion
        {
            get { return mainAssemblyVersion; }
            set { mainAssemblyVersion = value; RaisePropertyChanged(nameof(MainAssemblyVersion)); }
        }
    }
}
