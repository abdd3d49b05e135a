using System;

using System.Iec61131Lib;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Eclr;

namespace System.Iec61131Lib
{
    [StructLayout(LayoutKind.Explicit, Size = 85)]  // 1 Control + 4 Length + 80 (Max. Stringlength 80 + 1 for '0'-Termination)
    public struct IecString80 // STRING
    {
        [FieldOffset(0)]
        public IecStringEx s;

        public IecString80(string value)
        {
            this.s.maximumLength = 80;
            this.s.currentLength = 0;
            this.s.Init(value);
        }
        public void ctor()
        {
            this.s.maximumLength = 80;
        }
        public void rctor()
        {
            this.s.maximumLength = 80;
        }
    }
}


namespace Eclr.Pcos
{
    [Native]
    public static class TypeInfo
    {
        public static bool IsIecString(UIntPtr rthndl)
        {
            return false;
        }

        public static bool IsArray(UIntPtr rthndl)
        {
            return false;
        }
        public static bool IsIecArray(UIntPtr rtthndl)
        {
            return false;
        }

        public static bool GetIecArrayProperty(UIntPtr rtthArray, out UIntPtr rtthElem, out int length, out int loBounds)
        {
            rtthElem = UIntPtr.Zero;
            length = 0;
            loBounds = 0;
            return false;
        }
    }
}

namespace Eclr.Pcos
{
    /// <summary>
    /// Class for monitoring CPU load in time
    /// </summary>

    public static partial class Resource
    {
        public static Event[] SysEvtLst;

        public static uint Tm2MaxLoadCalc = 0;
        public static uint LoadCount = 0;
        public static uint MaxLoadCount;
        public static uint DefaultCycle = 0;
        private static uint cpuLoadCounter;
        private static int currentCpuLoadTm;
        public static uint MinFreeTick;
        public static uint MinLdTm;
        public static uint MaxLoadTm;
        public static uint fullCycFakt;
        public static uint usedFakt;
        public static uint LastTime = 0;
        public static ushort SchedPeriod = 0;
        public static ushort state = (ushort)ResourceState.Stopped;

        public unsafe static void Init(ushort maxSysEvNum)
        {
            SysEvtLst = new Event[maxSysEvNum + 1];

            SysMem2* sysMem2 = (SysMem2*) M1_2.GetMemPtr();
            if (sysMem2 != null)
            {
                // Initialization. Modification at KB will be written back in the next watchdog cycle
                if (sysMem2->MinFrTm == 0 || sysMem2->MinLdTm == 0 || sysMem2->MaxLdTm == 0)
                {
                    sysMem2->MinFrTm = 4000;       // us
                    sysMem2->MinLdTm = 300000;     // us
                    sysMem2->MaxLdTm = 800000;     // us
                    sysMem2->LdCalcTm = 1000000;   // us
                }

                // usTickPerSec has unit seconds*microseconds. MinFrTm has unit microseconds. MinLdTm has unit microseconds.
                MinFreeTick = sysMem2->MinFrTm;
                MinLdTm = sysMem2->MinLdTm;
                Tm2MaxLoadCalc = sysMem2->LdCalcTm;
                MaxLoadCount = Tm2MaxLoadCalc;
                MaxLoadTm = sysMem2->MaxLdTm;
                SchedPeriod = (ushort)sysMem2->ScheduleInterval;
            }

            fullCycFakt = Tm2MaxLoadCalc / 10000;
            usedFakt = MinLdTm / 10000;
        }

        /// <summary>
        /// Task triggering before all unadjusted tasks
        /// </summary>
        public static void PreCycle()
        {
            PcosDomain.PreCycle();
        }

        /// <summary>
        /// Task triggering at end of watchdog cycle.
        /// </summary>
        public static void PostCycle()
        {
            PcosDomain.PostCycle();
        }

        public static void OnTimedEvent(object o)
        {
            Schedule();
        }

        public static unsafe Task CreateTask(string threadName,
                                             TaskType threadType,
                                             ushort priority,
                                             ThreadStart taskBody,
                                             TInfo* pTinfo)
        {
            return CreateTask(threadName, threadType, priority, taskBody, pTinfo, 0);
        }

        public static unsafe Task CreateTask(string threadName,
                                             TaskType threadType,
                                             ushort priority,
                                             ThreadStart taskBody,
                                             TInfo* pTinfo,
                                             int maxStackSize)
        {
            Task newTask = null;

            if (null != taskBody)
            {
                M1_1.m1_1.usedTasks++;
                newTask = new Task(threadName, threadType, priority, pTinfo, maxStackSize);
                newTask.Proc = taskBody;
            }

            return newTask;
        }

        public static Event SubscribeEvent(string eventName,
                                          ushort sysEvent,
                                          ThreadStart eventDelegate)
        {
            Event newEvent = new Event();
            newEvent.Name = eventName;
            newEvent.EventProcess = eventDelegate;

            // Enter event in callback list
            SysEvtLst[sysEvent] = newEvent;
            return newEvent;
        }

        /////////////////////////////////////////////////////////////////
        // Start the PLC
        /////////////////////////////////////////////////////////////////

        public static void StartProcess()
        {
            int taskId = 1;
            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
            {
                loopTask.TaskId = taskId++;

                loopTask.Start();
            }

            PcosDomain.Start();
        }

        public static void StopProcess()
        {
            PcosDomain.Stop();
        }

        public static void RestartProcess(ProgramStartMode mode)
        {
            PcosDomain.Restart((ushort)mode);
        }


        private static void AbortProcess(int ev)
        {
            state = (ushort)ResourceState.Stopped;
            M1_1.m1_1.modeRUN = 0;
            M1_1.m1_1.modeSTOP = 1;

            PcosDomain.Abort((ushort)ev);
        }


        /////////////////////////////////////////////////////////////////
        // Terminate all tasks
        /////////////////////////////////////////////////////////////////
        [Export, SkipLocalRoot]
        private static void TerminateTasks()
        {
            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
            {
                loopTask.TerminateRequest();
            }
        }

        /////////////////////////////////////////////////////////////////
        // Retrieve the number of active tasks
        /////////////////////////////////////////////////////////////////
        [Export, SkipLocalRoot]
        private static int GetActiveTasksAmount()
        {
            int amount = 0;

            if (state == (short)ResourceState.Running)
            {
                for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
                {
                    if (loopTask.Active)
                    {
                        amount++;
                    }
                }
            }

            return amount;
        }

        /////////////////////////////////////////////////////////////////
        // Stop the PLC
        /////////////////////////////////////////////////////////////////
        [Export]
        private static void Stop()
        {
            state = (ushort)ResourceState.Stopped;
            M1_1.m1_1.modeRUN = 0;
            M1_1.m1_1.modeSTOP = 1;
            LoadCount = 0;
            DefaultCycle = 0;

            ClockPulse.Stop();
        }

        /////////////////////////////////////////////////////////////////
        // Halt the PLC
        /////////////////////////////////////////////////////////////////
        [Export, SkipLocalRoot]
        private static void Halt()
        {
            M1_1.m1_1.modeRUN = 0;
            M1_1.m1_1.modeSTOP = 0;
            M1_1.m1_1.modeHALT = 1;
            LoadCount = 0;
            DefaultCycle = 0;

            // Halt all tasks
            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
            {
                loopTask.Halt();
            }
        }

        [Export, SkipLocalRoot]
        private static void WatchdogInit()
        {
            LoadCount = 0;
            DefaultCycle = 0;
            cpuLoadCounter = 0;
            currentCpuLoadTm    = (int)Tm2MaxLoadCalc;

            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
            {
                loopTask.watchdogRemain = (int)loopTask.Watchdog;
            }
        }

        /////////////////////////////////////////////////////////////////
        // Run the PLC
        /////////////////////////////////////////////////////////////////
        [Export]
        public static void Run()
        {
            if (ResourceState.Stopped == (ResourceState)state)
            {
                ClockPulse.Start();
            }

            LastTime = Environment.GetMicroTickCount();
            LoadCount = 0;
            DefaultCycle = 0;

            M1_1.m1_1.modeRUN = 1;
            M1_1.m1_1.modeSTOP = 0;
            M1_1.m1_1.modeHALT = 0;
            state = (ushort)ResourceState.Running;
        }

        /////////////////////////////////////////////////////////////////
        // Calculate the time in microseconds
        /////////////////////////////////////////////////////////////////
        public static uint GetTimeStamp()
        {
            return Environment.GetMicroTickCount();
        }


        /////////////////////////////////////////////////////////////////
        // Invoke a task based on an event
        /////////////////////////////////////////////////////////////////
        [Export, SkipLocalRoot]
        public static void RaiseTaskEvent(ushort eventId)
        {
            Task task = GetTaskEvent(eventId);
            if (task != null)
            {
                task.startRequested = true;
                task.tActivated = Environment.GetMicroTickCount();
                task.Invoke();
            }
        }


        [Export, SkipLocalRoot]
        public static void ProcessTaskEvent(ushort eventId)
        {
            Task task = GetTaskEvent(eventId);
            if (task != null)
            {
                task.startRequested = true;
                task.watchdogRemain = (int)task.Watchdog;
                task.periodRemain = (int)task.Period;
                task.tActivated = Environment.GetMicroTickCount();
                task.Process();
            }
        }

        [Export, SkipLocalRoot]
        public static void ProcessTaskEvent2(ushort eventId, int flags)
        {
            uint tStart = Environment.GetMicroTickCount();

            Task task = GetTaskEvent(eventId);
            if (task != null)
            {
                if ((flags & (int) EventTaskProcessFlags.StartCycle) == (int) EventTaskProcessFlags.StartCycle)
                    task.iterativeDuration = 0;

                task.startRequested = true;
                task.watchdogRemain = (int)task.Watchdog;
                task.periodRemain = (int)task.Period;

                if ((flags & (int) EventTaskProcessFlags.ProcessIn) == (int) EventTaskProcessFlags.ProcessIn && task.ProcIn != null)
                    task.ProcIn();

                if ((flags & (int) EventTaskProcessFlags.ProcessTask) == (int) EventTaskProcessFlags.ProcessTask)
                    task.Proc();

                if ((flags & (int) EventTaskProcessFlags.ProcessOut) == (int) EventTaskProcessFlags.ProcessOut && task.ProcOut != null)
                    task.ProcOut();

                task.iterativeDuration += (Environment.GetMicroTickCount() - tStart);

                if ((flags & (int) EventTaskProcessFlags.EndCycle) == (int) EventTaskProcessFlags.EndCycle)
                    task.SetDuration(task.iterativeDuration);
            }
        }


        /////////////////////////////////////////////////////////////////
        // Retrieve an event task from the list
        /////////////////////////////////////////////////////////////////
        [Export, SkipLocalRoot]
        public static Task GetTaskEvent(ushort eventId)
        {
            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
            {
                if (TaskType.TaskEvent == loopTask.Type && loopTask.EventId == eventId)
                {
                    return loopTask;
                }
            }

            return null;
        }

        /////////////////////////////////////////////////////////////////
        // Call system event
        /////////////////////////////////////////////////////////////////
        [Export, SkipLocalRoot]
        private static void CallSystemEventCB(ushort sysEvent)
        {
            // Has entry for this event been created? 
            if (sysEvent < SysEvtLst.Length)
            {
                Event _event = SysEvtLst[sysEvent];
                if (_event != null)
                {
                    _event.Invoke();
                }
            }
        }

        /// <summary>
        /// Call System event independent of Pragma Event System or System-Events class
        /// </summary>
        /// <param name="ev"></param>
        public static void InvokeSystemEvent(SystemEvents ev)
        {
            CallSystemEventCB((ushort) ev);
        }


        /////////////////////////////////////////////////////////////////
        // Retrieve or set the task interval counter
        /////////////////////////////////////////////////////////////////
        [Export, SkipLocalRoot]
        private unsafe static int GetTaskTimerRegister(int* values, int amount)
        {
            int idx = 0;
            for (Task loopTask = Task.Anchor; (loopTask != null) && (idx < amount); idx++, loopTask = loopTask.Next) 
                values[idx] = loopTask.periodRemain;
            return idx;
        }

        [Export, SkipLocalRoot]
        private unsafe static int SetTaskTimerRegister(int* values, int amount)
        {
            int idx = 0;
            for (Task loopTask = Task.Anchor; (loopTask != null) && (idx < amount); idx++, loopTask = loopTask.Next)
                loopTask.periodRemain = values[idx];
            return idx;
        }


        /////////////////////////////////////////////////////////////////
        // Retrieve static information about a Task
        /////////////////////////////////////////////////////////////////
        [Export]
        [SkipLocalRoot]
        private static bool GetStaticTaskProperties(Object thread, ref StaticTaskProperties taskProperties)
        {
            for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
            {
                if (loopTask.Thread == thread)
                {
                    taskProperties.Name = loopTask.Name;
                    taskProperties.Period = 0;
                    taskProperties.Watchdog = loopTask.Watchdog;
                    taskProperties.TaskId = loopTask.TaskId;
                    taskProperties.EventId = loopTask.EventId;
                    taskProperties.Prio = loopTask.Prio;

                    taskProperties.IsCyclic = false;
                    taskProperties.IsDefault = false;
                    taskProperties.IsEvent = false;
                    taskProperties.IsService = false;

                    switch(loopTask.Type)
                    {
                        case TaskType.Cyclic:
                            taskProperties.IsCyclic = true;
                            taskProperties.Period = loopTask.Period;
                            break;

                        case TaskType.DefaultTask:
                            taskProperties.IsDefault = true;
                            break;
                            
                        case TaskType.TaskEvent:
                            taskProperties.IsEvent = true;
                            break;

                        case TaskType.ServiceTask:
                            taskProperties.IsService = true;
                            break;
                    }
                    return true;
                }
            }

            return false;
        }
    }
}

namespace System.Iec61131Lib
{
    /// <summary>
    /// Attribute for tasks
    /// <para />
    /// C#-Plugin checks somewhere that the attribute is used and writes it to the CCID file,
    /// so that the runtime is able to determine the size of the tasks.
    /// </summary>
    /// <code> 
    /// [TASK()]
    /// public static class MyClass
    /// {
    /// } 
    /// </code>
    /// <remarks>
    /// <ul>
    /// <li>Ensure that the namespace to TASK e.g. System.Iec61131Lib is imported!</li>
    /// <li>Embed tasks into nested classes and do not use namespaces in it.</li>
    /// <li>Disadvantage: This disables to use instances of PLC-OOP(!) which bases on system objects (class System.Object)</li>
    /// <li>Advantage: An empty class which is tagged with TASK attribute derives from System.Iec61131Lib.TASK, which allows the use in front of a FBD instance</li>
    /// <code>NameSpace.Path.MyClass.Instance</code>
    /// </ul>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
    [Skip]
    public class TASKAttribute : Attribute
    {

        public TASKAttribute()
        {
        }
    }

    /// <summary>
    ///     Attribute for input variables
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter), Skip]
    public class VAR_INPUT : Attribute
    {
        private string m_sIecType;
        private bool m_bIsByReference;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sIecType">Specifies type of variable</param>
        public VAR_INPUT(string sIecType)
        {
            m_sIecType = sIecType;
            m_bIsByReference = false;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sIecType">Specifies type of variable</param>
        /// <param name="bIsByReference">Specifies whether variable derives from a struct and should be passed either by value or by reference</param>
        public VAR_INPUT(string sIecType, bool bIsByReference)
        {
            m_sIecType = sIecType;
            m_bIsByReference = bIsByReference;
        }

        public string IecType
        {
            get{return m_sIecType;}
        }

        /// <summary>
        /// Specifies whether variable derives from a struct and should be passed either by value or by reference
        /// </summary>
        public bool IsByReference
        {
            get
            {
                return m_bIsByReference;
            }
        }
    }

    /// <summary>
    ///     Attribute for input/output variables
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter), Skip]
    public class VAR_IN_OUT : Attribute
    {
        private string m_sIecType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sIecType">Specifies type of variable</param>
        public VAR_IN_OUT(string sIecType)
        {
            m_sIecType = sIecType;
        }

        public string IecType
        {
            get{return m_sIecType;}
        }

    }

    /// <summary>
    ///     Attribute for output variables
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter), Skip]
    public class VAR_OUTPUT : Attribute
    {
        private string m_sIecType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sIecType">Specifies type of variable</param>
        public VAR_OUTPUT(string sIecType)
        {
            m_sIecType = sIecType;
        }

        public string IecType
        {
            get
            {
                return m_sIecType;
            }
        }
    }

}


namespace Eclr.Pcos
{


    public class Task : DcgNonGeneric
    {
        /// <summary>
        /// Link to next Task in list
        /// </summary>
        public Task Next;
        /// <summary>
        /// Name of the task
        /// </summary>
        public string Name;
        /// <summary>
        /// Pointer to Task Management structure
        /// </summary>
        public unsafe TInfo* pTinfo;
        /// <summary>
        /// Pointer to process context
        /// </summary>
        public Thread Thread;

        /// <summary>
        /// Pointer to code of input processing function
        /// </summary>
        public ThreadStart ProcIn;
        /// <summary>
        /// Pointer to code of function
        /// </summary>
        public ThreadStart Proc;
        /// <summary>
        /// Pointer to code of output processing function
        /// </summary>
        public ThreadStart ProcOut;

        /// <summary>
        /// Task type
        /// </summary>
        public TaskType Type;
        /// <summary>
        /// Task period (micro seconds)
        /// </summary>
        public UInt32 Period;
        /// <summary>
        /// Task watchdog (micro seconds)
        /// </summary>
        public UInt32 Watchdog;
        /// <summary>
        /// AutoResetEvent
        /// </summary>
        public AutoResetEvent Are;

        /// <summary>
        /// Event ID 1 .. 8 (0 is watchdog event)
        /// </summary>
        public UInt16 EventId;
        /// <summary>
        /// Task priority (0 to 18)
        /// </summary>
        public UInt16 Prio;
        /// <summary>
        /// Remaining cycle time (micro seconds)
        /// </summary>
        public int watchdogRemain;
        /// <summary>
        /// Remaining cycle time (micro seconds)
        /// </summary>
        public Int32 periodRemain;
        /// <summary>
        /// Time at activation (micro seconds)
        /// </summary>
        internal UInt32 tActivated;

        /// <summary>
        /// Iterative cycle time for task events (micro seconds)
        /// </summary>
        internal UInt32 iterativeDuration;

        /// <summary>
        /// Task is in running or waiting state
        /// </summary>
        public Boolean Active;
        /// <summary>
        /// Task start has been requested
        /// </summary>
        public Boolean startRequested;
        /// <summary>
        /// A halt was requested
        /// </summary>
        public Boolean haltRequested;
        /// <summary>
        /// Watchdog has been signaled
        /// </summary>
        public Boolean abortRequested;
        /// <summary>
        /// Task type id assigned by scheduler
        /// </summary>
        public Int32 TaskId;

        /// <summary>
        /// Global anchor of task lists
        /// </summary>
        public static Task Anchor = null;

        public unsafe Task(string tName,
                    TaskType tType,
                    UInt16 tPrio,
                    TInfo* tInfo,
                    int maxStack)
        {
            Proc = emptyBody;
            Name = tName;
            Type = tType;
            Prio = tPrio;
            pTinfo = tInfo;

            Watchdog = Int32.MaxValue;
            watchdogRemain = (int)Watchdog;

            if (TaskType.TaskEvent == Type)
            {
                Period = Int32.MaxValue;
                periodRemain = (int)Period;
            }

            if (TaskType.ServiceTask == Type)
            {
                Period = 100000;
                periodRemain = (int)Period;
            }

            if (Environment.IsThreading())
            {
                // Limit priority to lowest system priority
                if (Prio > 18)
                    Prio = 18;

                Are = new AutoResetEvent(false);
                Thread = new Thread(taskBody, maxStack);
                Thread.Priority = (ThreadPriority)Prio;
                Thread.Name = tName;
            }

            if (pTinfo != null)
            {
                pTinfo->NameStr.maximumLength = 35;
                pTinfo->NameStr.Init(Name);
                pTinfo->Prio = (ushort)(18 - Prio);

                pTinfo->usCurDel = 0;
                pTinfo->usMinDel = UInt32.MaxValue;
                pTinfo->usMaxDel = 0;
                pTinfo->msCurDel = 0;
                pTinfo->msMinDel = ushort.MaxValue;
                pTinfo->msMaxDel = 0;

                pTinfo->usCurDur = 0;
                pTinfo->usMinDur = UInt32.MaxValue;
                pTinfo->usMaxDur = 0;
                pTinfo->msCurDur = 0;
                pTinfo->msMinDur = ushort.MaxValue;
                pTinfo->msMaxDur = 0;
            }

            // Insert into task list with preference to high prio
            insertTask(this);
        }
        public void AddProcIO(ThreadStart taskIn, ThreadStart taskOut)
        {
            this.ProcIn = taskIn;
            this.ProcOut = taskOut;
        }
        /// <summary>
        /// Invokes task
        /// </summary>
        public void Invoke()
        {
            Active = true;

            // Task initializations
            watchdogRemain = (int)Watchdog;
            periodRemain = (int)Period;
            tActivated = Environment.GetMicroTickCount();

            // Signal task
            if (Are != null)
                Are.Set();
            else
            {
                PcosDomain.ProcessBegin(this);
                Process();
            }
        }

        /// <summary>
        /// Process the task code after signalling.
        /// </summary>
        public unsafe void Process()
        {
            UInt32 tStart;

            tStart = Environment.GetMicroTickCount();

            haltRequested = false;

            if (TaskType.TaskEvent == Type)
            {
                if (!startRequested)
                {
                    Active = false;
                    return;
                }
                else
                    startRequested = false;
            }

            // Calculate cycle delay
            if (pTinfo != null)
            {
                UInt32 delay = tStart - tActivated;

                if (delay < pTinfo->usMinDel)
                    pTinfo->usMinDel = delay;


                if (delay > pTinfo->usMaxDel)
                    pTinfo->usMaxDel = delay;

                pTinfo->usCurDel = delay;

                if (0 == M2_1.m2_1.DisMsCalc)
                {
                    pTinfo->msMinDel = (ushort)(pTinfo->usMinDel / 1000);
                    pTinfo->msMaxDel = (ushort)(pTinfo->usMaxDel / 1000);
                    pTinfo->msCurDel = (ushort)(pTinfo->usCurDel / 1000);
                }
            }

            // Call delegate
            if (ProcIn != null)
                ProcIn();

            Proc();

            if (ProcOut != null)
                ProcOut();

            // Calculate cycle duration
            UInt32 duration = Environment.GetMicroTickCount() - tStart;

            SetDuration(duration);

            // Determines maximum amount of stack consumption for profiling
            if (pTinfo != null && 1 == M2_1.m2_1.EnableStackCalc)
            {
                if (Environment.IsThreading())
                    pTinfo->maxStack = (ushort)Helper.GetStackConsumption(Thread.ManagedThreadId);
                else
                    pTinfo->maxStack = (ushort)Helper.GetStackConsumption(0);
            }

            // Calculate default cycle
            if (TaskType.DefaultTask == Type)
            {
                uint defaultCycle = ((duration * (Resource.fullCycFakt - Resource.usedFakt)) / Math.Max(Resource.usedFakt, 1u));

                if (defaultCycle < Resource.MinFreeTick)
                    defaultCycle = Resource.MinFreeTick;

                periodRemain = (int)defaultCycle;

                Period = duration + defaultCycle;
                Resource.DefaultCycle = Period;

                if (haltRequested)
                {
                    periodRemain = 1;
                    Period = 1;
                }
            }

            Active = false;
        }

        /// <summary>
        /// Start the asynchronous thread
        /// </summary>
        public void Start()
        {
            if (Thread != null)
            {
                Thread.Start();
            }
        }

        /// <summary>
        /// The method requests that the thread terminate. 
        /// </summary>
        public void TerminateRequest()
        {
            if (Are != null)
            {
                abortRequested = true;
                Are.Set();
            }
        }

        /// <summary>
        /// Halt the task
        /// </summary>
        public void Halt()
        {
            // Fake watchdog
            watchdogRemain = (int)Watchdog;
            haltRequested = true;
        }

        /// <summary>
        /// Set watchdog time
        /// </summary>
        /// <param name="wdTime">new value (micro seconds)</param>
        public unsafe void SetWatchdog(UInt32 wdTime)
        {
            if (wdTime != 0)
                Watchdog = wdTime;

            watchdogRemain = (int)Watchdog;

            if (pTinfo != null)
            {
                pTinfo->msWd = (UInt16)(Watchdog / 1000);
                pTinfo->usWd = Watchdog;
            }
        }

        /// <summary>
        /// Set task period
        /// </summary>
        /// <param name="period">new value (micro seconds)</param>
        public unsafe void SetTaskPeriod(UInt32 period)
        {
            Period = period;

            if (pTinfo != null)
            {
                pTinfo->msPeriod = (UInt16)(Period / 1000);
                pTinfo->usPeriod = Period;
            }
        }

        /// <summary>
        /// Set Event id
        /// </summary>
        /// <param name="eventtaskid">new value (VC: sizes are defined in pcshhmig.h) </param>
        public void SetEventTaskIdentifier(UInt16 eventTaskId)
        {
            EventId = eventTaskId;
        }

        /// <summary>
        /// Dummy body for task delegate
        /// </summary>
        private static void emptyBody()
        {
        }

        /// <summary>
        /// Method body of asynchronous Task
        /// </summary>
        private void taskBody()
        {
            while (true)
            {
                Are.WaitOne();

                if (abortRequested)
                    return;
                {
                    Process();
                }
            }
        }

        /// <summary>
        /// Add a task to the global list
        /// </summary>
        /// <param name="task">The task to insert</param>
        private static void insertTask(Task task)
        {
            Task current = Task.Anchor;
            Task last = current;

            // Select correct task by priority
            while (current != null)
            {
                if (task.Prio > current.Prio)
                    break;

                last = current;
                current = current.Next;
            }

            // Insert task
            task.Next = current;
            if (Task.Anchor == current)
            {
                // Insert at head of list
                Task.Anchor = task;
            }
            else
            {
                last.Next = task;
            }
        }

        public static void printTaskList()
        {
            Task current = Task.Anchor;


            while (current != null)
            {
                current = current.Next;
            }
        }

        [SkipLocalRoot]
        public override unsafe void Change(object o)
        {
            Task src = (Task)o;

            periodRemain = src.periodRemain;
            watchdogRemain = src.watchdogRemain;
            startRequested = src.startRequested;
            iterativeDuration = src.iterativeDuration;

            if (this.pTinfo != null && src.pTinfo != null)
            {
                this.pTinfo->usMinDel = src.pTinfo->usMinDel;
                this.pTinfo->usMaxDel = src.pTinfo->usMaxDel;
                this.pTinfo->usMinDur = src.pTinfo->usMinDur;
                this.pTinfo->usMaxDur = src.pTinfo->usMaxDur;
            }
        }

        public unsafe void WatchdogElapsed()
        {
            IecString80 IecNameStr = new IecString80(this.Name);
            ErrorLog.SetError((UInt16)ErrorCodes.WatchdogErrorQualifier, (UInt16)ErrorCodes.WatchdogErrorIdentifier, PcosDomain.GetHandle(), (UInt16)(EntityType.COMP + EntityType.POU), IecNameStr.s.GetIecString(), (UInt16)(IecNameStr.s.currentLength + 1));
        }

        internal unsafe void SetDuration(UInt32 duration)
        {
            if (pTinfo != null)
            {
                if (duration < pTinfo->usMinDur)
                    pTinfo->usMinDur = duration;

                if (duration > pTinfo->usMaxDur)
                    pTinfo->usMaxDur = duration;

                pTinfo->usCurDur = duration;

                if (0 == M2_1.m2_1.DisMsCalc)
                {
                    pTinfo->msMinDur = (ushort)(pTinfo->usMinDur / 1000);
                    pTinfo->msMaxDur = (ushort)(pTinfo->usMaxDur / 1000);
                    pTinfo->msCurDur = (ushort)(pTinfo->usCurDur / 1000);
                }
            }
        }

        public static Task GetCurrentTask()
        {
            if (Environment.IsThreading())
            {
                Thread currentThread = Thread.CurrentThread;
                for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
                {
                    if (loopTask.Thread == currentThread)
                    {
                        return loopTask;
                    }
                }
            }
            else
            {
                for (Task loopTask = Task.Anchor; loopTask != null; loopTask = loopTask.Next)
                {
                    if (loopTask.Active)
                    {
                        return loopTask;
                    }
                }
            }

            return null;
        }    
    }
}

namespace Eclr.Pcos
{
    public enum ErrorCodes : ushort
    {
        WatchdogErrorQualifier = 32768,                
        WatchdogErrorIdentifier = 1,
        MaximumCpuLoadExceededQualifier = 32768,       
        MaximumCpuLoadExceededIdentifier = 2,
        FileErrorQualifier = 32768,                    
        FileErrorIdentifier = 3,
        TestInfoErrorQualifier = 32768,
        TestInfoError = 3,
        TestInfoSringError = 4,
        StrErrPlcStopQualifier = 32768,
        StrErrPlcStopIdentifier = 16,
        StrErrNoPlcStopQualifier = 32768,
        StrErrNoPlcStopIdentifier = 17,
        StrErrOutputTooShortQualifier = 32768,
        StrErrOutputTooShortIdentifier = 18,
        StrErrInputTooShortQualifier = 32768,
        StrErrInputTooShortIdentifier = 19,
        StrErrInvParQualifier = 32768,
        StrErrInvParIdentifier = 20,
        StrErrIdenticalQualifier = 32768,
        StrErrIdenticalIdentifier = 21,
        StrErrInvCmpQualifier = 32768,
        StrErrInvCmpIdentifier = 22,
        StrErrInvDTypeQualifier = 32768,
        StrErrInvDTypeIdentifier = 23,
        StrErrFormatStrQualifier = 32768,
        StrErrFormatStrIdentifier = 24,
        StrErrInvValQualifier = 32768,
        StrErrInvValIdentifier = 25,
        StrErrStrCnvQualifier = 32768,
        StrErrStrCnvIdentifier = 26,
        NoWarmStarQual = 32768,                        
        NoWarmStartID = 27,
        MaxErrors
    }

    /// <summary>
    /// Provides additional parameter to support recalculation of task statistics 
    /// </summary>
    [Flags] 
    public enum EventTaskProcessFlags
    {
        Nothing = 0,

        ProcessIn = 1 << 0,
        ProcessTask = 1 << 1,
        ProcessOut = 1 << 2,

        StartCycle = 1 << 8,
        EndCycle = 1 << 9,

    }

}

namespace Eclr.Pcos
{
    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IArrayBoundaryErrorEvent
    {
        void ArrayBoundaryError();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IColdStartEvent
    {
        void ColdStart();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface ICpuOverloadErrorEvent
    {
        void CpuOverloadError();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IDivisionByZeroErrorEvent
    {
        void DivisionByZeroError();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IHotStartEvent
    {
        void HotStart();
    }

    [Native]
    /// <summary>
    /// Interface for delegate or method handling an I/O event
    /// </summary>
    public struct IOGroup
    {
        /// <summary>
        /// I/O channel informations: vendor, channel, variable
        /// </summary>
        public ushort[] param;

        /// <summary>
        /// Address of (virtual) memory
        /// </summary>
        public UInt32 addr;

        /// <summary>
        /// Memory size
        /// </summary>
        public UInt32 size;
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IStackOverflowErrorEvent
    {
        void StackOverflowError();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IStopEvent
    {
        void Stop();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IStringErrorEvent
    {
        void StringError();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IWarmStartEvent
    {
        void WarmStart();
    }

    /// <summary>
    /// Shows an interface for an event method
    /// </summary>
    [PlcVisible(true)]
    public interface IWatchdogErrorEvent
    {
        void WatchdogError();
    }

    [Native]
    public struct IecStringHead
    {
        public Int16 Capacity;
        public Int16 Length;
    }
}

namespace Eclr.Pcos
{



    /// <summary>
    /// *************************************************
    /// *** Globale Variablen fix im Speicher verankern
    /// *** damit werden die Variablen an der angegebenen Adresse
    /// *** immer gefunden und von C++ aus erkannt
    /// ***
    /// ***                  ACHTUNG !!!                       ****
    /// *** Reihenfolge und Typen der Einträge müssen mit      ****
    /// *** den Eintragen in pcsvhmig.h übereinstimmen         ****
    /// *************************************************
    /// </summary>
    [AT_M1(0, 16)]
    public static class M1_1
    {
        public static SysMem1 m1_1;

        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref m1_1);
        }
    }

    [AT_M1(100, 20)]
    public static class M1_5
    {
        public static SysMem5 m1_5;
        private static ProjectCompareInfo projectCompareInfo = new ProjectCompareInfo();

        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref m1_5);
        }
    }

    [AT_M2(0, 4)]
    public static class M2_1
    {
        public static Sys2Mem2 m2_1;

        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref m2_1);
        }
    }
}

namespace Eclr.Pcos
{
    public enum PragmaTargets
    {
        Variables = 1 << 0,
        VariableGroups = 1 << 1,
        Pous = 1 << 2,

        All = 7
    }

    public enum ProgramStartMode : ushort
    {
        ColdStart = 0,
        WarmStart = 1,
        HotStart = 2
    }

    [StructLayout(LayoutKind.Explicit, Size = 6)]
    public struct RedundancyDiag
    {
        /// <summary>
        /// a 4 bit field with the role of the system.
        /// 0 - no redundancy, primary system, 
        /// 1 - Standby System, 
        /// 2 - Hotstandby System (primary), 
        /// 3 - Hotstandby System (standby)
        /// </summary>
        [FieldOffset(0)]
        public short uRole;

        /// <summary>
        /// a 4 bit field with the synconisation state of the system. 
        /// 0 - no synconisation, 
        /// 1 - synconisation ok, 
        /// 2 - take over needed
        /// 3 - take over performed
        /// </summary>
        [FieldOffset(2)]
        public short uSyncLink;

        /// <summary>
        /// number of system switches over
        /// </summary>
        [FieldOffset(4)]
        public short uSwitchCount;
    };
}

namespace Eclr.Pcos
{
    public enum ResourceState : ushort
    {
        Unloaded,
        Stopped,
        Loaded,
        Running,
    }

    [Native]
    public struct StaticTaskProperties
    {
        public String Name;
        public UInt32 Period;
        public UInt32 Watchdog;
        public Int32 TaskId;
        public UInt16 EventId;
        public UInt16 Prio;
        public Boolean IsCyclic;
        public Boolean IsDefault;
        public Boolean IsEvent;
        public Boolean IsService;
    }


    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public struct Sys2Mem2
    {
        [FieldOffset(0)]
        public byte DisMsCalc;
        [FieldOffset(1)]
        public byte EnableStackCalc;
        [FieldOffset(2)]
        public byte DisableClockPulse;
    };

    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct SysMem1
    {
        [FieldOffset(0)]
        public uint plcTick;
        [FieldOffset(4)]
        public short usedTasks;
        [FieldOffset(6)]
        public byte modeSTOP;
        [FieldOffset(7)]
        public byte modeRUN;
        [FieldOffset(8)]
        public byte modeHALT;
    };

    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public struct SysMem2
    {
        [FieldOffset(0)]
        public ushort usTickPerSec;
        [FieldOffset(2)]
        public ushort SchedCorrection; // used to save number of reads on K-bus

        [FieldOffset(4)]
        public UInt32 MaxErr;
        [FieldOffset(8)]
        public UInt32 NumErr;
        [FieldOffset(12)]
        public short maxTask;
        [FieldOffset(14)]
        public short MaxSysTasks;
        [FieldOffset(16)]
        public byte On;
        [FieldOffset(17)]
        public byte Ld;
        [FieldOffset(18)]
        public byte Force;
        [FieldOffset(19)]
        public byte Bp;
        [FieldOffset(20)]
        public byte Pf;
        [FieldOffset(22)]
        public UInt16 MinFrTm;
        [FieldOffset(24)]
        public UInt32 MinLdTm;
        [FieldOffset(28)]
        public UInt32 MaxLdTm;
        [FieldOffset(32)]
        public UInt32 LdCalcTm;
        [FieldOffset(36)]
        public UInt32 ScheduleInterval;
        [FieldOffset(40)]
        public byte WatchdogDisabled;
        [FieldOffset(41)]
        public byte IsBootProjectExisting;
        [FieldOffset(42)]
        public byte IsBootProjectExecuted;
        [FieldOffset(43)]
        public byte IsProjectRamAndBootConsistent;
        [FieldOffset(44)]
        public byte IsProjectSourceAvailable;

    };

    [StructLayout(LayoutKind.Explicit, Size = 20)]
    public struct SysMem5
    {
        [FieldOffset(0)]
        public byte ClockPulse1s;
        [FieldOffset(1)]
        public byte ClockPulse2s;
        [FieldOffset(2)]
        public byte ClockPulse5s;
        [FieldOffset(3)]
        public byte ClockPulse10s;
        [FieldOffset(10)]
        public byte IsProjectCompareDataAvailable;
    };

    public enum SystemEvents : ushort
    {
        ColdStart = 0,
        WarmStart = 1,
        HotStart = 2,
        Stop = 3,
        WatchDogExceeded = 4,
        MaximumCpuLoadExceeded = 5,
        ExcDiv0 = 6,
        ExcStack = 7,
        ExcBound = 8,
        ExcString = 9,
        ExcSystem = 10,
        RetainMasterInit = 11,
        ClrOut = 12
    }


}
