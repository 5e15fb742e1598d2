/*
 * Bindable copy of a module version row for the UI, filled field by field by
 * VersionControl.GetAllModuleVersionInfos. Every setter stores the value and then raises
 * PropertyChanged for that property, even when the new value equals the old one. CommitHashShort
 * and DisplayVersion are plain stored strings here, copied from the values the entity computes
 * from CommitHash and CommitTime.
 */
using System;
using Prism.Mvvm;

namespace BRARAVEL.Api.Common.Version
{
    public class ModuleVersion : BindableBase
    {
        /// <summary>
        /// Declared long while the entity key is int; the int widens on copy.
        /// </summary>
        private long id;
        private int projectId;
        private string name;
        private string commitHash;
        private string commitHashShort;
        private string branch;
        private string author;
        private DateTime commitTime;
        private string commitMessage;
        private string displayVersion;
        private string assemblyFileVersion;
        private string references;

        public long Id
        {
            get { return id; }
            set { id = value; RaisePropertyChanged(nameof(Id)); }
        }

        public int ProjectId
        {
            get { return projectId; }
            set { projectId = value; RaisePropertyChanged(nameof(ProjectId)); }
        }

        public string Name
        {
            get { return name; }
            set { name = value; RaisePropertyChanged(nameof(Name)); }
        }

        public string CommitHash
        {
            get { return commitHash; }
            set { commitHash = value; RaisePropertyChanged(nameof(CommitHash)); }
        }

        /// <summary>
        /// Setting CommitHash does not refresh this value; the two are set independently.
        /// </summary>
        public string CommitHashShort
        {
            get { return commitHashShort; }
            set { commitHashShort = value; RaisePropertyChanged(nameof(CommitHashShort)); }
        }

        public string Branch
        {
            get { return branch; }
            set { branch = value; RaisePropertyChanged(nameof(Branch)); }
        }

        public string Author
        {
            get { return author; }
            set { author = value; RaisePropertyChanged(nameof(Author)); }
        }

        public DateTime CommitTime
        {
            get { return commitTime; }
            set { commitTime = value; RaisePropertyChanged(nameof(CommitTime)); }
        }

        public string CommitMessage
        {
            get { return commitMessage; }
            set { commitMessage = value; RaisePropertyChanged(nameof(CommitMessage)); }
        }

        /// <summary>
        /// Holds whatever string was assigned; it is not recomputed when CommitTime or CommitHash
        /// change.
        /// </summary>
        public string DisplayVersion
        {
            get { return displayVersion; }
            set { displayVersion = value; RaisePropertyChanged(nameof(DisplayVersion)); }
        }

        public string AssemblyFileVersion
        {
            get { return assemblyFileVersion; }
            set { assemblyFileVersion = value; RaisePropertyChanged(nameof(AssemblyFileVersion)); }
        }

        /// <summary>
        /// Kept as one string, as copied from the entity's nullable References column.
        /// </summary>
        public string References
        {
            get { return references; }
            set { references = value; RaisePropertyChanged(nameof(References)); }
        }
    }
}
