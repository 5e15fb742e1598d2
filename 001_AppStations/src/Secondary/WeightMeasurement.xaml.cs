/*
 * Declares a station control whose Reset override neither calls the base Reset nor changes any
 * state.
 */
using BRARAVEL.Core.Process.Stations;

namespace App.Stations.Secondary
{
    internal class BypassStationControl : StationControlBase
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
