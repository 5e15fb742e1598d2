/*
 * Declares a station control whose Reset override has an empty body, so resetting this station
 * changes nothing.
 */
using BRARAVEL.Core.Process.Stations;

namespace App.Stations.Primary
{
    internal class EmptyStationControl : StationControlBase
    {
        #region 帮助方法


        /// <summary>
        /// 重置站点
        /// </summary>
        public override void Reset()
        {

        }


        #endregion

    }
}
