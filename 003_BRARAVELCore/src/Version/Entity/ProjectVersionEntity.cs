/*
 * SqlSugar entity for the BRARAVEL_VERSION_PROJECT table, holding a project row's commit time and
 * main assembly version.
 */
using System;
using SqlSugar;

namespace BRARAVEL.Core.Version.Entity;

[SqlSugar.SugarTable("BRARAVEL_VERSION_PROJECT")]
public class ProjectVersionEntity
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true, IsNullable = false)]
    public int Id { get; set; }

    public DateTime CommitTime { get; set; }

    public string MainAssemblyVersion { get; set; }
}
