/*
 * Two Prism bindable entities for build version data. ModuleVersion holds one module's source
 * control and assembly version details under a project id, and ProjectVersion holds a project's
 * main assembly version. Each setter stores the value and then raises PropertyChanged for its own
 * property unconditionally, so assigning the same value again still notifies bound views. Neither
 * class validates or derives anything: every value is kept exactly as assigned.
 */
using System;
using Prism.Mvvm;

namespace BRARAVEL.Api.Core.Version
{
    /// <summary>
    /// 模块版本信息实体类
    /// </summary>
    public class ModuleVersion : BindableBase
    {
        private long id;

        /// <summary>
        /// 主键 Id
        /// </summary>
        public long Id
        {
            get { return id; }
            set
            {
               id =  value;
               // Notification follows the write, so handlers reading Id already see the new value.
               RaisePropertyChanged(nameof(Id));
               
            }
        }

        /// <summary>
        /// An int, while this entity's own Id is a long.
        /// </summary>
        private int projectId;

        /// <summary>
        /// 项目 ID
        /// </summary>
        public int ProjectId
        {
            get { return projectId; }
            set
            {
                projectId = value;
                RaisePropertyChanged(nameof(ProjectId));
            }
        }

        private string name;

        /// <summary>
        /// 模块名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        private string commitHash;

        /// <summary>
        /// 完整的 Commit Hash
        /// </summary>
        public string CommitHash
        {
            get { return commitHash; }
            set
            {
                commitHash = value;
                RaisePropertyChanged(nameof(CommitHash));
            }
        }

        /// <summary>
        /// Set independently of CommitHash; nothing here keeps the two hashes consistent.
        /// </summary>
        private string commitHashShort;

        /// <summary>
        /// 短版本 Commit Hash
        /// </summary>
        public string CommitHashShort
        {
            get { return commitHashShort; }
            set
            {
                commitHashShort = value;
                RaisePropertyChanged(nameof(CommitHashShort));
            }
        }

        private string branch;

        /// <summary>
        /// 当前分支名
        /// </summary>
        public string Branch
        {
            get { return branch; }
            set
            {
                branch = value;
                RaisePropertyChanged(nameof(Branch));
            }
        }

        private string author;

        /// <summary>
        /// 提交者名称
        /// </summary>
        public string Author
        {
            get { return author; }
            set
            {
                author = value;
                RaisePropertyChanged(nameof(Author));
            }
        }

        /// <summary>
        /// Non-nullable, so a commit time that was never set reads as DateTime.MinValue.
        /// </summary>
        private DateTime commitTime;

        /// <summary>
        /// 提交时间
        /// </summary>
        public DateTime CommitTime
        {
            get { return commitTime; }
            set
            {
                commitTime = value;
                RaisePropertyChanged(nameof(CommitTime));
            }
        }

        private string commitMessage;

        /// <summary>
        /// 提交信息
        /// </summary>
        public string CommitMessage
        {
            get { return commitMessage; }
            set
            {
                commitMessage = value;
                RaisePropertyChanged(nameof(CommitMessage));
            }
        }

        /// <summary>
        /// Plain text assigned from outside; this class does not build it from the hash fields.
        /// </summary>
        private string displayVersion;

        /// <summary>
        /// 可读版本标识符（如 Hash[表示包含未提交修改], Hash）
        /// </summary>
        public string DisplayVersion
        {
            get { return displayVersion; }
            set
            {
                displayVersion = value;
                RaisePropertyChanged(nameof(DisplayVersion));
            }
        }

        private string assemblyFileVersion;

        /// <summary>
        /// 程序集文件版本号 (如 998e1a0.E63D0A5C.20260106)
        /// </summary>
        public string AssemblyFileVersion
        {
            get { return assemblyFileVersion; }
            set
            {
                assemblyFileVersion = value;
                RaisePropertyChanged(nameof(AssemblyFileVersion));
            }
        }

        /// <summary>
        /// Kept as a single string rather than a collection, so any list layout inside it is up to
        /// whoever writes and reads it.
        /// </summary>
        private string references;

        /// <summary>
        /// 关联的库版本列表
        /// </summary>
        public string References
        {
            get { return references; }
            set
            {
                references = value;
                RaisePropertyChanged(nameof(References));
            }
        }
    }

    /// <summary>
    /// 项目配置实体类
    /// </summary>
    public class ProjectVersion : BindableBase
    {
        /// <summary>
        /// An int, unlike ModuleVersion.Id, which is a long.
        /// </summary>
        private int id;

        /// <summary>
        /// 项目 Id
        /// </summary>
        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged(nameof(Id));
            }
        }

        private string mainAssemblyVersion;

        /// <summary>
        /// 程序集文件版本号
        /// </summary>
        public string MainAssemblyVersion
        {
            get { return mainAssemblyVersion; }
            set
            {
                mainAssemblyVersion = value;
                // As in ModuleVersion, the event is raised after the field update, even when the
                // value is unchanged.
                RaisePropertyChanged(nameof(MainAssemblyVersion));
            }
        }
    }
}
