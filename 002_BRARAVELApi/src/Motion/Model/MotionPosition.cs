/*
 * Pairs double coordinates in Point with integer SpeedParam values; nothing here relates the two
 * arrays' lengths.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Motion.Model
{
    public class MotionPosition
    {
        public double[] Point { get; set; }
        public int[] SpeedParam { get; set; }
    }
}
