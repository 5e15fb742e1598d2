/*
 * Bindable base for flow steps, holding an id, a name, an entry condition, a state and a result.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Process.Flow.Cnds;

namespace BRARAVEL.Api.Process.Flow
{
    public abstract class Step : BindableBase
    {
        public string Id { get; set; }

        public string Name { get; set; }

        private Cnd enterCnd;
        public Cnd EnterCnd { get => enterCnd; set => SetProperty(ref enterCnd, value); }

        private StepState stepState = StepState.None;
        /// <summary>
        /// Raises the change notice on every assignment, even of the same value, unlike the
        /// SetProperty setters around it.
        /// </summary>
        public StepState StepState { get => stepState; set { stepState = value; RaisePropertyChanged(nameof(StepState)); } }

        private StepResult stepResult;
        public StepResult StepResult { get => stepResult; set => SetProperty(ref stepResult, value); }
    }
}
