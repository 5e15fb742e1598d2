/*
 * Extends MotionSdo with a Group name, a short RW field and a TimestampSet; MotionCacher keeps
 * separate lists of these for writing and reading.
 */
using BRARAVEL.Api.Common.Data;
using BRARAVEL.Api.Common.Types;
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Motion.Model
{
    public class MotionPdo:MotionSdo
    {
        public string Group { get; set; }

        public short RW { get; set; }

        private TimestampSet timestampSet;
        public TimestampSet TimestampSet { get => timestampSet; set => timestampSet = value; }
    }
}
