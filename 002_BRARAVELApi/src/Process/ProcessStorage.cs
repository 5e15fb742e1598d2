/*
 * Persistence contract for a station's two caches, statuses keyed by material type and data keyed
 * by string, each with load, save and delete for chosen keys or for all of them. ProcessStation
 * calls the keyed Load before a read, Save after a write, and Delete only after a key was removed
 * from its cache.
 */
using System.Linq.Expressions;
using BRARAVEL.Api.Core;

namespace BRARAVEL.Api.Process
{
    public abstract class ProcessStorage
    {
        public abstract void LoadStationStatus(Model.ProcessStation processStation, int[] matTypes, bool loadOverride = true);

        public abstract void LoadStationStatusAll(Model.ProcessStation processStation, bool loadOverride = true);

        public abstract void SaveStationStatus(Model.ProcessStation processStation, int[] matTypes, bool saveOverride = true);

        public abstract void SaveStationStatusAll(Model.ProcessStation processStation, bool saveOverride = true);
        public abstract void DeleteStationStatus(Model.ProcessStation processStation, int[] matTypes);
        public abstract void DeleteStationStatusAll(Model.ProcessStation processStation);

        public abstract void LoadStationData(Model.ProcessStation processStation, string[] keys, bool loadOverride = true);

        public abstract void LoadStationDataAll(Model.ProcessStation processStation, bool loadOverride = true);

        public abstract void SaveStationData(Model.ProcessStation processStation, string[] keys, bool saveOverride = true);

        public abstract void SaveStationDataAll(Model.ProcessStation processStation, bool saveOverride = true);
        public abstract void DeleteStationData(Model.ProcessStation processStation, string[] keys);
        /// <summary>
        /// Called by ProcessStation.ClearData when toStorage is set, after the cache has been
        /// cleared.
        /// </summary>
        public abstract void DeleteStationDataAll(Model.ProcessStation processStation);
    }
}
