using BRARAVEL.Api.Process.Stations;
using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Actions
{
    /// <summary>
    /// Action接口
    /// </summary>
    public interface IAction
    {
        /// <summary>
        /// 工位功能,如用于界面动作绑定等 format:device-port
        /// </summary>
        List<Func<object>> Funcs { get; set; }
        /// <summary>
        /// 工位动作,如用于界面动作绑定等 format:device-port
        /// </summary>
        List<Action<object>> Actions { get; set; }

        /// <summary>
        /// 设置工位
        /// </summary>
        /// <param name="station"></param>
        void Set(Station station);
        /// <summary>
        /// 启动
        /// </summary>
        void Start();
        /// <summary>
        /// 复位
        /// </summary>
        void Reset();
        /// <summary>
        /// 停止
        /// </summary>
        void Stop();
        /// <summary>
        /// 暂停
        /// </summary>
        void Pause();
        /// <summary>
        /// 恢复
        /// </summary>
        void Resume();

    }
}
