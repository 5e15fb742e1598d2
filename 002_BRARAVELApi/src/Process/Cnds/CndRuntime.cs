/*
 * Per-step runtime state of a condition, used for display: a Source object, an entry TimeoutSpan,
 * stored results of tree nodes keyed by Cnd.Id, and a text rendering of the tree.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Common.Datetime;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Cnds
{
    /// <summary>
    /// 描述条件实例在本步骤执行过程中的状态实况:主要用于UI显示
    /// </summary>
    public class CndRuntime: BindableBase
    {
        /// <summary>
        /// 此条件依赖的可变的动态数据
        /// </summary>
        public object Source { get; set; }
        public TimeoutSpan EnterTs { get; set; }

        public bool IsTimeout()
        {
            // With no EnterTs set, the condition never counts as timed out.
            return EnterTs?.IsTimeout() ?? false;

        }

        /// <summary>
        /// 保存条件的值树
        /// </summary>
        private readonly Dictionary<string,CndResult> cndResults = new Dictionary<string, CndResult>();
        public void SetCndResult(Cnd cnd, CndResult result)
        {
            // Indexer assignment overwrites, so a second result for the same Id replaces the
            // first; a null Id throws.
            cndResults[cnd.Id] = result;
        }
        public CndResult GetCndResult(Cnd cnd)
        {
            // Returns null instead of throwing when no result is stored for this Id.
            return cndResults.TryGetValue(cnd.Id, out var result) ? result : null;
        }

       
        
        private string stepCndTreeText;
        /// <summary>
        /// 用于界面显示的文字树
        /// </summary>
        public string StepCndTreeText { 
            get => stepCndTreeText; 
            // SetProperty raises PropertyChanged only when the text actually changes.
            set => SetProperty(ref stepCndTreeText, value);
        }
    }



}
