/*
 * Reads and writes module and project version rows in the config database through SqlSugar. On
 * first access, the single instance creates both tables if needed and loads them newest first.
 * Each Get call re-queries, refreshes the cached list and maps the rows to the API version types.
 * InsertProjectModuleVersionInfo stores a project row only together with modules whose CommitHash
 * is not already stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Core.Version.Entity;
using SqlSugar;

namespace BRARAVEL.Core.Version;

public class VersionControl
{
    /// <summary>
    /// Created by the first Instance call and returned by every later one.
    /// </summary>
    private static VersionControl instance;

    private SqlSugarClient configDb;
    private List<ModuleVersionEntity> moduleVersionInfos = new();
    private List<ProjectVersionEntity> projectVersionInfos = new();

    private VersionControl()
    {
        configDb = SqlSugarTool.GetConfigDB();
        // InitTables creates each table when it is missing, so the queries below find both tables
        // on a fresh database.
        configDb.CodeFirst.InitTables<ModuleVersionEntity>();
        configDb.CodeFirst.InitTables<ProjectVersionEntity>();

        moduleVersionInfos = configDb.Queryable<ModuleVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();
        projectVersionInfos = configDb.Queryable<ProjectVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();
    }

    public static VersionControl Instance()
    {
        if (instance == null) instance = new VersionControl();
        return instance;
    }

    public List<BRARAVEL.Api.Core.Version.ModuleVersion> GetAllModuleVersionInfos()
    {
        moduleVersionInfos = configDb.Queryable<ModuleVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();
        var list = new List<BRARAVEL.Api.Core.Version.ModuleVersion>();
        foreach (var item in moduleVersionInfos)
        {
            list.Add(new BRARAVEL.Api.Core.Version.ModuleVersion
            {
                Id = item.Id,
                ProjectId = item.ProjectId,
                Name = item.Name,
                CommitHash = item.CommitHash,
                CommitHashShort = item.CommitHashShort,
                Branch = item.Branch,
                Author = item.Author,
                CommitTime = item.CommitTime,
                CommitMessage = item.CommitMessage,
                DisplayVersion = item.DisplayVersion,
                AssemblyFileVersion = item.AssemblyFileVersion,
                References = item.References
            });
        }

        return list;
    }

    public List<BRARAVEL.Api.Core.Version.ProjectVersion> GetAllProjectVersionInfos()
    {
        // Only Id and MainAssemblyVersion are copied; CommitTime serves just to order the list.
        projectVersionInfos = configDb.Queryable<ProjectVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();
        var list = new List<BRARAVEL.Api.Core.Version.ProjectVersion>();
        foreach (var item in projectVersionInfos)
        {
            list.Add(new BRARAVEL.Api.Core.Version.ProjectVersion
            {
                Id = item.Id,
                MainAssemblyVersion = item.MainAssemblyVersion
            });
        }

        return list;
    }

    public bool InsertModuleVersionInfo(ModuleVersionEntity moduleVersion)
    {
        var cmd = configDb.Insertable(moduleVersion).ExecuteCommand();
        // ExecuteCommand returns the affected row count, so true means at least one row was
        // written.
        return cmd > 0;
    }

    public bool InsertModuleVersionInfo(List<ModuleVersionEntity> moduleVersions)
    {
        var cmd = configDb.Insertable(moduleVersions).ExecuteCommand();
        return cmd > 0;
    }

    public bool InsertProjectVersionInfo(ProjectVersionEntity projectVersion)
    {
        var cmd = configDb.Insertable(projectVersion).ExecuteCommand();
        return cmd > 0;
    }

    public bool InsertProjectModuleVersionInfo(ProjectVersionEntity projectVersion,
        List<ModuleVersionEntity> moduleVersions)
    {
        // A null argument or an empty module list returns false without touching the database.
        if (!(projectVersion != null && moduleVersions != null) || !moduleVersions.Any()) return false;
        moduleVersionInfos = configDb.Queryable<ModuleVersionEntity>().OrderByDescending(t => t.CommitTime).ToList();

        // Drops modules whose CommitHash is already stored by checking each candidate against
        // every stored row; duplicates within the argument itself are kept. For example, hashes A
        // and B with A already stored leaves only B.
        var list = moduleVersions.Where(p => !moduleVersionInfos.Select(p2 => p2.CommitHash).Contains(p.CommitHash))
            .ToList();
        // When nothing is new, the method returns true and inserts no project row either.
        if (!list.Any()) return true;

        var flag1 = InsertProjectVersionInfo(projectVersion);
        // Inserts only the filtered new entries, and each insert runs separately, so one may
        // succeed while the other fails.
        var flag2 = InsertModuleVersionInfo(list);

        return flag1 && flag2;
    }

    public bool UpdateModuleVersionInfo(ModuleVersionEntity moduleVersion)
    {
        // Updateable matches the row by its primary key Id, so an Id with no row affects nothing
        // and returns false.
        var cmd = configDb.Updateable(moduleVersion).ExecuteCommand();
        return cmd > 0;
    }

    public bool UpdateProjectVersionInfo(ProjectVersionEntity projectVersion)
    {
        var cmd = configDb.Updateable(projectVersion).ExecuteCommand();
        return cmd > 0;
    }
}
