/*
 * Pairs an action with a float time value, held in public mutable fields.
 */
using System;

namespace Commons.Server
{
    public class RoomLaterJob
    {
        public Action job;
        public float time;

        public RoomLaterJob(Action job, float time)
        {
            this.job = job;
            this.time = time;
        }
    }
}
