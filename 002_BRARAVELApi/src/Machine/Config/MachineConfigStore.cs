/*
 * Abstract storage for machine configuration. Implementations return parameters, catalogs and
 * offsets as observable collections and persist one parameter or a whole offset collection.
 */
using System.Collections.ObjectModel;

namespace BRARAVEL.Api.Machine.Config
{
    public abstract class MachineConfigStore
    {
        public abstract ObservableCollection<MachineParamConfig> QueryParams();

        public abstract ObservableCollection<MachineCatalogConfig> QueryCatalogs();



        public abstract ObservableCollection<MachineOffsetConfig> QueryOffsets();



        // 各方向的偏移量管理



        public abstract void SaveMachineParam(MachineParamConfig machineParamConfig);

        /// <summary>
        /// Both save and insert take the complete offset collection rather than a single entry.
        /// </summary>
        public abstract void SaveMachineOffset(ObservableCollection<MachineOffsetConfig> machineOffsetConfigs);

        public abstract void InsertMachineOffset(ObservableCollection<MachineOffsetConfig> machineOffsetConfigs);
    }
}
