/*
 * Plain record of one SDO entry with Code and Name, EcatPort and StationNo, Index and SubIndex,
 * DataSize and a 64-bit DataVal. Nothing here checks their ranges.
 */
namespace BRARAVEL.Api.Motion.Model
{

    public class MotionSdo 
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public short EcatPort { get; set; }
        public short StationNo { get; set; }
        public short Index { get; set; }
        public short SubIndex { get; set; }
        public short DataSize { get; set; }
        public long DataVal { get; set; } 
    }

    
}
