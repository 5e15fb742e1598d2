/*
 * A scheduled job that checks free space on one drive and rates it Normal, Warning or Critical
 * against two GB thresholds. Warning opens an exception dialog. Critical raises a ProcessException
 * whose retry checks the drive again. DiskInfo carries the result and builds the message text. A
 * drive that is not ready, or any error while checking, is reported as Critical with zero free
 * bytes.
 */
using BRARAVEL.Api.Client.UI;
using BRARAVEL.Core.Exceptions;
using BRARAVEL.Api.Core.Scheduler.Job;
using BRARAVEL.Api.Process.Config;
using System;
using System.IO;

namespace BRARAVEL.Core.Scheduler.Jobs
{
    /// <summary>
    /// 磁盘空间监控调度任务。
    /// 定期检查指定磁盘的剩余空间，低于阈值时弹出提示或抛出异常。
    /// Cron 由调度中心统一配置和管理。
    /// </summary>
    public class DiskMonitorJob : IJob
    {
        /// <summary>目标磁盘路径</summary>
        public string DrivePath { get; set; } = "D:\\";

        /// <summary>提醒剩余空间阈值（GB），低于此值提示 Warning</summary>
        public double WarningThresholdGB { get; set; } = 300;

        /// <summary>报警剩余空间阈值（GB），低于此值提示 Critical</summary>
        public double CriticalThresholdGB { get; set; } = 100;

        // ==================== IJob 接口实现 ====================

        public string JobKey => "disk_monitor";
        public string JobName => "磁盘监控";

        /// <summary>默认 Cron（每30分钟执行一次）</summary>
        public string DefaultCron => "0 */30 * * * ?";

        public void Execute(JobContext context)
        {
            DiskInfo diskInfo = GetDiskInfo();

            // Status has one value, so at most one of the two branches runs.
            if (diskInfo.Status == DiskStatus.Warning)
            {
                ClientDialogs.CreateExceptionDialog(new Exception(diskInfo.Message));
            }
            if (diskInfo.Status == DiskStatus.Critical)
            {
                ProcessException processException = new ProcessException
                {
                    Code = "V006",
                    Detail = diskInfo.Message,
                    // 重试：仅当磁盘仍然 Critical 时才返回 false
                    // 如果磁盘空间已恢复，返回 true
                    RetryAction = () => GetDiskInfo().Status != DiskStatus.Critical,
                };
                ExceptionWrapper.Throws(processException, "CommonExceptionsView");
            }
        }

        // ==================== 核心检查逻辑 ====================

        private DiskInfo GetDiskInfo()
        {
            try
            {
                // GetPathRoot reduces the path to its root, e.g. "D:\\Data" to "D:\\".
                DriveInfo drive = new DriveInfo(Path.GetPathRoot(DrivePath));

                // A drive that is not ready reports 0 bytes, so the message shows 0 GB below the
                // critical threshold.
                if (!drive.IsReady)
                {
                    return new DiskInfo
                    {
                        Status = DiskStatus.Critical,
                        DriveLetter = DrivePath,
                        FreeSpaceBytes = 0,
                        WarningThresholdGB = WarningThresholdGB,
                        CriticalThresholdGB = CriticalThresholdGB,
                        CheckTime = DateTime.Now,
                    };
                }

                // AvailableFreeSpace is the space available to the current user, which can be less
                // than the drive's total free space.
                long freeBytes = drive.AvailableFreeSpace;
                // Example: 107374182400 bytes / 1024³ = 100.0 GB.
                double freeGB = freeBytes / 1024.0 / 1024.0 / 1024.0;

                DiskStatus status;
                // Both comparisons are inclusive, and Critical is checked first. With the
                // defaults, 100.0 GB is Critical, 250 GB is Warning and 300.5 GB is Normal.
                if (freeGB <= CriticalThresholdGB)
                    status = DiskStatus.Critical;
                else if (freeGB <= WarningThresholdGB)
                    status = DiskStatus.Warning;
                else
                    status = DiskStatus.Normal;

                return new DiskInfo
                {
                    Status = status,
                    DriveLetter = drive.Name,
                    FreeSpaceBytes = freeBytes,
                    WarningThresholdGB = WarningThresholdGB,
                    CriticalThresholdGB = CriticalThresholdGB,
                    CheckTime = DateTime.Now,
                };
            }
            catch (Exception)
            {
                // Any exception, such as an invalid path, is reported as Critical instead of
                // escaping.
                return new DiskInfo
                {
                    Status = DiskStatus.Critical,
                    DriveLetter = DrivePath,
                    FreeSpaceBytes = 0,
                    WarningThresholdGB = WarningThresholdGB,
                    CriticalThresholdGB = CriticalThresholdGB,
                    CheckTime = DateTime.Now,
                };
            }
        }
    }

    /// <summary>磁盘状态检查结果</summary>
    public class DiskInfo
    {
        public DiskStatus Status { get; set; }
        public string DriveLetter { get; set; }
        public long FreeSpaceBytes { get; set; }
        /// <summary>
        /// The value is rounded to two decimals for the message only; the status uses the unrounded
        /// value.
        /// </summary>
        public double FreeSpaceGB => Math.Round(FreeSpaceBytes / 1024.0 / 1024.0 / 1024.0, 2);
        public double WarningThresholdGB { get; set; }
        public double CriticalThresholdGB { get; set; }
        public DateTime CheckTime { get; set; }

        public string Message
        {
            get
            {
                // Normal and any other value fall to the default message.
                switch (Status)
                {
                    case DiskStatus.Warning:
                        return $"磁盘 {DriveLetter} 剩余空间不足：{FreeSpaceGB} GB（低于提醒阈值 {WarningThresholdGB} GB）";
                    case DiskStatus.Critical:
                        return $"磁盘 {DriveLetter} 空间严重不足：{FreeSpaceGB} GB（低于报警阈值 {CriticalThresholdGB} GB）";
                    default:
                        return $"磁盘 {DriveLetter} 状态正常，剩余 {FreeSpaceGB} GB";
                }
            }
        }
    }

    public enum DiskStatus
    {
        Normal = 0,
        Warning = 1,
        Critical = 2
    }
}
