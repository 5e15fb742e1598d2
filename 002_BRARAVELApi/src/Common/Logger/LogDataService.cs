/*
 * Holds the collections that the log views bind to, one per log category, each paired with its own
 * lock object. A single instance is created on the first call to Instance. The NLog targets and
 * the log4net appender fetch that instance and lock the matching object before they change a
 * collection. The constructor registers every pair with WPF, so the binding engine takes the same
 * lock when it reads, which lets background logging threads write while the UI thread displays.
 */
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace BRARAVEL.Api.Common.Logger
{
    /// <summary>
    /// 日志模块数据服务
    /// </summary>
    public class LogDataService
    {
        /// <summary>
        /// Created lazily by Instance; the private constructor makes that the only way to obtain
        /// one.
        /// </summary>
        private static LogDataService instance;
        public static LogDataService Instance()
        {
            if (instance == null)
                instance = new LogDataService();

            return instance;
        }
        /// <summary>
        /// Shared by two writers, LoggingEventAppender and LoggingEventTarget, since both feed
        /// LogEventModels.
        /// </summary>
        internal readonly object lockEventObject = new object();
        /// <summary>
        /// Each view collection has its own lock object, so WPF synchronizes reads of one view
        /// independently of the others; the log targets take the same lock to write.
        /// </summary>
        public ObservableCollection<LoggingEventModel> LogEventModels { get; set; } = new ObservableCollection<LoggingEventModel>();

        internal readonly object lockProductionObject = new object();
        public ObservableCollection<LoggingEventModel> LogProductionModels { get; set; } = new ObservableCollection<LoggingEventModel>();

        internal readonly object lockParameterObject = new object();
        public ObservableCollection<LoggingEventModel> LogParameterModels { get; set; } = new ObservableCollection<LoggingEventModel>();

        internal readonly object lockProcessObject = new object();
        public ObservableCollection<LoggingEventModel> LogProcessModels { get; set; } = new ObservableCollection<LoggingEventModel>();

        internal readonly object lockActionObject = new object();
        public ObservableCollection<LoggingEventModel> LogActionModels { get; set; } = new ObservableCollection<LoggingEventModel>();

        internal readonly object lockDefaultObject = new object();
        public ObservableCollection<LoggingEventModel> LogDefaultModels { get; set; } = new ObservableCollection<LoggingEventModel>();

        internal readonly object lockEssentialObject = new object();
        public ObservableCollection<LoggingEventModel> LogEssentialModels { get; set; } = new ObservableCollection<LoggingEventModel>();

        /// <summary>
        /// Registration happens only here, so a new collection assigned later to one of these
        /// settable properties is not registered with WPF.
        /// </summary>
        private LogDataService()
        {
            // 允许后台线程访问 'logModels' 集合绑定到视图
            BindingOperations.EnableCollectionSynchronization(LogEventModels , lockEventObject);
            BindingOperations.EnableCollectionSynchronization(LogProductionModels , lockProductionObject);
            BindingOperations.EnableCollectionSynchronization(LogParameterModels , lockParameterObject);
            BindingOperations.EnableCollectionSynchronization(LogProcessModels , lockProcessObject);
            BindingOperations.EnableCollectionSynchronization(LogActionModels , lockActionObject);
            BindingOperations.EnableCollectionSynchronization(LogDefaultModels , lockDefaultObject);
            BindingOperations.EnableCollectionSynchronization(LogEssentialModels , lockEssentialObject);
        }
    }
}
