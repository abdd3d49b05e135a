/*
 * Tests that drive the example program through the Plc helper and check its results in the global
 * __STD_TSK.Main and on the Axioline module AxioBus.SgiModule. Each test first calls
 * Plc.RunExample with the signals of channels 1 and 2. It then changes inputs, steps the program
 * with Plc.Cycles or Plc.Pulse, and reads the outputs back. With these signals the expected values
 * follow signal / 20: 1000 gives 50 and 500 gives 25. The classes cover channel configuration,
 * control commands, timeout and retry handling of the asynchronous communication, and the
 * conversion of four bytes to a REAL.
 */
using System.Threading;
using ProConOS_eCLR;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void ExampleConfiguresBothChannelsAndShowsTheirValues()
    {
        Plc.RunExample(1000f, 500f);

        // Channel 1 is configured from a signal of 1000 and channel 2 from 500, so the values 50
        // and 25 below follow from the 1/20 ratio.
        Assert.True(__STD_TSK.Main.udtExample.udtMain.xActive);
        for (int ch = 1; ch <= 2; ch++)
        {
            Assert.True(Plc.Config(ch).xConfigValid);
            Assert.False(Plc.Config(ch).xError);
            Assert.True(Plc.Control(ch).xActive);
            Assert.False(Plc.Values(ch).xError);
        }
        Assert.Equal(50f, Plc.Values(1).rValue);
        Assert.Equal(25f, Plc.Values(2).rValue);
        // Anchor is the first element of arrChannel, so this checks the nominal load of channel 1.
        Assert.Equal(100, __STD_TSK.Main.udtExample.udtSGI_Data.arrChannel.Anchor.udtConfData.uiNominalLoad);
    }

    [Fact]
    public void StopDeactivatesModuleAndChannels()
    {
        Plc.RunExample(1000f, 500f);
        // Five cycles after xStart goes false, the module, the asynchronous service and the
        // channel are expected to be inactive, with the value back at 0.
        __STD_TSK.Main.xStart = false;
        Plc.Cycles(5);

        Assert.False(__STD_TSK.Main.udtExample.udtMain.xActive);
        Assert.False(__STD_TSK.Main.udtExample.udtAsynCom.xActive);
        Assert.False(Plc.Control(1).xActive);
        Assert.Equal(0f, Plc.Values(1).rValue);
    }
}

public class ConfigTests
{
    [Fact]
    public void InvalidParameterEndsInErrorWithoutBusTraffic()
    {
        ref EXA_AXL_SGI_UDT_CONFIG config = ref Reconfigure(1);
        // These values are expected to be refused: wAddDiagCode 4 matches the invalid entry 4 of
        // arrPara, while entry 1 stays valid.
        config.uiNominalLoad = 200;
        config.iMeanValue = 33;
        config.xExecute = true;
        Plc.Cycles(10);

        Assert.True(config.xError);
        Assert.False(config.xDone);
        Assert.Equal(0xC010, config.udtDiag.wDiagCode);
        Assert.Equal(4, config.udtDiag.wAddDiagCode);
        Assert.False(Para(ref config, 4).xValid);
        Assert.True(Para(ref config, 1).xValid);
        // This reads the module directly, bypassing the program. The nominal load there is still
        // 100, as bytes 0 and 100 with the most significant byte first, so nothing was written.
        AxioBus.SgiModule.Read(0x81, 1, out byte[] nominalLoad);
        Assert.Equal(new byte[] { 0, 100 }, nominalLoad);
    }

    [Fact]
    public void UpperAndLowerLimitsAreCheckedAgainstEachOther()
    {
        ref EXA_AXL_SGI_UDT_CONFIG config = ref Reconfigure(2);
        // Equal limits make entries 10 and 11 invalid after one cycle.
        config.diUpper = 2147483392;
        config.diLower = 2147483392;
        config.xExecute = true;
        Plc.Cycles(1);

        Assert.True(config.xError);
        Assert.False(Para(ref config, 10).xValid);
        Assert.False(Para(ref config, 11).xValid);
        config.diLower = -2147483392;
        // Setting xExecute false for one cycle makes the next true a new rising edge. The 300
        // cycles leave room for the configuration to finish.
        config.xExecute = false;
        Plc.Cycles(1);
        config.xExecute = true;
        Plc.Cycles(300);
        Assert.True(config.xConfigValid);
        AxioBus.SgiModule.Read(0x82, 10, out byte[] upper);
        // 2147483392 is 0x7FFFFF00, which arrives as these four bytes, most significant first, at
        // index 0x82 for channel 2.
        Assert.Equal(new byte[] { 0x7F, 0xFF, 0xFF, 0x00 }, upper);
    }

    [Fact]
    public void InvalidChannelIsAnError()
    {
        ref EXA_AXL_SGI_UDT_CONFIG config = ref Reconfigure(1);
        // Only channels 1 and 2 exist, so channel 3 gives 0xC001 after a single cycle.
        config.iChannel = 3;
        config.xExecute = true;
        Plc.Cycles(1);

        Assert.True(config.xError);
        Assert.Equal(0xC001, config.udtDiag.wDiagCode);
    }

    // Runs the example, then ends the configuration of channel ch so that it can be executed anew.
    private static ref EXA_AXL_SGI_UDT_CONFIG Reconfigure(int ch)
    {
        Plc.RunExample(1000f, 500f);
        ref EXA_AXL_SGI_UDT_CONFIG config = ref Plc.Config(ch);
        // One cycle with xExecute false ends the configuration that RunExample started. The next
        // true is then a rising edge, and the returned ref lets the test change the program's own
        // data.
        config.xExecute = false;
        Plc.Cycles(1);
        return ref config;
    }

    private static unsafe AXL_SGI_UDT_PARADIAG Para(ref EXA_AXL_SGI_UDT_CONFIG config, int index)
    {
        fixed (AXL_SGI_UDT_PARADIAG* para = &config.udtDiag.arrPara.Anchor)
        {
            // index counts from 1, like the parameter numbers in wAddDiagCode.
            return para[index - 1];
        }
    }
}

public class ControlTests
{
    [Fact]
    public void CommandsChangeTheValue()
    {
        Plc.RunExample(1000f, 500f);
        ref EXA_AXL_SGI_UDT_CONTROL control = ref Plc.Control(1);

        Plc.Pulse(ref control.xTara);
        Assert.True(control.xDone);
        // After tara the value is 0 to three decimals and is flagged as netto.
        Assert.Equal(0f, Plc.Values(1).rValue, 3);
        Assert.True(Plc.Values(1).xNettoValue);
        Assert.False(Plc.Values(1).xZeroPoint);

        control.xSwitch = true;
        // While xSwitch is set, the value is expected to show 50 again with xNettoValue off.
        Plc.Cycles(3);
        Assert.Equal(50f, Plc.Values(1).rValue);
        Assert.False(Plc.Values(1).xNettoValue);
        control.xSwitch = false;

        Plc.Pulse(ref control.xResetTara);
        Assert.Equal(50f, Plc.Values(1).rValue);

        Plc.Pulse(ref control.xSetZeroPoint);
        Assert.Equal(0f, Plc.Values(1).rValue, 3);
        Assert.True(Plc.Values(1).xZeroPoint);
        // The zero point on channel 1 leaves channel 2 at 25.
        Assert.Equal(25f, Plc.Values(2).rValue);
    }

    [Fact]
    public void MinMaxAndExtendedFloatAreReadBack()
    {
        Plc.RunExample(1000f, 500f);
        ref EXA_AXL_SGI_UDT_CONTROL control = ref Plc.Control(1);
        // Signal 1200 gives 60 and signal 800 gives 40, so the module has seen a minimum of 40 and
        // a maximum of 60.
        AxioBus.SgiModule.SetSignal(1, 1200f);
        Plc.Cycles(3);
        AxioBus.SgiModule.SetSignal(1, 800f);
        Plc.Cycles(3);

        Plc.Pulse(ref control.xReadMinMax);
        Assert.Equal(40f, control.rMinValue);
        Assert.Equal(60f, control.rMaxValue);

        Plc.Pulse(ref control.xResetMaxVal);
        Plc.Pulse(ref control.xReadMinMax);
        // After the reset, the maximum restarts from the current value of 40.
        Assert.Equal(40f, control.rMaxValue);

        Plc.Pulse(ref control.xReadExtendedFloat);
        Assert.Equal(40f, control.rExtendedFloat);
    }

    [Fact]
    public void AdjustScalesTheValue()
    {
        Plc.RunExample(1000f, 500f);
        ref EXA_AXL_SGI_UDT_CONTROL control = ref Plc.Control(1);
        control.rAdjustVal = 40f;
        // Adjusting to 40 at signal 1000 scales the value to 0.04 per signal unit, so signal 2000
        // gives 80 below.
        Plc.Pulse(ref control.xAdjust);

        Assert.True(control.xDone);
        Assert.Equal(40f, Plc.Values(1).rValue);
        AxioBus.SgiModule.SetSignal(1, 2000f);
        Plc.Cycles(3);
        Assert.Equal(80f, Plc.Values(1).rValue);
    }

    [Fact]
    public void ModuleErrorReachesDiagCodeAndError()
    {
        Plc.RunExample(1000f, 500f);
        // The PDI blocks now address slot 5, where the test expects no module. The PDI stub
        // reports a missing module as error code 1, the wAddDiagCode expected below.
        __STD_TSK.Main.udtExample.udtAsynCom_AXL.wSlot = 5;
        ref EXA_AXL_SGI_UDT_CONTROL control = ref Plc.Control(2);
        Plc.Pulse(ref control.xReadMinMax);

        Assert.Equal(0x00010092u, __STD_TSK.Main.udtExample.udtAsynCom_AXL.dwDiagCodeRead);
        Assert.True(control.xError);
        Assert.Equal(0xC004, control.udtDiag.wDiagCode);
        Assert.Equal(1, control.udtDiag.wAddDiagCode);
    }

    [Fact]
    public void AdjustOnZeroSignalIsRefusedByTheModule()
    {
        // Channel 1 gets signal 0 here, and adjusting it is expected to end in an error and in the
        // write diagnostic code below.
        Plc.RunExample(0f, 500f);
        ref EXA_AXL_SGI_UDT_CONTROL control = ref Plc.Control(1);
        control.rAdjustVal = 40f;
        Plc.Pulse(ref control.xAdjust);

        Assert.True(control.xError);
        Assert.Equal(0x000500B1u, __STD_TSK.Main.udtExample.udtAsynCom_AXL.dwDiagCodeWrite);
    }
}

public class AsynComTests
{
    [Fact]
    public void AnswerLaterThanTimeoutIsAnError()
    {
        Plc.RunExample(1000f, 500f);
        // Sleeping 5 ms between cycles lets a request outlast this timeout. Dropping the request
        // and running 10 more cycles lets the service clear xOccupied.
        __STD_TSK.Main.udtExample.udtAsynCom.tTimeout = 1;
        ref EXA_AXL_SGI_UDT_CONTROL control = ref Plc.Control(1);
        control.xReadExtendedFloat = true;
        for (int i = 0; i < 10; i++)
        {
            Plc.Cycles(1);
            Thread.Sleep(5);
        }
        control.xReadExtendedFloat = false;
        Plc.Cycles(10);

        Assert.Equal(0x00FF00A1u, __STD_TSK.Main.udtExample.udtAsynCom_AXL.dwDiagCodeRead);
        Assert.True(control.xError);
        Assert.False(__STD_TSK.Main.udtExample.udtAsynCom.xOccupied);
    }

    [Fact]
    public void TooManyErrorsInAMinuteEndTheService()
    {
        Plc.RunExample(1000f, 500f);
        // With one allowed retry per minute and no module at slot 5, the first failed read leaves
        // the service active. The second one stops it and sets the connect diagnostic code.
        __STD_TSK.Main.udtExample.udtAsynCom.iMaxRetriesPerMinute = 1;
        __STD_TSK.Main.udtExample.udtAsynCom_AXL.wSlot = 5;
        ref EXA_AXL_SGI_UDT_CONTROL control = ref Plc.Control(1);
        Plc.Pulse(ref control.xReadMinMax);
        Assert.True(__STD_TSK.Main.udtExample.udtAsynCom.xActive);
        Plc.Pulse(ref control.xReadMinMax);

        Assert.False(__STD_TSK.Main.udtExample.udtAsynCom.xActive);
        Assert.True(__STD_TSK.Main.udtExample.udtAsynCom.xError);
        Assert.Equal(0x00010091u, __STD_TSK.Main.udtExample.udtAsynCom_AXL.dwDiagCodeConnect);
    }
}

public class IEEE754Tests
{
    [Theory]
    [InlineData(50f)]
    [InlineData(-25.5f)]
    [InlineData(0.15625f)]
    public void BytesGiveTheirReal(float value)
    {
        uint bits = System.BitConverter.SingleToUInt32Bits(value);
        AXL_SGI_IEEE754_1 ieee = new AXL_SGI_IEEE754_1();
        // bByte1 takes the most significant byte of the bit pattern. For example, 50f is
        // 0x42480000, which gives 0x42, 0x48, 0 and 0; -25.5f is 0xC1CC0000 and 0.15625f is
        // 0x3E200000.
        ieee.bByte1 = (byte)(bits >> 24);
        ieee.bByte2 = (byte)(bits >> 16);
        ieee.bByte3 = (byte)(bits >> 8);
        ieee.bByte4 = (byte)bits;
        ieee.__Process();

        Assert.Equal(value, ieee.rResult);
    }
}
