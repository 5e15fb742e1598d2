/*
 * Builds the data for exception and notification dialogs, logs it and returns a new id from
 * CommonUtil.StringId without waiting on any window. An ExceptionBase is turned into view data by
 * the ExceptionCacher resolved from ObjectFactory. Any other exception gets its type name, message
 * and the current time.
 */
using System;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Exceptions;

namespace BRARAVEL.Api.Client.UI
{
    /// <summary>
    /// 弹窗入口：组装异常/通知弹窗的数据并返回弹窗 Id，不阻塞调用线程。
    /// 弹窗视图（WPF 窗口）属于应用界面模块，不在本程序集中，这里只记录弹窗数据。
    /// </summary>
    public static class ClientDialogs
    {
        private static readonly ILogger log = LogFactory.Get();

        public static string CreateExceptionDialog(Exception ex, string dialogViewName = "CommonExceptionsView")
        {
            var id = CommonUtil.StringId();
            // For a plain exception, Code and Level are left unset, so the log line shows their
            // defaults.
            var data = ex is ExceptionBase exceptionBase
                ? ObjectFactory.Resolve<ExceptionCacher>().GetExceptionShow(exceptionBase)
                : new ExceptionViewData { Name = ex.GetType().Name, Detail = ex.Message, EncounterTime = DateTime.Now };
            // The returned id is also stored as the view data's Uid.
            data.Uid = id;
            log.Warn($"[{dialogViewName}] 异常弹窗 {id}: [{data.Code}] {data.Name}, Level: {data.Level}, {data.Detail}");
            return id;
        }

        public static string CreateNotificationDialog(string title, string message)
        {
            var id = CommonUtil.StringId();
            log.Info($"[Notification] 通知弹窗 {id}: {title}: {message}");
            return id;
        }
    }
}
