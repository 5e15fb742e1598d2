/*
 * Abstract in-memory cache of machine catalogs, parameters and offsets. It declares lookups of a
 * parameter value by group and code, given either as strings or as MachineParamEnum values,
 * returned as text or as a requested type T.
 */
using System.Collections.ObjectModel;
using BRARAVEL.Api.Machine.Config;

namespace BRARAVEL.Api.Machine
{
    public abstract class MachineCacher
    {
        public ObservableCollection<MachineCatalogConfig> MachineCatalogs { get; set; }

        public ObservableCollection<MachineParamConfig> MachineParams { get; set; }
        public ObservableCollection<MachineOffsetConfig> MachineOffsetConfigs { get; set; }

        public abstract string GetMachineParamValue(string group, string code);
        public abstract string GetMachineParamValue(MachineParamEnum groupEnum, MachineParamEnum codeEnum);
        public abstract T GetMachineParamValue<T>(string groupCode, string paramCode);
        public abstract T GetMachineParamValue<T>(MachineParamEnum groupEnum, MachineParamEnum codeEnum);

    }
}
