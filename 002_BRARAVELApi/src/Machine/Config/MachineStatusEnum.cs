/*
 * Machine status values stored as a byte, numbered in declaration order from STOP as 0 to CLEANING
 * as 10.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Machine.Config
{
    public enum MachineStatusEnum:byte
    {
        STOP, 
        PAUSE, 
        RESET,
        READY, 
        START, 
        ALARM, 
        Debug, 
        PAUSING,
        STARTING,
        STOPPING, 
        CLEANING 
    }
}
