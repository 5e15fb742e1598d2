/*
 * Reads and writes module and project version rows in the configuration database through one
 * lazily created shared instance. The constructor gets the database client from SqlSugarTool, has
 * SqlSugar's code-first setup initialise both tables, and loads both row sets newest first by
 * CommitTime. Each getter queries again, refreshes the cached list and maps the rows into bindable
 * ModuleVersion or ProjectVersion objects. Writes return true when at least one row was affected,
 * and the combined insert writes only when a module commit hash is new.
 */
using BRARAVEL.Api.Common.DB;
using SqlSugar;
using System.Collections.Generic;
using System.Linq;

namespace BRARAVEL.Api.Common.Version
{
    public class VersionControl
    {
        private static VersionControl instance;
        private SqlSugarClient configDb;

        /// <summary>
        /// Cached row lists, replaced by each getter and by InsertProjectModuleVersionInfo; they
        /// hold only what the most recent query returned.
        /// </summary>
        private List<ModuleVersionEntity> moduleVersionInfos = new List<ModuleVersionEntity>();
        private List<ProjectVersionEntity> projectVersionInfos = new List<ProjectVersionEntity>();

        private VersionControl()
        {
            configDb = SqlSugarTool.GetConfigDB();
            configDb.CodeFirst.InitTables<ModuleVersionEntity>();
            configDb.CodeFirst.InitTables<ProjectVersionEntity>();

            moduleVersionInfos = configDb.Queryable<ModuleVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();      
            projectVersionInfos = configDb.Queryable<ProjectVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();     
        }

        /// <summary>
        /// 取得单例
        /// </summary>
        public static VersionControl Instance()
        {
            // The first call pays for table initialisation and both queries; later calls reuse the
            // same instance and database client.
            if (instance == null)
                instance = new VersionControl();
            return instance;
        }

        /// <summary>
        /// 获取所有模块版本
        /// </summary>
        public List<ModuleVersion> GetAllModuleVersionInfos()
        {
            // Re-queries instead of reusing the list loaded in the constructor, so rows inserted
            // since then are included.
            moduleVersionInfos = configDb.Queryable<ModuleVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();
            List<ModuleVersion> infos = new List<ModuleVersion>();
            foreach (var moduleVersionEntity in moduleVersionInfos)
            {
                infos.Add(new ModuleVersion
                {
                    Id = moduleVersionEntity.Id,
                    ProjectId = moduleVersionEntity.ProjectId,
                    Name = moduleVersionEntity.Name,
                    CommitHash = moduleVersionEntity.CommitHash,
                    CommitHashShort = moduleVersionEntity.CommitHashShort,
                    Branch = moduleVersionEntity.Branch,
                    Author = moduleVersionEntity.Author,
                    CommitTime = moduleVersionEntity.CommitTime,
                    CommitMessage = moduleVersionEntity.CommitMessage,
                    DisplayVersion = moduleVersionEntity.DisplayVersion,
                    AssemblyFileVersion = moduleVersionEntity.AssemblyFileVersion,
                    References = moduleVersionEntity.References,
                });
            }
            return infos;
        }

        /// <summary>
        /// 获取所有项目版本
        /// </summary>
        public List<ProjectVersion> GetAllProjectVersionInfos()
        {
            projectVersionInfos = configDb.Queryable<ProjectVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();
            List<ProjectVersion> infos = new List<ProjectVersion>();
            foreach (var versionEntity in projectVersionInfos)
            {
                infos.Add(new ProjectVersion
                {
                    Id = versionEntity.Id,
                    MainAssemblyVersion = versionEntity.MainAssemblyVersion
                });
            }
            return infos;
        }

        /// <summary>
        /// 单独添加模块版本信息
        /// </summary>
        public bool InsertModuleVersionInfo(ModuleVersionEntity moduleVersion)
        {
            // ExecuteCommand returns the affected row count, so false means nothing was written.
            int count = configDb.Insertable(moduleVersion).ExecuteCommand();
            return count > 0;
        }

        /// <summary>
        /// 单独添加多个模块版本信息
        /// </summary>
        public bool InsertModuleVersionInfo(List<ModuleVersionEntity> moduleVersions)
        {
            int count = configDb.Insertable(moduleVersions).ExecuteCommand();
            return count > 0;
        }

        /// <summary>
        /// 单独添加项目版本信息
        /// </summary>
        public bool InsertProjectVersionInfo(ProjectVersionEntity projectVersion)
        {
            int count = configDb.Insertable(projectVersion).ExecuteCommand();
            return count > 0;
        }

        /// <summary>
        /// 添加项目版本信息和模块版本信息
        /// </summary>
        /// <param name="projectVersion"></param>
        /// <param name="moduleVersions"></param>
        /// <returns>false:参数为空或添加失败</returns>
        public bool InsertProjectModuleVersionInfo(ProjectVersionEntity projectVersion, List<ModuleVersionEntity> moduleVersions)
        {
            // A null project, a null module list or an empty module list returns false without
            // touching the database.
            if (projectVersion == null || moduleVersions == null || !moduleVersions.Any())
                return false;

            //模块提交hash
            moduleVersionInfos = configDb.Queryable<ModuleVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();

            //全新添加的模块提交hash，则添加项目
            var needInserts = moduleVersions.Where(p => !moduleVersionInfos.Select(p2 => p2.CommitHash).Contains(p.CommitHash)).ToList();
            // When every incoming hash is already stored, the call reports success and inserts no
            // project row either.
            if (!needInserts.Any())
                return true;

            // The modules are written with the ProjectId values the caller set; this method does
            // not copy the new project row's Id onto them.
            bool result1 = InsertProjectVersionInfo(projectVersion);
            // Inserts only needInserts, so already-known modules are not written again. The
            // project and module inserts are separate commands with no shared transaction.
            bool result2 = InsertModuleVersionInfo(needInserts);
            // False if either insert affected no rows; the project row may already be written by
            // then.
            return result1 && result2;
        }

        /// <summary>
        /// 更新模块版本信息
        /// </summary>
        public bool UpdateModuleVersionInfo(ModuleVersionEntity moduleVersion)
        {
            // SqlSugar matches the row by the entity's primary key Id; false when no row was
            // affected, such as for an Id not in the table.
            int count = configDb.Updateable(moduleVersion).ExecuteCommand();
            return count > 0;
        }

        /// <summary>
        /// 更新项目版本信息
        /// </summary>
        public bool UpdateProjectVersionInfo(ProjectVersionEntity projectVersion)
        {
            int count = configDb.Updateable(projectVersion).ExecuteCommand();
            return count > 0;
        }
    }
}
