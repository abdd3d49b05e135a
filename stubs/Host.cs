// Stand-in for the controller's firmware: the loader that starts the resource, and its online
// console, which reads one command a line from standard input:
//   start | stop                      Main.xStart
//   signal CH UVV                     the bridge signal of the SGI module's channel CH, in µV/V
//   tara | resettara | zero | resetmin | resetmax | minmax | float CH
//                                     a pulse of that input of udtExample.arrControl[CH]
//   adjust CH VALUE                   rAdjustVal, then a pulse of xAdjust
//   switch CH 0|1                     xSwitch (show the gross value)
//   show                              one line a channel
//   wait MS                           sleeps MS milliseconds
//   quit                              stops the resource and ends its tasks
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using Eclr.Pcos;
using ProConOS_eCLR;

public static class Host
{
    public static void Main()
    {
        Eclr.ErrorLog.ClearErrorLog();   // the firmware's error log starts empty: PLC_ERRORS 0 of PLC_MAX_ERRORS
        __STD_RES.__Init();
        Thread loader = new Thread(Resource.StartProcess);
        loader.IsBackground = true;
        loader.Start();

        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                {
                    Execute(words);
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("? " + line);
            }
        }
        PcosDomain.CallExport("Stop");
        PcosDomain.CallExport("TerminateTasks");
    }

    private static void Execute(string[] words)
    {
        Main main = __STD_TSK.Main;
        switch (words[0])
        {
            case "start":
            case "stop":
                main.xStart = words[0] == "start";
                return;
            case "signal":
                AxioBus.SgiModule.SetSignal(Channel(words), Number(words[2]));
                return;
            case "switch":
                Control(main, words).xSwitch = words[2] == "1";
                return;
            case "adjust":
                Control(main, words).rAdjustVal = Number(words[2]);
                Pulse(main, words, "adjust");
                return;
            case "tara":
            case "resettara":
            case "zero":
            case "resetmin":
            case "resetmax":
            case "minmax":
            case "float":
                Pulse(main, words, words[0]);
                return;
            case "show":
                for (int ch = 1; ch <= 2; ch++)
                {
                    Console.WriteLine(Show(main, ch));
                }
                return;
            case "wait":
                Thread.Sleep(int.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            default:
                throw new FormatException();
        }
    }

    private static int Channel(string[] words)
    {
        int ch = int.Parse(words[1], CultureInfo.InvariantCulture);
        if (ch < 1 || ch > 2)
        {
            throw new FormatException();
        }
        return ch;
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static ref EXA_AXL_SGI_UDT_CONTROL Control(Main main, string[] words)
    {
        return ref Unsafe.Add(ref main.udtExample.arrControl.Anchor, Channel(words) - 1);
    }

    /// <summary>Sets the input for five task cycles, then clears it.</summary>
    private static void Pulse(Main main, string[] words, string input)
    {
        for (int level = 1; level >= 0; level--)
        {
            ref EXA_AXL_SGI_UDT_CONTROL control = ref Control(main, words);
            bool on = level == 1;
            switch (input)
            {
                case "tara": control.xTara = on; break;
                case "resettara": control.xResetTara = on; break;
                case "zero": control.xSetZeroPoint = on; break;
                case "resetmin": control.xResetMinVal = on; break;
                case "resetmax": control.xResetMaxVal = on; break;
                case "minmax": control.xReadMinMax = on; break;
                case "float": control.xReadExtendedFloat = on; break;
                case "adjust": control.xAdjust = on; break;
            }
            Thread.Sleep(50);
        }
    }

    private static string Show(Main main, int ch)
    {
        EXA_AXL_SGI_UDT_VALUES values = Unsafe.Add(ref main.udtExample.arrValues.Anchor, ch - 1);
        EXA_AXL_SGI_UDT_CONTROL control = Unsafe.Add(ref main.udtExample.arrControl.Anchor, ch - 1);
        EXA_AXL_SGI_UDT_CONFIG config = Unsafe.Add(ref main.udtExample.arrConfig.Anchor, ch - 1);
        AXL_SGI_UDT_CHANNEL channel = Unsafe.Add(ref main.udtExample.udtSGI_Data.arrChannel.Anchor, ch - 1);
        return string.Format(CultureInfo.InvariantCulture,
            "channel {0}: active {1}, value {2:F1}, zero point {3}, standstill {4}, net {5}, min {6:F1}, max {7:F1}, " +
            "extended float {8:F1}, config done {9} valid {10} error {11} (diag 16#{12:X4} 16#{13:X4})",
            ch, channel.xActive, values.rValue, values.xZeroPoint, values.xStandstill, values.xNettoValue,
            control.rMinValue, control.rMaxValue, control.rExtendedFloat,
            config.xDone, config.xConfigValid, config.xError, config.udtDiag.wDiagCode, config.udtDiag.wAddDiagCode);
    }
}
