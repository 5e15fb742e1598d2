using System.Text;
using BRARAVEL.Api.Motion.Model;

namespace BRARAVEL.Api.Motion.Driver
{
    /// <summary>
    /// 所有驱动类需实现的接口 也可扩展只跟总线有关的函数
    /// </summary>
    public interface IMotionDriver
    {
        #region 板卡相关
        /// <summary>
        /// 取板卡型号
        /// </summary>
        /// <returns></returns>
        string GetModelCode();
        /// <summary>
        /// 初始化设备 做初始化驱动 切换到相应模式
        /// </summary>
        void InitBoard();
        /// <summary>
        /// 取板卡唯一号 专用的
        /// </summary>
        /// <returns></returns>
        ulong GetHandler();
        /// <summary>
        /// 关闭设备连接
        /// </summary>
        void CloseBoard();
        /// <summary>
        /// 检测设备状态
        /// </summary>
        bool CheckHealth();
        /// <summary>
        /// 重置设备
        /// </summary>
        void ResetBoard();
        /// <summary>
        /// 取总线状态
        /// </summary>
        /// <returns></returns>
        int GetEcatStatus();
        /// <summary>
        /// 获取 EtherCAT 通讯错误代码
        /// </summary>
        /// <returns></returns>
        int GetEcatErrorCode();
        /// <summary>
        /// 取轴数
        /// </summary>
        /// <returns></returns>
        int GetAxisNum();
        /// <summary>
        /// 取输入点数
        /// </summary>
        /// <returns></returns>
        int GetDiNum();
        /// <summary>
        /// 取输出点数,负数为设备包含输出回读点数,下沉到实体设备计算
        /// </summary>
        /// <returns></returns>
        int GetDoNum();
        /// <summary>
        /// 取AD点数
        /// </summary>
        /// <returns></returns>
        int GetAdNum();
        /// <summary>
        /// 取DA点数
        /// </summary>
        /// <returns></returns>
        int GetDaNum();

        #endregion
        #region 轴相关

        /// <summary>
        /// 判断轴是否使能
        /// </summary>
        /// <param name="axisNo">轴号</param>
        /// <returns></returns>
        bool IsAxisEnable(short axisNo);
        /// <summary>
        /// 单轴状态读 驱动状态代码
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="status"></param>
        void GetAxisStatus(short axisNo, ref int status);

        /// <summary>
        /// 多轴状态读 驱动状态代码
        /// </summary>
        /// <param name="count"></param>
        /// <param name="statusArr"></param>
        void GetMultiAxisStatus(short count, ref int[] statusArr);

        /// <summary>
        /// 轴使能
        /// </summary>
        void AxisEnable(short axisNo);
        /// <summary>
        /// 轴去使能
        /// </summary>
        void AxisDisable(short axisNo);
        /// <summary>
        /// 轴指定使能状态
        /// </summary>
        /// <param name="enabled"></param>
        void AxisEnabled(short axisNo, bool enabled);

        /// <summary>
        /// 设置单轴轴参数
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="moveParam"></param>
        void SetMoveProfile(short axisNo, AxisMoveParma moveParam);

        /// <summary>
        /// 在T型做运动过程更新
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="moveParam"></param>
        void UpdateMoveTargetProfile(short axisNo, AxisMoveParma moveParam);
        /// <summary>
        /// 在点动过程中更新运动
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="moveParam"></param>
        void UpdateMoveKeepProfile(short axisNo, AxisMoveParma moveParam);

        /// <summary>
        /// 相对运动
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="direction"></param>
        /// <param name="dist"></param>
        short MoveRel(short axisNo, ushort direction, double dist);

        /// <summary>
        /// 绝对运动
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="direction"></param>
        /// <param name="dist"></param>
        short MoveAbs(short axisNo, ushort direction, double dist);
        /// <summary>
        /// 在绝对运动过程中更新位置
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="direction"></param>
        /// <param name="dist"></param>
        short MoveAbsUpdate(short axisNo, ushort direction, double dist);

        /// <summary>
        /// 点动
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="vel"></param>
        /// <param name="direction"></param>
        short MoveKeep(short axisNo, double vel, ushort direction);

        /// <summary>
        /// 停止运动
        /// </summary>
        /// <param name="axisNo"></param> 
        short MoveStop(short axisNo);
        /// <summary>
        /// 暂停运动
        /// </summary>
        /// <param name="axisNo"></param>
        short MovePause(short axisNo);
        /// <summary>
        /// 恢复运动
        /// </summary>
        /// <param name="axisNo"></param>
        short MoveResume(short axisNo);

        /// <summary>
        /// 真回零
        /// </summary>
        /// <param name="axisNo"></param>
        /// <param name="homeParam"></param>
        short Home(short axisNo, AxisHomeParam homeParam);
        /// <summary>
        /// 读取回原状态值
        /// </summary> 
        short GetHomeStatus(short axisNo);
        /// <summary>
        /// 结束回原
        /// </summary>
        /// <param name="axisNo"></param>
        /// <returns></returns>
        short EndHome(short axisNo);

        /// <summary>
        /// 读编码器值
        /// </summary>
        /// <param name="axisNo"></param> 
        double GetEncPos(short axisNo);
        /// <summary>
        /// 读实际位置
        /// </summary>
        /// <param name="axisNo"></param>
        /// <returns></returns>
        double GetPrfPos(short axisNo);
        /// <summary>
        /// 设置编码器值
        /// </summary> 
        short SetEncPos(short axisNo, double encPos);
        /// <summary>
        /// 急停
        /// </summary>
        /// <param name="axisNo"></param>
        /// <returns></returns>
        short EmgStop(short axisNo);

        /// <summary>
        /// 清轴指令位置和编码器反馈位置
        /// </summary> 
        void ClearCounter(short axisNo);

        /// <summary>
        /// 清轴报警
        /// </summary> 
        void ClearError(short axisNo);
        #endregion
        #region 通用IO相关

        /// <summary>
        /// 接入点表io
        /// </summary>
        /// <param name="motionIO"></param>
        void MapIO(MotionIO motionIO);
        #region 输入点
        /// <summary>
        /// 取输入点值
        /// </summary>
        byte GetDnoDi(short dno);
        /// <summary>
        /// 取输入点组值
        /// </summary>
        short GetGrpDi(short grpno);
        /// <summary>
        /// 取输入点汇编值
        /// </summary>
        ushort[] GetPackDi(short packIndex, short packCnt);
        #endregion
        #region 输出点
        /// <summary>
        /// 取输出点值
        /// </summary>
        byte GetDnoDo(short dno);
        /// <summary>
        /// 取输出点组值
        /// </summary>
        short GetGrpDo(short grpno);
        /// <summary>
        /// 取输出点汇编值
        /// </summary>
        ushort[] GetPackDo(short packIndex, short packCnt);
        /// <summary>
        /// 写输出点值
        /// </summary>
        /// <param name="dno"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        short SetDnoDo(short dno, short value);
        #endregion
        #region 模拟量
        /// <summary>
        /// 取模拟点值
        /// </summary>
        short GetDnoAd(short dno);
        /// <summary>
        /// 取模拟组值
        /// </summary>
        short[] GetGrpAd(short adIndex, short adCnt);
        /// <summary>
        /// 写SDO数据
        /// </summary>
        short WriteSdoData(MotionSdo motionSdo);
        /// <summary>
        /// 读SDO数据
        /// </summary>
        short ReadSdoData(MotionSdo motionSdo);
        /// <summary>
        /// 获取读写映射状态
        /// </summary>
        /// <returns>
        /// 返回“0”表示无映射；
        /// 返回“1”表示有映射；
        /// 否则，表示错误
        /// </returns>
        short GetPdoConfig();
        /// <summary>
        /// 写PDO数据
        /// </summary>
        short WritePdoData(MotionPdo motionPdo);
        /// <summary>
        /// 读PDO数据
        /// </summary>
        short ReadPdoData(MotionPdo motionPdo);
        #endregion
        #endregion
        #region 读写
        /// <summary>
        /// 写入用户代码
        /// 可变长写入
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        uint WriteUserCode(string data);

        /// <summary>
        /// 检测用户代码
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        uint CheckUserCode(string data);

        /// <summary>
        /// 写用户数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        uint WriteUserData(string data);

        /// <summary>
        /// 读用户数据
        /// </summary>
        /// <param name="dataBuilder"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        uint ReadUserData(ref StringBuilder dataBuilder, short len);
        #endregion

    }
}
