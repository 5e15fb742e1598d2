/*
 * Ecat slave SDO configuration contract: list every device SDO entry, read or write an entry, and
 * get or set named parameters per axis. Each bool-returning call reports success and gives a
 * status message or the found entry through out parameters.
 */
using BRARAVEL.Api.Device.EcatSlave.Model;
using System.Collections.Generic;

namespace BRARAVEL.Api.Device.EcatSlave.Control
{
    public interface IEcatSlaveConfigControl
    {
        List<EcatSlaveSDO> GetAllDeviceSdo();
        bool ReadSDOUsageValue(EcatSlaveSDO sdo, out string stateMsg);
        bool WriteSDORecordedValue(EcatSlaveSDO sdo, out string stateMsg);
        bool GetSdoParamValue(short axisNo, string paramName, out int value, out string stateMsg, out string remarks);
        bool SetSdoParamValue(short axisNo, string paramName, int value, out string stateMsg);
        bool GetSdoConfigParam(short axisNo, string paramName, out EcatSlaveSDO sdoInfo);
    }
}
