/*
 * Stores one result per condition, keyed by condition Id, along with a text rendering of the tree
 * that raises a change notification when it is set.
 */
using System.Collections.Generic;
using Prism.Mvvm;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// 可以理解为“执行环境快照”，本质是 runtime state。
    /// </summary>
    public class CndRuntime: BindableBase
    {
        private readonly Dictionary<string, CndResult> cndResults = new Dictionary<string, CndResult>();

        private string stepCndTreeText;
        public string StepCndTreeText {
            get => stepCndTreeText;
            set => SetProperty(ref stepCndTreeText, value);
        }

        public void SetCndResult(Cnd cnd, CndResult result)
        {
            // Keyed by Id, so a second call for the same condition overwrites the earlier result.
            cndResults[cnd.Id] = result;
        }

        public CndResult GetCndResult(Cnd cnd)
        {
            // Null means no result has been stored for this condition yet.
            return cndResults.TryGetValue(cnd.Id, out var result) ? result : null;
        }

    }
}
