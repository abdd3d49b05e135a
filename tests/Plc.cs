using System.Reflection;
using System.Runtime.CompilerServices;
using Eclr.Pcos;
using ProConOS_eCLR;
using Xunit;

// The scheduler's task list and the memory areas are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the resource afresh, as the firmware does, and runs whole task cycles.</summary>
internal static class Plc
{
    public static void Start()
    {
        Task.Anchor = null;
        M1_1.m1_1 = default;   // a fresh load: no task counted, no tick
        foreach (string name in new[] { "task", "top" })   // the service task went with the task list
        {
            typeof(ServiceThread).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        Resource.state = (ushort)ResourceState.Stopped;
        Eclr.ErrorLog.ClearErrorLog();
        AxioBus.SgiModule = new AxlSgiModule();
        __STD_RES.__Init();
        Resource.Run();
    }

    public static void Cycles(int count)
    {
        for (int i = 0; i < count; i++)
        {
            __STD_TSK.__EclrObj.Process();
        }
    }

    /// <summary>Starts the example with these signals and runs it until both channels are configured.</summary>
    public static void RunExample(float signal1, float signal2)
    {
        Start();
        AxioBus.SgiModule.SetSignal(1, signal1);
        AxioBus.SgiModule.SetSignal(2, signal2);
        __STD_TSK.Main.xStart = true;
        for (int i = 0; i < 1000 && !(Config(1).xDone && Config(2).xDone); i++)
        {
            Cycles(1);
        }
        Cycles(5);
    }

    public static ref EXA_AXL_SGI_UDT_CONFIG Config(int ch)
    {
        return ref Unsafe.Add(ref __STD_TSK.Main.udtExample.arrConfig.Anchor, ch - 1);
    }

    public static ref EXA_AXL_SGI_UDT_CONTROL Control(int ch)
    {
        return ref Unsafe.Add(ref __STD_TSK.Main.udtExample.arrControl.Anchor, ch - 1);
    }

    public static ref EXA_AXL_SGI_UDT_VALUES Values(int ch)
    {
        return ref Unsafe.Add(ref __STD_TSK.Main.udtExample.arrValues.Anchor, ch - 1);
    }

    /// <summary>Sets an input of a control FB for ten cycles, then clears it for ten.</summary>
    public static void Pulse(ref bool input)
    {
        input = true;
        Cycles(10);
        input = false;
        Cycles(10);
    }
}
