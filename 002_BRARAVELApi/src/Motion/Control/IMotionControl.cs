using BRARAVEL.Api.Motion.Model;
using BRARAVEL.Api.Recipe.Model;
using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion.Control
{
    /// <summary>
    /// Contract for driving axes and IO by code name rather than by card number. Codes resolve
    /// through point, speed and IO tables, so a code must exist there. Several move overloads
    /// differ only in whether a recipe object or its code is passed, and named arguments avoid
    /// ambiguity when null is given for the speed.
    /// </summary>
    public interface IMotionControl
    {
        /// <summary>
        /// 写入参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void Set(string key,int value);
        /// <summary>
        /// 读取参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        int Get(string key);

        /// <summary>
        /// 使能轴之前先下使能清除报警，会延时多次 有些轴报警下不支持使能
        /// </summary>
        void EnableAllAxises();
        /// <summary>
        /// 下使所有使能
        /// </summary>
        void DisableAllAxises();
        /// <summary>
        /// 检测板卡是否连接
        /// </summary>
        /// <returns></returns>
        bool IsCardConnected();
        /// <summary>
        /// 轴使能
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="clearError"></param>
        void EnableAxis(string axisCode, bool clearError = true);
        /// <summary>
        /// 轴下使能
        /// </summary>
        /// <param name="axisCode"></param>
        void DisableAxis(string axisCode);
        /// <summary>
        /// 组轴使能
        /// </summary>
        /// <param name="axisCodes"></param>
        /// <param name="clearError"></param>
        void EnableAxises(List<string> axisCodes, bool clearError = true);
        /// <summary>
        /// 组轴下使能
        /// </summary>
        /// <param name="axisCodes"></param>
        void DisableAxises(List<string> axisCodes);
        /// <summary>
        /// 取轴对象
        /// </summary>
        /// <param name="axisCode"></param>
        MotionAxis GetAxis(string axisCode);
        /// <summary>
        /// 轴回零,会检测轴使能状态
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="waiting"></param>
        /// <param name="safeCnd">可传入条件连续执行，异常时函数提供的onTimeout委托</param>
        /// <param name="onTimeout">等待超时委托</param>
        /// <param name="timeout">等待超时时间毫秒</param>
        void Home(string axisCode, bool waiting = true,
          Func<bool> safeCnd = null, Action onTimeout = null, int timeout = 60 * 1000);
        /// <summary>
        /// 轴快速回零,强制上升至Znot，轴状态触发，限位传感器状态要存储，常规回零不平缓或者不是一键 再次以上升降下回零的
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="stateCheck">轴状态是否不对</param>
        /// <param name="waiting"></param>
        /// <param name="safeCnd">可传入条件连续执行，异常时函数提供的onTimeout委托</param>
        /// <param name="onTimeout">等待超时委托</param>
        /// <param name="timeout">等待超时时间毫秒</param>
        void HomeFast(string axisCode, string speedCode, bool stateCheck, bool waiting = true,
            Func<bool> safeCnd = null, Action onTimeout = null, int timeout = 60 * 1000);
        /// <summary>
        /// 轴反向走限位回零,一般平缓 常规回后平台需要往下退几下再次回零的
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="homeMode"></param>
        /// <param name="maxPos"></param>
        /// <param name="waiting"></param>
        /// <param name="safeCnd">可传入条件连续执行，异常时函数提供的onTimeout委托</param>
        /// <param name="onTimeout">等待超时委托</param>
        /// <param name="timeout">等待超时时间毫秒</param>
        void HomeReverse(string axisCode, short homeMode, double maxPos, bool waiting = true,
            Func<bool> safeCnd = null, Action onTimeout = null, int timeout = 60 * 1000);
        /// <summary>
        /// 检测到位
        /// </summary>
        /// <param name="pointCode"></param>
        /// <param name="index"></param>
        /// <param name="negativeOffset"></param>
        /// <param name="positiveOffset"></param>
        /// <returns></returns>
        bool CheckNear(string pointCode, short index = -1, double negativeOffset = 0.1, double positiveOffset = 0.1);

        /// <summary>
        /// 轴走圆弧
        /// </summary>
        /// <param name="pointCode"></param>
        /// <param name="speedRound"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MoveRound(string pointCode, double speedRound, bool waiting = true, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 轴单点移动
        /// </summary>
        /// <param name="pointCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePoint(string pointCode,string speedCode=null, bool waiting = true,bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 轴单点移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="recipeSpeed"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePoint(RecipePoint recipePoint, RecipeSpeed recipeSpeed = null, bool waiting = true,bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 轴单点移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePoint(RecipePoint recipePoint, string speedCode=null, bool waiting = true,  bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 单点叠加偏移量后再移动
        /// </summary>
        /// <param name="pointCode"></param>
        /// <param name="posOffsets"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointFix(string pointCode, double[] posOffsets, string speedCode = null, bool waiting = true, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 单点叠加偏移量后再移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="posOffsets"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointFix(RecipePoint recipePoint, double[] posOffsets, string speedCode = null, bool waiting = true, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 单点叠加偏移量后再移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="posOffsets"></param>
        /// <param name="recipeSpeed"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointFix(RecipePoint recipePoint, double[] posOffsets, RecipeSpeed recipeSpeed = null, bool waiting = true, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 多轴点表单轴移动
        /// </summary>
        /// <param name="pointCode"></param>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointOne(string pointCode,string axisCode, string speedCode =null, bool waiting = true,bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 多轴点表单轴移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointOne(RecipePoint recipePoint, string axisCode, string speedCode = null, bool waiting = true,bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 多轴点表单轴移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="axisCode"></param>
        /// <param name="recipeSpeed"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointOne(RecipePoint recipePoint, string axisCode, RecipeSpeed recipeSpeed = null, bool waiting = true,bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 单轴叠加偏移量后再移动
        /// </summary>
        /// <param name="pointCode"></param>
        /// <param name="fixset"></param>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointOneFix(string pointCode, double fixset, string axisCode, string speedCode = null, bool waiting = true, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 单轴叠加偏移量后再移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="fixset"></param>
        /// <param name="axisCode"></param>
        /// <param name="recipeSpeed"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointOneFix(RecipePoint recipePoint, double fixset, string axisCode, RecipeSpeed recipeSpeed = null, bool waiting = true, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 单轴叠加偏移量后再移动
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="fixset"></param>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void MovePointOneFix(RecipePoint recipePoint, double fixset, string axisCode, string speedCode = null, bool waiting = true, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 轴执行位置表，执行前逐一检测指定轴是否脱位，至力控模式等,speed的数目=正常轴数*点数，每个点逐个轴一一对应，轴编码:速度编码
        /// </summary>
        /// <param name="recipePoints"></param>
        /// <param name="recipeSpeed"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="sync"></param>
        /// <param name="onTimeout"></param>
        void MovePoints(List<RecipePoint> recipePoints, RecipeSpeed recipeSpeed, bool waiting = true,bool pausePoint = true, double inRange = -1,bool sync = false, Action onTimeout = null);
        /// <summary>
        /// 轴执行位置表多段运动
        /// </summary>
        /// <param name="pointCodes"></param>
        /// <param name="speedCode"></param>
        /// <param name="waiting"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="sync"></param>
        /// <param name="onTimeout"></param>
        void MovePoints(string[] pointCodes, string speedCode = null, bool waiting = true,bool pausePoint=true, double inRange = -1,bool sync = false, Action onTimeout = null);
        /// <summary>
        /// 轴等待运动到达
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="timeout"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void WaitAxis(string axisCode, int timeout = 10000, bool pausePoint = true, double inRange =-1, Action onTimeout = null);
        /// <summary>
        /// 轴等待运动到达
        /// </summary>
        /// <param name="motionAxis"></param>
        /// <param name="timeout"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void WaitAxis(MotionAxis motionAxis, int timeout = 10000, bool pausePoint = true, double inRange =-1,  Action onTimeout = null);
        /// <summary>
        /// 轴等待运动到达
        /// </summary>
        /// <param name="pointCode"></param>
        /// <param name="timeout"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        /// <param name="onTimeout"></param>
        void WaitPoint(string pointCode, int timeout = 10000, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 轴等待运动到达
        /// </summary>
        /// <param name="recipePoint"></param>
        /// <param name="timeout"></param>
        /// <param name="pausePoint"></param>
        /// <param name="inRange"></param>
        void WaitPoint(RecipePoint recipePoint, int timeout = 10000, bool pausePoint = true, double inRange = -1, Action onTimeout = null);
        /// <summary>
        /// 等待多轴动作完成
        /// </summary>
        /// <param name="axisCodes">轴code集合</param>
        /// <param name="timeout">协调时长检测</param>
        void WaitGroup(List<string> axisCodes, int timeout = 10000);
        /// <summary>
        /// 等待条件完成
        /// </summary>
        /// <param name="cndDone">需要等待的条件</param>
        /// <param name="onTimeout">超时处理</param>
        /// <param name="timeout">超时时长ms</param>
        void WaitCnd(Func<bool> cndDone, Action onTimeout, int timeout);
        /// <summary>
        /// 点动
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="direction"></param>
        void MoveKeep(string axisCode, string speedCode, ushort direction);

        /// <summary>
        /// 相对运动 多轴运动时 则动作轴之间有延时
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="distance"></param>
        /// <param name="waiting"></param>
        void MoveRel(string axisCode, string speedCode, double distance, bool waiting = false);

        /// <summary>
        /// 绝对运动
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        /// <param name="position"></param>
        /// <param name="waiting"></param>
        void MoveAbs(string axisCode, string speedCode, double position, bool waiting = false);
        /// <summary>
        /// 绝对运动
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="recipeSpeed"></param>
        /// <param name="position"></param>
        /// <param name="waiting"></param>
        void MoveAbs(string axisCode, RecipeSpeed recipeSpeed, double position, bool waiting = false);

        /// <summary>
        /// 轴停止运动
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="waiting"></param>
        void Stop(string axisCode, bool waiting = false);
        /// <summary>
        /// 轴停止组运动
        /// </summary>
        /// <param name="axisCodes"></param>
        void Stop(List<string> axisCodes);
        /// <summary>
        /// 停止点表中轴运动
        /// </summary>
        /// <param name="pointCode"></param>
        void StopPoint(string pointCode);
        /// <summary>
        /// 停止所有轴运动
        /// </summary>
        void StopAll();
        /// <summary>
        /// 轴暂停运动
        /// </summary>
        /// <param name="axisCode"></param>
        void Pause(string axisCode);
        /// <summary>
        /// 停止点表中轴暂停运动
        /// </summary>
        /// <param name="pointCode"></param>
        void PausePoint(string pointCode);
        /// <summary>
        /// 轴继续运动 多轴运动稳定性不好
        /// </summary>
        /// <param name="axisCode"></param>
        void Resume(string axisCode);
        /// <summary>
        /// 停止点表中轴继续运动
        /// </summary>
        /// <param name="pointCode"></param>
        void ResumePoint(string pointCode);

        /// <summary>
        /// 轴清零
        /// </summary>
        /// <param name="axisCode"></param>
        void ClearCounter(string axisCode);

        /// <summary>
        /// 轴清报警
        /// </summary>
        /// <param name="axisCode"></param>
        void ClearError(string axisCode);

        /// <summary>
        /// 点动过程中更新速度
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        void UpdateKeepSpeed(string axisCode, string speedCode);
        /// <summary>
        /// 点动过程中更新速度
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="recipeSpeed"></param>
        void UpdateKeepSpeed(string axisCode, RecipeSpeed recipeSpeed);
        /// <summary>
        /// 运动过程中更新速度
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="speedCode"></param>
        void UpdateMoveSpeed(string axisCode, string speedCode);
        /// <summary>
        /// 运动过程中更新速度
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="recipeSpeed"></param>
        void UpdateMoveSpeed(string axisCode, RecipeSpeed recipeSpeed);
        /// <summary>
        /// 启动轴状态俯瞰
        /// </summary>
        /// <param name="axisCode"></param>
        /// <param name="ticks"></param>
        void StartWatch(string axisCode, long ticks = -1);
        /// <summary>
        /// 读轴状态 读取驱动器内存数据 慎用 有限制
        /// </summary>
        /// <param name="axisCode"></param>
        MotionAxis ReadStatus(string axisCode);
        /// <summary>
        /// 用轴对象取出属性状态
        /// </summary>
        /// <param name="motionAxis"></param>
        void ReadStatus(MotionAxis motionAxis);
        /// <summary>
        /// 检测轴单个到位
        /// </summary>
        /// <param name="axisCode"></param>
        /// <returns></returns>
        bool CheckDone(string axisCode);
        /// <summary>
        /// 检测多轴到位 只要其中一个到了 则返回True
        /// </summary>
        /// <param name="axisCodes"></param>
        /// <returns></returns>
        bool CheckDone(List<string> axisCodes);
        /// <summary>
        /// 顶升IO，方便 延时50毫秒
        /// </summary>
        /// <param name="doCode"></param>
        /// <param name="value"></param>
        void PushIO(string doCode, short value,bool logged =true);
        /// <summary>
        /// 顶升IO，方便 延时50毫秒
        /// </summary>
        /// <param name="doCode"></param>
        /// <param name="value"></param>
        /// <param name="logged"></param>
        void PushIO(string doCode, int value, bool logged = true);
        /// <summary>
        /// 也是方便IO 不延时
        /// </summary>
        /// <param name="doCode"></param>
        /// <param name="value"></param>
        /// <param name="logged"></param>
        void SetIO(string doCode, short value, bool logged = true);
        /// <summary>
        /// 顶升输出点取反状态后输出，方便 与取反口不同，延时50毫秒
        /// </summary>
        /// <param name="doCode"></param>
        void PushIORev(string doCode);
        /// <summary>
        /// 顶升双IO输出,方便，可独自顶升某一IO  延时50毫秒
        /// </summary>
        /// <param name="do1Code"></param>
        /// <param name="do1Value"></param>
        /// <param name="do2Code"></param>
        /// <param name="do2Value"></param>
        void PushIOPair(string do1Code, short do1Value, string do2Code, short do2Value);
        /// <summary>
        /// 获取输入点值
        /// </summary>
        /// <param name="diCode"></param>
        /// <param name="fromCache"></param>
        /// <returns></returns>
        short GetDiValue(string diCode, bool fromCache = true);
        /// <summary>
        /// 读取输入点值 持续刷新高频率读取 谨慎使用
        /// </summary>
        /// <param name="diCode"></param>
        /// <returns></returns>
        short ReadDiValue(string diCode);
        /// <summary>
        /// 获取输出点值
        /// </summary>
        /// <param name="doCode"></param>
        /// <param name="fromCache"></param>
        short GetDoValue(string doCode,bool fromCache =true);
        /// <summary>
        /// 读取输出点值 持续刷新高频率读取 谨慎使用
        /// </summary>
        /// <param name="doCode"></param>
        short ReadDoValue(string doCode);
        /// <summary>
        /// 读取AD值
        /// </summary>
        /// <param name="adCode"></param>
        short GetAdValue(string adCode);
        /// <summary>
        /// 读取AD值 序数
        /// </summary>
        /// <param name="adIndex"></param>
        short GetAdValue(short adIndex);
        /// <summary>
        /// 读取AD值 持续刷新高频率读取 谨慎使用
        /// </summary>
        /// <param name="adCode"></param>
        void ReadAdValue(string adCode);
        /// <summary>
        /// 读取AD值
        /// </summary>
        /// <param name="adIndex"></param>
        void ReadAdValue(short adIndex);
    }
}
