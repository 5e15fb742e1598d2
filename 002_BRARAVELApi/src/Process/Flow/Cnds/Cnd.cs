using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// compound leaf mode , no diagnosis result is supposed
    /// design note: compound mode is not suitable for react diagnosis only evaulation is supposed as commands
    /// </summary>
    public abstract class Cnd
    {
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Get-only. The base returns the default CndType, and AndCnd overrides it with And.
        /// </summary>
        public virtual CndType CndType { get; }

        public bool IsVirtual { get; set; }

        /// <summary>
        /// StepBuilder.Action points this context's Step at the owning ActionStep.
        /// </summary>
        public CndContext StepCndContext { get; set; }

        public CndRuntime StepCndRuntime { get; set; }

        /// <summary>
        /// May be null; GetLeafCount treats null as having no leaves.
        /// </summary>
        public List<Cnd> Children { get; set; }
    }
}
