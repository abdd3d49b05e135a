namespace Eclr.Pcos {
    public static partial class Resource {
        private static uint tickMicroseconds;

        /// <summary>
        /// Scheduler tick, called every millisecond: counts the PLC tick (ms) and the clock pulses,
        /// runs the watchdog of the active tasks and invokes the idle tasks whose period is over.
        /// </summary>
        public static void Schedule() {
            uint now = Environment.GetMicroTickCount();
            uint elapsed = now - LastTime;
            LastTime = now;

            if (state != (ushort)ResourceState.Running)
                return;

            tickMicroseconds += elapsed;
            M1_1.m1_1.plcTick += tickMicroseconds / 1000;
            tickMicroseconds %= 1000;
            ClockPulse.Maintain(elapsed);

            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next) {
                if (loopTask.Active) {
                    loopTask.watchdogRemain -= (int)elapsed;
                    if (loopTask.watchdogRemain <= 0) {
                        loopTask.WatchdogElapsed();
                        AbortProcess((int)SystemEvents.WatchDogExceeded);
                        return;
                    }
                } else if (TaskType.TaskEvent != loopTask.Type) {
                    loopTask.periodRemain -= (int)elapsed;
                    if (loopTask.periodRemain <= 0)
                        loopTask.Invoke();
                }
            }
        }
    }
}
