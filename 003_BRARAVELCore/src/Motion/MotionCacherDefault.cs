using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Motion;
using BRARAVEL.Api.Motion.Model;

namespace BRARAVEL.Core.Motion;

/// <summary>
/// Looks motion objects up by code (IO groups by name, axes also by number) in the lists that the
/// motion configuration fills. An unknown code gives null.
/// </summary>
public class MotionCacherDefault : MotionCacher
{
    public override MotionIO GetMotionDi(string code) => Find(MotionDiDevs, code);

    public override MotionIO GetMotionDo(string code) => Find(MotionDoDevs, code);

    public override MotionIO GetMotionDio(string code) => GetMotionDi(code) ?? GetMotionDo(code);

    public override MotionIOGroup GetMotionIOGroup(string code) => MotionIOGroups.FirstOrDefault(g => g.Name == code);

    public override MotionAO GetMotionAO(string code) => MotionAos.FirstOrDefault(a => a.Code == code);

    public override MotionPdo GetMotionWritePdo(string code) => MotionWritePdos.FirstOrDefault(p => p.Code == code);

    public override MotionPdo GetMotionReadPdo(string code) => MotionReadPdos.FirstOrDefault(p => p.Code == code);

    public override MotionAxis GetMotionAxis(string axisCode) => MotionAxises.FirstOrDefault(a => a.Code == axisCode);

    public override MotionAxis GetMotionAxis(short axisNo) => MotionAxises.FirstOrDefault(a => a.AxisNo == axisNo);

    private static MotionIO Find(List<MotionIODev> devs, string code) =>
        devs.Where(d => d.MotionIOs != null).SelectMany(d => d.MotionIOs).FirstOrDefault(io => io.Code == code);
}
