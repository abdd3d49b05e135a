// Stand-in for the firmware's side of Eclr.Pcos.PcosDomain: stop, restart and abort of the
// resource. The firmware binds the resource's exported ([Export]) methods by name; so does this.
namespace Eclr.Pcos
{
    using System;
    using System.Reflection;

    public static partial class PcosDomain
    {
        /// <summary>
        /// Stops the resource (its exported Stop).
        /// </summary>
        public static void Stop()
        {
            CallExport("Stop");
        }

        /// <summary>
        /// Restarts the resource: raises the system event of the start mode (ProgramStartMode),
        /// then lets the resource run.
        /// </summary>
        public static void Restart(ushort mode)
        {
            Resource.InvokeSystemEvent((SystemEvents)mode);
            Resource.Run();
        }

        /// <summary>
        /// Stops the resource, then calls the system event ev.
        /// </summary>
        private unsafe static void Abort2(int ev, void* pFrame)
        {
            Stop();
            CallExport("CallSystemEventCB", (ushort)ev);
        }

        internal static object CallExport(string name, params object[] args)
        {
            MethodInfo export = typeof(Resource).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return export.Invoke(null, args);
        }
    }
}
