/*
 * Converts between the ExceptionConfig model and the ExceptionExEntity row of the
 * BRARAVEL_COMMON_EXCEPTION_EX table with the same eleven-field copy as the common converter.
 * ConvertMT fills a new entity from a model, and ConvertTM builds a new model from an entity.
 */
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Core.Exceptions.Config.Entity;

namespace BRARAVEL.Core.Exceptions.Config.Converter;

public class ExceptionExConverter : IModelConverter<ExceptionConfig, ExceptionExEntity>
{
    public ExceptionExEntity ConvertMT(ExceptionConfig m)
    {
        var entity = new ExceptionExEntity();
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

    public ExceptionConfig ConvertTM(ExceptionExEntity t)
    {
        // The entity keeps CanRetry, CanIgnore and CanAbort as short, and the explicit casts
        // narrow them to byte, so only values from 0 to 255 come back unchanged.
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
