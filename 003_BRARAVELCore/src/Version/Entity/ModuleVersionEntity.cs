/*
 * SqlSugar entity for the BRARAVEL_VERSION_MODULE table, with an identity Id and two read-only
 * values derived from CommitHash and CommitTime.
 */
using System;
using SqlSugar;

namespace BRARAVEL.Core.Version.Entity;

[SugarTable("BRARAVEL_VERSION_MODULE")]
public class ModuleVersionEntity
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    public int ProjectId { get; set; }

    public string Name { get; set; }

    public string CommitHash { get; set; }

    /// <summary>
    /// The first seven characters of the hash; a null, empty or shorter hash is returned as it is.
    /// </summary>
    public string CommitHashShort
    {
        get => !string.IsNullOrEmpty(CommitHash) && CommitHash.Length >= 7 ? CommitHash.Substring(0, 7) : CommitHash;
    }

    public string Branch { get; set; }
    public string Author { get; set; }
    public DateTime CommitTime { get; set; }
    public string CommitMessage { get; set; }

    public string DisplayVersion
    {
        get
        {
            // CommitTime as twelve digits, from the two-digit year through the seconds, then a dot
            // and the short hash, or "unknown" when the hash has fewer than seven characters.
            var ch = !string.IsNullOrEmpty(CommitHash) && CommitHash.Length >= 7 ? CommitHash.Substring(0, 7) : "unknown";
            return CommitTime.ToString("yyMMddHHmmss") + "." + ch;
        }
    }

    public string AssemblyFileVersion { get; set; }

    [SugarColumn(IsNullable = true)] public string References { get; set; }
}
