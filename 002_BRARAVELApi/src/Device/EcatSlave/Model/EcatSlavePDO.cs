/*
 * A slave mapping type that reuses every EcatSlaveSDO member and adds none of its own.
 */
namespace BRARAVEL.Api.Device.EcatSlave.Model
{
    // 从站数据映射对象
    public class EcatSlavePDO : EcatSlaveSDO
    {

        public EcatSlavePDO() : base()
        { 
        }
    }
}
