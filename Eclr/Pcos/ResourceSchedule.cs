namespace Eclr.Pcos {
    public static partial class Resource {
        private static uint tickMicroseconds;

        /// <summary>
        /// Scheduler tick, called every millisecond: counts the PLC tick (ms) and the clock pulses,
        /// runs the watchdog of the active tasks, counts the periods (from start to start) and invokes
        /// the idle tasks whose period is over, and sums the CPU load of each window of Tm2MaxLoadCalc.
        /// </summary>
        public static void Schedule() {
            uint now = Environment.GetMicroTickCount();
            uint elapsed = now - LastTime;
            LastTime = now;

            if (state != (ushort)ResourceState.Running || M1_1.m1_1.modeHALT != 0)
                return;

            tickMicroseconds += elapsed;
            M1_1.m1_1.plcTick += tickMicroseconds / 1000;
            tickMicroseconds %= 1000;
            ClockPulse.Maintain(elapsed);

            bool busy = false;
            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next) {
                if (loopTask.Active) {
                    busy = true;
                    loopTask.watchdogRemain -= (int)elapsed;
                    if (loopTask.watchdogRemain <= 0) {
                        loopTask.WatchdogElapsed();
                        AbortProcess((int)SystemEvents.WatchDogExceeded);
                        return;
                    }
                }
                if (TaskType.TaskEvent != loopTask.Type) {
                    loopTask.periodRemain -= (int)elapsed;
                    if (loopTask.periodRemain <= 0 && !loopTask.Active) {
                        int late = System.Math.Max(loopTask.periodRemain, -(int)loopTask.Period);
                        loopTask.Invoke();
                        loopTask.periodRemain += late;
                    }
                }
            }

            if (busy)
                LoadCount += elapsed;
            if (LoadCount > MaxLoadTm) {
                ErrorLog.SetError((ushort)ErrorCodes.MaximumCpuLoadExceededQualifier, (ushort)ErrorCodes.MaximumCpuLoadExceededIdentifier, PcosDomain.GetHandle());
                AbortProcess((int)SystemEvents.MaximumCpuLoadExceeded);
                return;
            }
            currentCpuLoadTm -= (int)elapsed;
            if (currentCpuLoadTm <= 0) {
                LoadCount = 0;
                currentCpuLoadTm = (int)Tm2MaxLoadCalc;
            }
        }
    }
}
