using System.Threading;
using Eclr.Pcos;
using ProConOS_eCLR;
using Xunit;

public class StartTests
{
    [Fact]
    public unsafe void StartCreatesAndRunsStdTsk()
    {
        Plc.Start();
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
}
