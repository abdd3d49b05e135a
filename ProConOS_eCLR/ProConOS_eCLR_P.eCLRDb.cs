/*
 * Forwards each task lifecycle call to the static Main program, handing the shared static __css to
 * its processing step.
 */
namespace ProConOS_eCLR {
using System.Iec61131Lib;

   
[TASKAttribute()] 
public class __STD_TSK {
  public static Eclr.Pcos.Task __EclrObj;

  public static __CSS __css;

  [PROGRAMAttribute()] 
  public static ProConOS_eCLR.Main Main;

  public void __Init() {
    Main.__Init();
  }

  public void __RInit() {
    Main.__RInit();
  }

  public void rctor() {
    Main.rctor();
  }

  public void __Process() {
    // Of the four forwarding methods, only this one passes __css along.
    Main.__Process(__css);
  }
}
}
