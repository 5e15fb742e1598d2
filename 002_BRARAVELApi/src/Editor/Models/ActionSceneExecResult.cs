/*
 * Outcome of running an action scene: the scene, its overall result, a failed index and the result
 * of a single part.
 */
using BRARAVEL.Api.Editor.Enum;

namespace BRARAVEL.Api.Editor.Models
{
    public class ActionSceneExecResult
    {

        public ActionScene ActionScene { get; set; }

        public ActionSceneResult Result { get; set; }

        public int FailedIndex { get; set; }

        public ActionPartExecResult PartExecResult { get; set; }
    }
}
