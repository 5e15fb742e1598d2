/*
 * Configuration catalog entry with a selection flag that starts false and raises no change event.
 */
using BRARAVEL.Api.Device.Config;

namespace BRARAVEL.Api.Machine.Config
{
    public class MachineCatalogConfig : ConfigBase
    {

        public bool IsChecked { get; set; } = false;


    }
}
