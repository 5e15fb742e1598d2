/*
 * Holds one configured exception entry for binding through Prism's BindableBase: code, type,
 * group, texts, level, and the retry, ignore and abort flags. Only Operation and the three retry
 * message properties raise PropertyChanged. The other eleven store their value silently, so a
 * bound view does not refresh when they change after binding.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Core.Exceptions
{
    /// <summary>
    /// 描述异常配置信息
    /// </summary>
    public class ExceptionConfig : BindableBase
    {
        /// <summary>
        /// The fields are protected so that derived types such as ExceptionViewData can reach them
        /// directly.
        /// </summary>
        protected long _id;
        protected string _code;
        protected int _type;
        protected string _group;
        protected string _name;
        protected string _note;
        protected string _tips;
        protected short _level;
        /// <summary>
        /// The three permission flags are bytes rather than bool, and this class gives no meaning
        /// to particular values.
        /// </summary>
        protected byte _canRetry;
        protected byte _canIgnore;
        protected byte _canAbort;
        protected string _operation;
        protected string _retryMsg;
        protected string _retryMsgSuccess;
        protected string _retryMsgFailed;

        /// <summary>
        /// 主键 Id
        /// </summary>
        public long Id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// 异常码
        /// </summary>
        public string Code
        {
            get => _code;
            set => _code = value;
        }

        /// <summary>
        /// 异常类型
        /// </summary>
        public int Type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// 异常分组
        /// </summary>
        public string Group
        {
            get => _group;
            set => _group = value;
        }

        /// <summary>
        /// 异常名称
        /// </summary>
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// 备注 
        /// </summary>
        public string Note
        {
            get => _note;
            set => _note = value;
        }

        /// <summary>
        /// 异常提示
        /// </summary>
        public string Tips
        {
            get => _tips;
            set => _tips = value;
        }

        /// <summary>
        /// 异常等级
        /// </summary>
        public short Level
        {
            get => _level;
            set => _level = value;
        }

        /// <summary>
        /// 可恢复标志
        /// </summary>
        public byte CanRetry
        {
            get => _canRetry;
            set => _canRetry = value;
        }

        /// <summary>
        /// 可忽略标志
        /// </summary>
        public byte CanIgnore
        {
            get => _canIgnore;
            set => _canIgnore = value;
        }

        /// <summary>
        /// 可中断标志
        /// </summary>
        public byte CanAbort
        {
            get => _canAbort;
            set => _canAbort = value;
        }

        /// <summary>
        /// 恢复操作
        /// </summary>
        public string Operation
        {
            get => _operation;
            set
            {
                // The field is written before the event is raised, so handlers that read Operation
                // see the new value. The three retry message setters below follow the same order.
                _operation = value;
                RaisePropertyChanged(nameof(Operation));
            }
        }

        /// <summary>
        /// 恢复时提示
        /// </summary>
        public string RetryMsg
        {
            get => _retryMsg;
            set
            {
                _retryMsg = value;
                RaisePropertyChanged(nameof(RetryMsg));
            }
        }

        /// <summary>
        /// 恢复成功提示
        /// </summary>
        public string RetryMsgSuccess
        {
            get => _retryMsgSuccess;
            set
            {
                _retryMsgSuccess = value;
                RaisePropertyChanged(nameof(RetryMsgSuccess));
            }
        }

        /// <summary>
        /// 恢复失败提示
        /// </summary>
        public string RetryMsgFailed
        {
            get => _retryMsgFailed;
            set
            {
                _retryMsgFailed = value;
                RaisePropertyChanged(nameof(RetryMsgFailed));
            }
        }
    }
}
