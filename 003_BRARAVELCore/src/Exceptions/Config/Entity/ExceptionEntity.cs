/*
 * Maps the common exception-config table for SqlSugar. It adds type, group, tips, level and
 * retry/ignore/abort flags to the Id, Code, Name and Note inherited from ConfigEntity.
 */
using BRARAVEL.Api.Common.DB.Entity;
using SqlSugar;

namespace BRARAVEL.Core.Exceptions.Config.Entity;

/// <summary>
/// The common exception table; the same columns as the extended one.
/// </summary>
[SugarTable("BRARAVEL_COMMON_EXCEPTION")]
public class ExceptionEntity : ConfigEntity
{
    [SugarColumn(IsNullable = true)]
    public int Type { get; set; }

    [SugarColumn(IsNullable = true)]
    public string Group { get; set; }

    [SugarColumn(IsNullable = true)]
    public string Tips { get; set; }

    [SugarColumn(IsNullable = true)]
    public short Level { get; set; }

    /// <summary>
    /// The three Can* flags are stored as short numbers rather than booleans.
    /// </summary>
    [SugarColumn(IsNullable = true)]
    public short CanRetry { get; set; }

    [SugarColumn(IsNullable = true)]
    public short CanIgnore { get; set; }

    [SugarColumn(IsNullable = true)]
    public short CanAbort { get; set; }
}
