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
}
