/*
 * Converts between the ExceptionConfig model and the ExceptionEntity row in both directions by
 * copying the same eleven fields one to one. ConvertMT builds a new entity from a model, and
 * ConvertTM builds a new model from an entity, so neither call changes its argument.
 */
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Core.Exceptions.Config.Entity;

namespace BRARAVEL.Core.Exceptions.Config.Converter;

public class ExceptionCommonConverter : IModelConverter<ExceptionConfig, ExceptionEntity>
{
    public ExceptionEntity ConvertMT(ExceptionConfig m)
    {
        var entity = new ExceptionEntity();
        entity.Id = m.Id;
        entity.Code = m.Code;
        entity.Type = m.Type;
        entity.Name = m.Name;
        entity.Group = m.Group;
        entity.Note = m.Note;
        entity.Tips = m.Tips;
        entity.Level = m.Level;
        entity.CanRetry = m.CanRetry;
        entity.CanIgnore = m.CanIgnore;
        entity.CanAbort = m.CanAbort;

        return entity;
    }

    public ExceptionConfig ConvertTM(ExceptionEntity t)
    {
        // CanRetry, CanIgnore and CanAbort are narrowed back to byte with explicit casts on the
        // way to the model.
        return new ExceptionConfig
        {
            Id = t.Id,
            Code = t.Code,
            Type = t.Type,
            Name = t.Name,
            Group = t.Group,
            Note = t.Note,
            Tips = t.Tips,
            Level = t.Level,
            CanRetry = (byte)t.CanRetry,
            CanIgnore = (byte)t.CanIgnore,
            CanAbort = (byte)t.CanAbort
        };
    }
}
