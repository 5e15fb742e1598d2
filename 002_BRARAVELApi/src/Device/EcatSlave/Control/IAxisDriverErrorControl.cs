/*
 * Reads drive error text for one axis by its short number, or the full list of AxisDriverError
 * records.
 */
using BRARAVEL.Api.Device.EcatSlave.Model;
using System.Collections.Generic;

namespace BRARAVEL.Api.Device.EcatSlave.Control
{
    public interface IAxisDriverErrorControl
    {
        string GetAxisDriverError(short axisNo);
        List<AxisDriverError> GetAxisDriverErrorAll();
    }
}
