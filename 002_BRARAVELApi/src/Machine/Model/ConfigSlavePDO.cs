/*
 * Reuses every SDO parameter field and its change notification for PDO parameters.
 */
namespace BRARAVEL.Api.Machine.Model
{
    //PDO参数电机配置类
    public class ConfigSlavePDO : ConfigSlaveSDO
    {
        public ConfigSlavePDO() : base()
        {
        }
    }
}
