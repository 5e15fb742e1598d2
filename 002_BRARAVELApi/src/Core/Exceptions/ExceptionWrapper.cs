/*
 * Central handler for exceptions: it logs each non-null one, acts on the machine board according
 * to a level looked up for it, and in most cases opens an exception dialog. Exceptions derived
 * from ExceptionBase get their Level from ExceptionCacher; any other exception sets the alarm and
 * stops, as level 4 does. The returned string comes from ClientDialogs.CreateExceptionDialog, or
 * is null when no dialog is opened.
 */
using System;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Machine.Control;
using BRARAVEL.Api.Client.UI;

namespace BRARAVEL.Api.Core.Exceptions
{
    /// <summary>
    /// 异常包装器
    /// </summary>
    public class ExceptionWrapper
    {
        #region 静态字段     
        /// <summary>
        /// 日志管理器
        /// </summary>
        private static readonly ILogger log = LogFactory.Get();
        /// <summary>
        /// Both collaborators are resolved from ObjectFactory once, when the class is first used.
        /// </summary>
        private static readonly IMachineBoardControl machineBoardControl = ObjectFactory.Resolve<IMachineBoardControl>("default");
        private static readonly ExceptionCacher exceptionCacher = ObjectFactory.Resolve<ExceptionCacher>("default");
        #endregion

        #region 静态方法
        /// <summary>
        /// 异常抛出
        /// </summary>
        /// <param name="exception">所抛出的异常实例</param>
        public static string Throws(Exception exception, string dialogViewName = "CommonExceptionsView")
        {
            if (exception == null) return null;
            if (typeof(ExceptionBase).IsAssignableFrom(exception.GetType()))
            {
                ExceptionBase ex = exception as ExceptionBase;
                ExceptionConfig exConfig = exceptionCacher.GetExceptionConfig(ex);
                // Overwrites the exception's own Level with the configured one before the dialog
                // sees it.
                ex.Level = exConfig.Level;

                if (exConfig.Level == 4)
                {
                    machineBoardControl.IsAlarm = true;
                    machineBoardControl.StopAction();
                    log.Error($"严重异常: {exception}");
                    return ClientDialogs.CreateExceptionDialog(ex, dialogViewName);
                }
                else if (exConfig.Level == 2)
                {
                    machineBoardControl.IsAlarm = true;
                    machineBoardControl.PauseAction();
                    log.Error($"普通异常: {exception},{exception.StackTrace}");
                    return ClientDialogs.CreateExceptionDialog(ex, dialogViewName);
                }
                else if (exConfig.Level == 1)
                {
                    // Only a positive station id pauses that station; the alarm flag is not set at
                    // this level.
                    if (ex.StationId > 0)
                    {
                        machineBoardControl.PauseOneAction(ex.StationId);
                    }
                    log.Error($"单站异常: {exception}");
                    return ClientDialogs.CreateExceptionDialog(ex, dialogViewName);
                }
                else
                {
                    // Levels other than 4, 2 and 1, such as 0 or 3, are only logged.
                    log.Error($"其他异常: {exception}");
                    return default;
                }
            }
            else
            {
                //其他异常;
                machineBoardControl.IsAlarm = true;
                machineBoardControl.StopAction();
                log.Error("未知异常: " + exception.Message, exception);
                // This path uses the dialog call without dialogViewName, so the caller's view name
                // is ignored here.
                return ClientDialogs.CreateExceptionDialog(exception);
            }
        }
        #endregion
    }
}
