/*
 * Turns a caught exception into a machine reaction and a client dialog. For ExceptionBase types,
 * the level from the exception cacher chooses between a stop, a pause, a single-station pause and
 * a plain notification. Any other exception type stops the machine. The result is whatever
 * ClientDialogs builds, or null.
 */
using System;
using BRARAVEL.Api.Client.UI;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Api.Machine.Control;
using BRARAVEL.Api.Common.Logger;

namespace BRARAVEL.Core.Exceptions;

public class ExceptionWrapper
{
    private static readonly ILogger log = LogFactory.Get();

    /// <summary>
    /// Resolved once, when the class is first used, so ExceptionLoader.Load must already have
    /// registered the ExceptionCacher.
    /// </summary>
    private static readonly ExceptionCacher exceptionCacher = ObjectFactory.Resolve<ExceptionCacher>();

    public static string? Throws(Exception exception, string dialogViewName = "CommonExceptionsView")
    {
        // The controller is resolved before the null check, so ObjectFactory is queried even for a
        // null exception.
        var cntr = ObjectFactory.Resolve<IMachineBoardControl>();

        if (exception == null) return null;
        if (typeof(ExceptionBase).IsAssignableFrom(exception.GetType()))
        {
            var ex = exception as ExceptionBase;
            var cfg = exceptionCacher.GetExceptionConfig(ex);
            // The configured level overwrites the exception's own level, so the dialog below
            // receives the configured value.
            ex.Level = cfg.Level;
            // 严重异常 -- 停
            if (cfg.Level == 4)
            {
                cntr.IsAlarm = true;
                cntr.StopAction!();
                log.Error($"严重异常: {exception}");
                return ClientDialogs.CreateExceptionDialog(ex, dialogViewName);
            }

            // 普通异常 -- 暂停
            if (cfg.Level == 2)
            {
                cntr.IsAlarm = true;
                cntr.PauseAction!();
                log.Error($"普通异常: {exception},{exception.StackTrace}");
                return ClientDialogs.CreateExceptionDialog(ex, dialogViewName);
            }

            // 单站异常
            if (cfg.Level == 1)
            {
                // A StationId of 0 or less pauses nothing, yet the dialog is still shown. Neither
                // this level nor level 0 sets IsAlarm.
                if (ex.StationId > 0)
                {
                    cntr.PauseOneAction!(ex.StationId);
                }

                log.Error($"单站异常: {exception}");
                return ClientDialogs.CreateExceptionDialog(ex, dialogViewName);
            }

            // 提示告警
            if (cfg.Level == 0)
            {
                log.Warn($"消息通知: {exception}");
                return ClientDialogs.CreateNotificationDialog(cfg.Name, ex.Detail);
            }

            // Levels other than 4, 2, 1 and 0, such as 3, are only logged and return no dialog.
            log.Error($"其他异常: {exception}");
            return null;
        }

        // Exceptions not derived from ExceptionBase get the severe treatment: an alarm, a stop,
        // and a dialog built without dialogViewName.
        cntr.IsAlarm = true;
        cntr.StopAction!();
        log.Error($"未知异常: " + exception.Message, exception);
        return ClientDialogs.CreateExceptionDialog(exception);
    }
}
