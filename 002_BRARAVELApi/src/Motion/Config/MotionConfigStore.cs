/*
 * Abstract storage for motion configuration. Implementations query, insert, update and delete
 * digital IOs, analog outputs and axes, and fetch one axis by number. They also list IO groups and
 * the SDO and PDO definitions.
 */
using BRARAVEL.Api.Motion.Model;
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion.Config
{
    public abstract class MotionConfigStore
    {

        /// <summary>
        /// IOs are filtered by device number and type string, while IO groups come back as one
        /// whole list.
        /// </summary>
        public abstract List<MotionIO> QueryIOByDev(int devNo, string type); 

        public abstract List<MotionIOGroup> QueryIOGroups();

        public abstract void InsertIO(MotionIO motionIO);

        public abstract void UpdateIO(MotionIO motionIO);

        public abstract void DeleteIO(MotionIO motionIO);

        public abstract List<MotionAO> QueryAos(string type);

        public abstract void InsertAO(MotionAO motionAO);

        public abstract void UpdateAO(MotionAO motionAO);

        public abstract void DeleteAO(MotionAO motionAO);

        public abstract MotionAxis FetchAxis(short axisNo);

        public abstract List<MotionAxis> QueryAxises();

        public abstract void InsertAxis(MotionAxis motionAxis);

        public abstract void UpdateAxis(MotionAxis motionAxis);

        public abstract void DeleteAxis(MotionAxis motionAxis);


        public abstract List<MotionSdo> QuerySdoes();

        /// <summary>
        /// rw defaults to 0, so callers that pass nothing get the rw 0 selection.
        /// </summary>
        public abstract List<MotionPdo> QueryPdoes(short rw = 0);
    }
}
