/*
 * Tests the resource's scheduler and supervision: cyclic and event tasks, system events, the mode
 * bits, watchdog and CPU load limits, the error count mirrored into global variables, the clock
 * pulse, the service thread and the project-compare flag. Time is driven by Tick, which pushes
 * Resource.LastTime back instead of sleeping, so each Schedule sees an exact elapsed span. Tests
 * that start a task's thread wait on it with five-second SpinUntil bounds and end it with
 * TerminateRequest in finally. The others leave STD_TSK's thread unstarted, so once invoked it
 * stays active until Process ends its cycle.
 */
using File = System.IO.File;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Eclr;
using Eclr.Pcos;
using ProConOS_eCLR;
using Xunit;

public unsafe class StartTests
{
    static TInfo eventInfo = default;   // task information of the event task below (static: it does not move)

    // Starts the resource. STD_TSK's thread is not started, so once invoked it stays active: no watchdog.
    static Task Start()
    {
        Plc.Start();
        // The largest watchdog keeps long simulated spans, with the task held active, from logging
        // a watchdog error.
        __STD_TSK.__EclrObj.SetWatchdog(int.MaxValue);
        return __STD_TSK.__EclrObj;
    }

    // One scheduler tick after us microseconds more than have passed.
    static void Tick(int us)
    {
        Resource.LastTime -= (uint)us;
        Resource.Schedule();
    }

    // Calls an exported method of the resource the way the firmware binds it.
    static void Export(string name) => typeof(PcosDomain).GetMethod("CallExport", BindingFlags.Static | BindingFlags.NonPublic)
        .Invoke(null, new object[] { name, new object[0] });

    static bool Run => ResGlobalVars.PLCMODE_RUN->Bit;
    static bool Stop => ResGlobalVars.PLCMODE_STOP->Bit;
    static bool Halt => ResGlobalVars.PLCMODE_HALT->Bit;

    /// <summary>
    /// Each callback appends the service's name to the shared Log, so the text shows which services
    /// ran, in what order and how often.
    /// </summary>
    sealed class Service : ServiceFB
    {
        public static string Log = "";
        readonly string name;
        public Service(string name) { this.name = name; }
        public override void __cb() { Log += name; }
    }

    [Fact]
    public void StartCreatesAndRunsStdTsk()
    {
        Plc.Start();
        // Here STD_TSK's thread does run, so about 300 ms of wall time fill in the measured
        // durations checked below.
        __STD_TSK.__EclrObj.Start();
        for (int ms = 0; ms < 300; ms++)
        {
            Resource.Schedule();
            Thread.Sleep(1);
        }
        __STD_TSK.__EclrObj.TerminateRequest();

        Task_Info_eCLR* info = ResGlobalVars.PLC_TASK_1;
        Assert.Equal("STD_TSK", new string((sbyte*)&info->TaskName.Anchor));
        Assert.Equal(10000, info->TaskPeriod_us);
        Assert.Equal(500000, info->TaskWatchdog_us);
        Assert.InRange(info->MaxDuration_us, info->MinDuration_us, 500000);
        Assert.True(ResGlobalVars.PLCMODE_RUN->Bit);
        Assert.Equal(1, *ResGlobalVars.PLC_TASK_DEFINED);
    }

    [Fact]
    public void CyclicTaskPeriodRunsFromStartToStart()
    {
        Start();
        int runs = 0;
        ManualResetEventSlim gate = new ManualResetEventSlim();
        // The body blocks on gate, so the task stays active for as long as the test holds it.
        Task t = Resource.CreateTask("CYC", TaskType.Cyclic, 1, () => { Interlocked.Increment(ref runs); gate.Wait(); }, null);
        t.SetTaskPeriod(100000);
        t.Start();
        try
        {
            Resource.Schedule();   // a new task is due at once
            Assert.True(SpinWait.SpinUntil(() => runs == 1, 5000));
            Tick(100000);         // its period passes while it runs
            gate.Set();
            Assert.True(SpinWait.SpinUntil(() => !t.Active, 5000));
            Resource.Schedule();   // due as soon as it is idle
            Assert.True(SpinWait.SpinUntil(() => runs == 2 && !t.Active, 5000));
            // No time has passed since the second run started, and the period counts from start to
            // start, so the task is not yet due again.
            Resource.Schedule();
            Assert.False(t.Active);
        }
        finally { gate.Set(); t.TerminateRequest(); }
    }

    [Fact]
    public void EventTaskRunsOnlyOnItsRaisedEvent()
    {
        Start();
        int runs = 0;
        Task t = Resource.CreateTask("EVT", TaskType.TaskEvent, 1, () => Interlocked.Increment(ref runs), null);
        t.SetEventTaskIdentifier(3);
        t.Start();
        try
        {
            // periodRemain at zero and a full second ticked show that the scheduler does not
            // invoke an event task on time alone.
            t.periodRemain = 0;
            Tick(1000000);
            Resource.RaiseTaskEvent(4);
            Assert.False(t.Active);            // neither the scheduler nor another event invokes it
            t.Invoke();                        // signalled without a request: skips its body
            Assert.True(SpinWait.SpinUntil(() => !t.Active, 5000));
            Assert.Equal(0, runs);
            Resource.RaiseTaskEvent(3);
            Assert.True(SpinWait.SpinUntil(() => runs == 1 && !t.Active, 5000));
            // With ProcessTask, ProcessTaskEvent2 runs the body on the calling thread, so runs is
            // 2 at once, without waiting.
            Resource.ProcessTaskEvent2(3, (int)EventTaskProcessFlags.ProcessTask);
            Assert.Equal(2, runs);
        }
        finally { t.TerminateRequest(); }
    }

    [Fact]
    public void ProcessTaskEvent2RunsTheFlaggedPartsAndTimesFromStartToEndCycle()
    {
        Start();
        string log = "";
        // eventInfo receives the timing; this task's thread is not started, so each part runs on
        // the calling thread as its flag asks.
        Task t = Resource.CreateTask("EVT", TaskType.TaskEvent, 1, () => log += "P", (TInfo*)Unsafe.AsPointer(ref eventInfo));
        t.SetEventTaskIdentifier(3);
        t.AddProcIO(() => { log += "I"; Thread.Sleep(50); }, () => log += "O");
        Resource.ProcessTaskEvent2(3, (int)(EventTaskProcessFlags.StartCycle | EventTaskProcessFlags.ProcessIn));
        Assert.Equal(0u, eventInfo.usCurDur);  // no EndCycle yet
        Resource.ProcessTaskEvent2(3, (int)(EventTaskProcessFlags.ProcessTask | EventTaskProcessFlags.EndCycle));
        Assert.Equal("IP", log);
        // The duration spans both calls from StartCycle to EndCycle, so it includes the 50 ms
        // input sleep.
        Assert.InRange(eventInfo.usCurDur, 50000u, 10000000u);
        Resource.ProcessTaskEvent2(3, (int)(EventTaskProcessFlags.StartCycle | EventTaskProcessFlags.ProcessOut | EventTaskProcessFlags.EndCycle));
        Assert.Equal("IPO", log);
        // A new StartCycle restarts the timing, and only the quick output part runs before
        // EndCycle.
        Assert.InRange(eventInfo.usCurDur, 0u, 49999u);
    }

    [Fact]
    public void SubscribedSystemEventIsCalled()
    {
        Start();
        int calls = 0;
        Resource.SubscribeEvent("cold", (ushort)SystemEvents.ColdStart, () => calls++);
        Resource.InvokeSystemEvent(SystemEvents.ColdStart);
        Resource.InvokeSystemEvent(SystemEvents.Stop);      // none subscribed
        Resource.InvokeSystemEvent((SystemEvents)99);       // no such event
        Assert.Equal(1, calls);
    }

    [Fact]
    public void ElapsedWatchdogLogsItsErrorAndStopsTheResource()
    {
        Plc.Start();
        int exceeded = 0;
        Resource.SubscribeEvent("wd", (ushort)SystemEvents.WatchDogExceeded, () => exceeded++);
        Task t = __STD_TSK.__EclrObj;
        // A 1000 us watchdog runs out during the 2000 us tick while the task is still active: one
        // error, the mode bits set to stop, and one WatchDogExceeded event.
        t.SetWatchdog(1000);
        Resource.Schedule();                   // invoked; its thread is not started, so it stays active
        Assert.Equal(0, ErrorLog.GetCurrentNumberOfErrors());
        Tick(2000);

        ErrorMessage e = default;
        Assert.Equal(1, ErrorLog.GetCurrentNumberOfErrors());
        Assert.Equal(1, ErrorLog.GetError(1, ref e));
        Assert.Equal(0x8000u << 16 | 1, e.uErrorNumber);
        Assert.Equal(257, e.wErrorInfoType);
        // pInfo points at the name of the task whose watchdog ran out.
        Assert.Equal("STD_TSK", new string((sbyte*)e.pInfo));
        Assert.True(Stop);
        Assert.False(Run);
        Assert.Equal((ushort)ResourceState.Stopped, Resource.state);
        Assert.Equal(1, exceeded);
    }

    [Fact]
    public void PlcErrorsFollowTheErrorLog()
    {
        Task t = Start();
        // WatchdogElapsed is called directly, so that a single error enters the log.
        t.WatchdogElapsed();
        // PLC_ERRORS and PLC_MAX_ERRORS mirror the log's count and size; clearing the log resets
        // the count.
        Assert.Equal(1, *ResGlobalVars.PLC_ERRORS);
        Assert.Equal(ErrorLog.GetMaximumErrorListSize(), *ResGlobalVars.PLC_MAX_ERRORS);
        ErrorLog.ClearErrorLog();
        Assert.Equal(0, *ResGlobalVars.PLC_ERRORS);
    }

    [Fact]
    public void HaltHoldsTheTasksUntilRun()
    {
        Plc.Start();
        Task t = __STD_TSK.__EclrObj;
        t.SetWatchdog(1000);
        Resource.Schedule();   // invoked; its thread is not started, so it stays active
        Export("Halt");
        Tick(2000);            // no watchdog runs down
        Assert.Equal(0, ErrorLog.GetCurrentNumberOfErrors());
        t.Process();
        Tick(20000);           // its period does not pass
        Assert.False(t.Active);
        Resource.Run();
        // After Run, one 10 ms tick makes the task due again, where 20 ms under halt did not.
        Tick(10000);
        Assert.True(t.Active);
        Assert.Equal(0, ErrorLog.GetCurrentNumberOfErrors());
    }

    [Fact]
    public void CpuLoadOverTheLimitInAWindowStopsTheResource()
    {
        Task t = Start();
        int exceeded = 0;
        Resource.SubscribeEvent("load", (ushort)SystemEvents.MaximumCpuLoadExceeded, () => exceeded++);
        Export("WatchdogInit");   // a window starts
        Resource.Schedule();   // STD_TSK invoked; it stays active
        Tick(700000);          // busy 700 ms of the 1 s window
        t.Process();
        Tick(400000);          // idle to the window's end: the next window starts; STD_TSK invoked
        Tick(700000);          // busy 700 ms of the next window
        // Load is measured per 1 s window: the first window's 700 ms do not carry over, and 700 ms
        // in a window pass while 850 ms do not, so the limit lies between.
        Assert.True(Run);
        Assert.Equal(0, ErrorLog.GetCurrentNumberOfErrors());
        Tick(150000);          // and 150 ms more
        ErrorMessage e = default;
        Assert.Equal(1, ErrorLog.GetError(1, ref e));
        Assert.Equal(0x80000002u, e.uErrorNumber);
        Assert.True(Stop && !Run);
        Assert.Equal(1, exceeded);
    }

    [Fact]
    public void DefaultTaskRestsForAMinimumLoadUnderTenMs()
    {
        Start();
        M1_2.systemMem2.memory.MinLdTm = 5000;   // 0.5 % of the 1 s window
        // Resource.Init is called again so that the changed MinLdTm is in force before the task is
        // created.
        Resource.Init((ushort)SystemEvents.ClrOut);
        try
        {
            Task t = Resource.CreateTask("DEF", TaskType.DefaultTask, 1, () => Thread.Sleep(2), null);
            t.Process();
            // After Process, Period is the cycle's duration plus its rest and periodRemain is the
            // rest; with a 2 ms body the rest must be 99 to 100 times the duration, so the body
            // takes about 1 % of each period.
            uint duration = t.Period - (uint)t.periodRemain;
            Assert.InRange((uint)t.periodRemain, 99 * duration, 100 * duration);
        }
        finally { M1_2.systemMem2.memory.MinLdTm = 0; }   // the next start sets the defaults again
    }

    [Fact]
    public void StopHaltAndRestartSetTheModeBits()
    {
        Task t = Start();
        string log = "";
        Resource.SubscribeEvent("cold", (ushort)SystemEvents.ColdStart, () => log += "C");
        Resource.SubscribeEvent("warm", (ushort)SystemEvents.WarmStart, () => log += "W");
        // Stop sets only the STOP bit, and plcTick stays frozen over a 20 ms tick.
        PcosDomain.Stop();
        Assert.True(Stop && !Run && !Halt);
        uint tick = M1_1.m1_1.plcTick;
        Tick(20000);
        Assert.Equal(tick, M1_1.m1_1.plcTick);   // a stopped resource is not scheduled
        Assert.False(t.Active);

        Export("Halt");
        Assert.True(Halt && !Stop && !Run);
        Assert.True(t.haltRequested);

        // A warm restart calls the WarmStart subscriber alone, not the ColdStart one, and returns
        // to RUN.
        Resource.RestartProcess(ProgramStartMode.WarmStart);
        Assert.Equal("W", log);
        Assert.True(Run && !Stop && !Halt);
        Tick(1000);
        Assert.InRange(M1_1.m1_1.plcTick, tick + 1, tick + 2);   // milliseconds, with what is left of the last one
    }

    [Fact]
    public void ClockPulse1sTogglesEveryHalfSecond()
    {
        Start();
        Resource.Schedule();                    // the first tick after Run loads the counters
        Assert.True(ResGlobalVars.CLOCK_PULSE_1S->Bit);
        // The bit stays set through the first 250 ms and clears at 500 ms: half a second each way.
        Tick(250000);
        Assert.True(ResGlobalVars.CLOCK_PULSE_1S->Bit);
        Tick(250000);
        Assert.False(ResGlobalVars.CLOCK_PULSE_1S->Bit);
        // Stop clears the pulse, and Run sets it again at once, before any tick.
        PcosDomain.Stop();
        Assert.False(ResGlobalVars.CLOCK_PULSE_1S->Bit);
        Resource.Run();
        Assert.True(ResGlobalVars.CLOCK_PULSE_1S->Bit);
    }

    [Fact]
    public void ServiceThreadCallsEachAnnouncedServiceOnce()
    {
        Start();
        Service.Log = "";
        Service a = new Service("a"), b = new Service("b");   // the first creates the service task
        // The service task is found by name, walking the list from Task.Anchor.
        Task t = Task.Anchor;
        while (t.Name != "ServiceThread") t = t.Next;
        t.Start();
        try
        {
            PcosDomain.Stop();
            ServiceThread.AnnounceService(a);   // not running: called at once
            Assert.Equal("a", Service.Log);
            Resource.Run();
            // While running, announcements are queued and nothing is called before the service
            // task is scheduled; a's second queued announcement is dropped, so after one Schedule
            // the log reads aab.
            ServiceThread.AnnounceService(a);
            ServiceThread.AnnounceService(b);
            ServiceThread.AnnounceService(a);   // already queued
            Assert.Equal("a", Service.Log);
            Resource.Schedule();
            Assert.True(SpinWait.SpinUntil(() => Service.Log == "aab" && !t.Active, 5000));
        }
        finally { t.TerminateRequest(); }
    }

    [Fact]
    public void ProjectCompareFlagFollowsCocrcZip()
    {
        Plc.Start();
        try
        {
            // ProjectCompareInfo reads whether cocrc.zip exists in the working directory when
            // constructed, and Epilog reads it again after the file is deleted.
            File.WriteAllBytes("cocrc.zip", new byte[0]);
            ProjectCompareInfo info = new ProjectCompareInfo();
            Assert.True(ResGlobalVars.PLC_HAS_PRJ_CMP_DATA->Bit);
            File.Delete("cocrc.zip");
            info.Epilog(null);
            Assert.False(ResGlobalVars.PLC_HAS_PRJ_CMP_DATA->Bit);
        }
        finally { File.Delete("cocrc.zip"); }
    }
}
