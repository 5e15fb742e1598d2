/*
 * SqlSugar entity for the BRARAVEL_COMMON_EXCEPTION_EX table. Id, Code, Name and Note are
 * inherited through ConfigEntity, and this class adds the classification and flag columns.
 */
using BRARAVEL.Api.Common.DB.Entity;
using SqlSugar;

namespace BRARAVEL.Core.Exceptions.Config.Entity;

[SugarTable("BRARAVEL_COMMON_EXCEPTION_EX")]
public class ExceptionExEntity : ConfigEntity
{
    /// <summary>
    /// Every column here is declared nullable in the schema, while the properties themselves are
    /// non-nullable value types or strings.
    /// </summary>
    [SqlSugar.SugarColumn(IsNullable = true)]
    public int Type { get; set; }

    [SqlSugar.SugarColumn(IsNullable = true)]
    public string Group { get; set; }

    [SqlSugar.SugarColumn(IsNullable = true)]
    public string Tips { get; set; }

    [SqlSugar.SugarColumn(IsNullable = true)]
    public short Level { get; set; }

    [SqlSugar.SugarColumn(IsNullable = true)]
    public short CanRetry { get; set; }

    [SqlSugar.SugarColumn(IsNullable = true)]
    public short CanIgnore { get; set; }

    [SqlSugar.SugarColumn(IsNullable = true)]
    public short CanAbort { get; set; }
}
