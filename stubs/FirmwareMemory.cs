// Stand-in for the firmware's memory areas that the resource maps but does not own: the system
// memory (%MB60000.., AT_M1) and the shared memory (%MB61000.., AT_M3), 512 bytes each.
namespace RenbeTo
{
    using System.Iec61131Lib;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Explicit, Size = 512)]
    public struct FirmwareBlock512
    {
        [FieldOffset(0)]
        public byte first;
    }

    [AT_M1(0xEA60, 0x200)]
    public static class SystemMemory
    {
        public static FirmwareBlock512 memory;

        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref memory);
        }
    }

    [AT_M3(0xEE48, 0x200)]
    public static class SharedMemory
    {
        public static FirmwareBlock512 memory;

        public static unsafe void* GetMemPtr()
        {
            return Unsafe.AsPointer(ref memory);
        }
    }
}
