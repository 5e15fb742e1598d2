/*
 * Finds the config for an exception in the base class's Exceptions list. It tries the exception's
 * code when it has one, then its numeric type. If neither matches, it builds a config from the
 * exception's own code, type, level, class name and tips. GetExceptionShow copies that config into
 * view data through a JSON round trip and overlays what the exception itself carries. The cloned
 * flag returns a copy that callers can change without touching the cached entry.
 */
using System;
using System.Linq;
using BRARAVEL.Api.Core.Exceptions;
using Newtonsoft.Json;

namespace BRARAVEL.Core.Exceptions;

/// <summary>
/// Looks configs up by code, then by type. An exception with no row gets a config made from the
/// exception itself, so it keeps its own code, type and level.
/// </summary>
public class ExceptionCacherDefault : ExceptionCacher
{
    public override ExceptionConfig GetExceptionConfig(ExceptionBase exceptionBase)
    {
        // A null or empty code skips the code lookup. For example, Code="" with Type=3 takes the
        // first config whose Type is 3.
        var config = (string.IsNullOrEmpty(exceptionBase.Code) ? null : GetExceptionConfig(exceptionBase.Code))
                     ?? GetExceptionConfig(exceptionBase.Type);
        return config ?? new ExceptionConfig
        {
            Code = exceptionBase.Code,
            Type = exceptionBase.Type,
            Level = exceptionBase.Level,
            Name = exceptionBase.GetType().Name,
            Tips = exceptionBase.Tips
        };
    }

    public override ExceptionConfig GetExceptionConfig(string code, bool cloned = false)
    {
        // A null Exceptions list yields null instead of throwing, and the first matching entry
        // wins.
        return Pick(Exceptions?.FirstOrDefault(e => e.Code == code), cloned);
    }

    public override ExceptionConfig GetExceptionConfig(int type, bool cloned = false)
    {
        return Pick(Exceptions?.FirstOrDefault(e => e.Type == type), cloned);
    }

    public override ExceptionViewData GetExceptionShow(ExceptionBase exceptionBase)
    {
        // The JSON round trip copies matching property names into a new object, so edits to show
        // never reach the cached config.
        var show = Copy<ExceptionViewData>(GetExceptionConfig(exceptionBase));
        // An unset EncounterTime, the default DateTime, is replaced with the current time.
        show.EncounterTime = exceptionBase.EncounterTime == default ? DateTime.Now : exceptionBase.EncounterTime;
        // Holds the numeric station id as text; an id of 0 or less leaves it null.
        show.StationName = exceptionBase.StationId > 0 ? exceptionBase.StationId.ToString() : null;
        // Detail falls back to the exception message, and Tips falls back to the configured tips,
        // when the exception sets none.
        show.Detail = exceptionBase.Detail ?? exceptionBase.Message;
        show.Tips = exceptionBase.Tips ?? show.Tips;
        // These actions come from the exception, not from the config.
        show.RetryAction = exceptionBase.RetryAction;
        show.IgnoreAction = exceptionBase.IgnoreAction;
        show.AbortAction = exceptionBase.AbortAction;
        return show;
    }

    private static ExceptionConfig Pick(ExceptionConfig config, bool cloned)
    {
        return cloned && config != null ? Copy<ExceptionConfig>(config) : config;
    }

    private static T Copy<T>(ExceptionConfig config)
    {
        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(config));
    }
}
