namespace Eclr.Pcos {
    using System;
    using Eclr;
    using Eclr.Pcos;
    using System.Iec61131Lib;

    public static class ClockPulse {
        private const uint Timer1sPeriod = 500000;
        private const uint Timer2sPeriod = 1000000;
        private const uint Timer5sPeriod = 2500000;
        private const uint Timer10sPeriod = 5000000;
        private static bool isStarting = false;

        private static UInt32 counter1s;
        private static UInt32 counter2s;
        private static UInt32 counter5s;
        private static UInt32 counter10s;

        public static void Start() {

            M1_5.m1_5.ClockPulse1s = 1;
            M1_5.m1_5.ClockPulse2s = 1;
            M1_5.m1_5.ClockPulse5s = 1;
            M1_5.m1_5.ClockPulse10s = 1;
            isStarting = true;
        }

        public static void Stop() {
            isStarting = false;
            M1_5.m1_5.ClockPulse1s = 0;
            M1_5.m1_5.ClockPulse2s = 0;
            M1_5.m1_5.ClockPulse5s = 0;
            M1_5.m1_5.ClockPulse10s = 0;
        }

        /// <summary>
        /// Kept for PLC backwards compatibility; cheaper than creating 4 extra wall-clock based uTasks.
        /// </summary>
        public static void Maintain(uint elapsedTime) {
            if (M2_1.m2_1.DisableClockPulse == 0) {
                if (isStarting) {
                    counter1s = Timer1sPeriod;
                    counter2s = Timer2sPeriod;
                    counter5s = Timer5sPeriod;
                    counter10s = Timer10sPeriod;
                    isStarting = false;
                } else {
                    Maintain(ref M1_5.m1_5.ClockPulse1s, ref counter1s, Timer1sPeriod, elapsedTime);
                    Maintain(ref M1_5.m1_5.ClockPulse2s, ref counter2s, Timer2sPeriod, elapsedTime);
                    Maintain(ref M1_5.m1_5.ClockPulse5s, ref counter5s, Timer5sPeriod, elapsedTime);
                    Maintain(ref M1_5.m1_5.ClockPulse10s, ref counter10s, Timer10sPeriod, elapsedTime);
                }
            }
        }

        private static void Maintain(ref byte clockPulse, ref UInt32 counterValue, UInt32 period, UInt32 elapsedTime) {
            int i = (int)counterValue;
            i -= (int)elapsedTime;
            if (i <= 0) {
                clockPulse = Toggle(clockPulse);
                i += (int)period; // Not calculating from the start, because I can't take the overhead into calculation
            }
            counterValue = (UInt32)i;
        }

        private static byte Toggle(byte value) {
            return (value == 0) ? (byte)1 : (byte)0;
        }
    }
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Iec61131Lib;
    using System.Runtime.InteropServices;
    /// <summary>
    /// UTS EXTENDED MEMORY MAP
    /// </summary>
    [Native]
    [AT_M1( 0x0C80, 128 )]
    public static class M1_4 {
        [StructLayout( LayoutKind.Explicit, Size=128)]
        [Managed]
        private struct M1_4Layout {
            [FieldOffset(0x00)]
            public byte first;
        }
        [Managed]
        class M1_4Mem {
            public static M1_4Layout mem;
        }
        public static unsafe void* GetMemPtr() {
            return System.Runtime.CompilerServices.Unsafe.AsPointer(ref M1_4Mem.mem);
        }
    }// static class M1_4
}// namespace Eclr.Pcos
////////////
namespace System.Iec61131Lib {
    using System;

    //bit access of fixed word/[etc] values
    public struct BitField0 {
        public const byte bit = 0;
        public const byte mask = 0x01;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x01) != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x01;   //OREQ
                } else {
                    field &= ((byte)0xFE);        //ANDEQ
                }
            }
        }
    }

    public struct BitField1 {
        public const byte bit = 1;
        public const byte mask = 0x02;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x02) >> 1 != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x02;   //OREQ
                } else {
                    field &= ((byte)0xFD);        //ANDEQ
                }
            }
        }
    }
    public struct BitField2 {
        public const byte bit = 2;
        public const byte mask = 0x04;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x04) >> 2 != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x04;   //OREQ
                } else {
                    field &= ((byte)0xFB);        //ANDEQ
                }
            }
        }
    }
    public struct BitField3 {
        public const byte bit = 3;
        public const byte mask = 0x08;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x08) >> 3 != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x08;   //OREQ
                } else {
                    field &= ((byte)0xF7);        //ANDEQ
                }
            }
        }
    }

    public struct BitField4 {
        public const byte bit = 4;
        public const byte mask = 0x10;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x10) >> 4 != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x10;   //OREQ
                } else {
                    field &= ((byte)0xEF);        //ANDEQ
                }
            }
        }
    }
    public struct BitField5 {
        public const byte bit = 5;
        public const byte mask = 0x20;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x20) >> 5 != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x20;   //OREQ
                } else {
                    field &= ((byte)0xDF);        //ANDEQ
                }
            }
        }
    }
    public struct BitField6 {
        public const byte bit = 6;
        public const byte mask = 0x40;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x40) >> 6 != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x40;   //OREQ
                } else {
                    field &= ((byte)0xBF);        //ANDEQ
                }
            }
        }
    }

    public struct BitField7 {
        public const byte bit = 7;
        public const byte mask = 0x80;
        public byte field;
        public bool Bit {
            get {
                return ((field & 0x80) >> 7 != ((byte)0x00));
            }
            set {
                if (value == true) {
                    field |= (byte)0x80;   //OREQ
                } else {
                    field &= ((byte)0x7F);        //ANDEQ
                }
            }
        }
    }
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Runtime.InteropServices;

    [AttributeUsage( AttributeTargets.Assembly, AllowMultiple=true)]
    [PlcVisible( false )]
    public class GenericDataTypeAttribute : Attribute {
        public GenericDataTypeAttribute( string dataTypeName, params string[] includeDataTypes ) {
            Name = dataTypeName;
            DataTypes = includeDataTypes;
            if( DataTypes == null ) {
                DataTypes = new string[ 0 ];
            }
        }

        public GenericDataTypeAttribute( string dataTypeName, bool isSafety, params string[] includeDataTypes ) : this( dataTypeName, includeDataTypes ) {
            IsSafety = isSafety;
        }

        public string Name {
            get;
            private set;
        }

        public bool IsSafety {
            get;
            private set;
        }

        public string[] DataTypes {
            get;
            private set;
        }
    }
}
////////////
namespace Eclr.Pcos {

    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Specifies built-in data-types that are defined by the PLC runtime.
    /// These data-types are registered in a static data-type library by the
    /// runtime type registration mechanism.
    /// </summary>
    [AttributeUsage( AttributeTargets.Assembly, AllowMultiple=true)]
    [PlcVisible( false )]
    public class ElementaryDataTypeAttribute : Attribute {

        /// <summary>
        /// Constructor allowing the IEC 61131-3 elementary data-type name to be
        /// specified via, for example, "INT","WORD".
        /// <para></para>
        /// The name must match exactly to the name expected by the runtime.
        /// </summary>
        /// <param name="dataTypeName">
        /// Text representation of data-type name.
        /// </param>
        public ElementaryDataTypeAttribute(string dataTypeName) {
            this.Name = dataTypeName;
        }


        public ElementaryDataTypeAttribute( string dataTypeName, bool isSafety ) : this( dataTypeName ) {
            IsSafety = isSafety;
        }

        /// <summary>
        /// Name of the type decorated by this attribute.
        /// </summary>
        public string Name {
            get;
            private set;
        }

        /// <summary>
        /// True if this type is a safety type.
        /// </summary>
        public bool IsSafety {
            get;
            private set;
        }

    }
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    [AttributeUsage( AttributeTargets.Class)]
    public class NetVarDriver : Attribute {
        private String name;

        public NetVarDriver( String name ) {
            this.name = name;
        }
    }
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    ///<summary>
    /// Limit attribute to tag the class only
    ///</summary>
    [AttributeUsage( AttributeTargets.Class)]
    public class NetVarGroup : Attribute {
        ///<summary>
        /// Variable name of the instance
        ///</summary>
        private String name;

        public NetVarGroup( String name ) {
            this.name = name;
        }
    }
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Iec61131Lib;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Threading;

    public class ProjectCompareInfo : DcgNonGeneric {
        public ProjectCompareInfo() {
            UpdateProjectCompareData();
        }

        private void UpdateProjectCompareData() {
            M1_5.m1_5.IsProjectCompareDataAvailable = (byte)0;
            if( Helper.ImageFileExist( "cocrc.zip" ) ) {
                M1_5.m1_5.IsProjectCompareDataAvailable = (byte)1;
            }
        }

        #region Dcg stuff
        public override void Epilog( object o ) {
            UpdateProjectCompareData();
        }
        #endregion
    }
}
////////////
namespace Eclr.Pcos {
	using System;
	using System.Iec61131Lib;
	using Eclr.Pcos;
	
	[Native]
	[AT_M1(0x9C40, 6)]
	public static class RedundancySysMem {
		[Managed]
		public class redundancyDiag {
			public static RedundancyDiag memory;
		}
		public static unsafe void* GetMemPtr() {
			return System.Runtime.CompilerServices.Unsafe.AsPointer(ref redundancyDiag.memory);
		}
	}
}
////////////
namespace Eclr.Pcos {
    using System;
    /// <summary>
    /// Events are used by the scheduler to signal that a process has woken up.
    /// Event therefore only keeps track of the address of the (PCOS) process,
    /// and a C# extension is needed to keep track of event memory 
    /// (S# uses its dynamic memory for 
    /// </summary>
    public class Event : DcgNonGeneric {
        public String Name;
        public System.Threading.ThreadStart EventProcess;

        public Event() { }

        public void Invoke() {
            if( EventProcess != null ) {
                EventProcess();
            }
        }
    }
}
////////////
namespace Eclr.Pcos {
    using System;
    /// <summary>
    /// The PlcVisible attribute is specified with a single boolean (true/false).
    /// <para>
    /// The purpose of the attribute is to allow other tools (i.e. the assistant), 
    /// to ignore given class- methods and/or fields.
    /// </para>
    /// <para>
    /// This is an easy way to filter out data that is not written in IEC 61131-3.
    /// In that case, it is recommended that the attribute is used to isolate declarations
    /// from the rest of the declarations and methods of that class.
    /// </para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly
						| AttributeTargets.Class
						| AttributeTargets.Struct
						| AttributeTargets.Enum
						| AttributeTargets.Method
						| AttributeTargets.Property
						| AttributeTargets.Field
						| AttributeTargets.Event
						| AttributeTargets.Interface
						| AttributeTargets.Delegate)]
    public class PlcVisibleAttribute : Attribute {
        public PlcVisibleAttribute(bool isVisible) {
            this.IsVisible = isVisible;
        }

        public bool IsVisible {
            get;
            private set;
        }
    }
}
////////////
namespace Eclr.Pcos {
	using System;
	using System.Iec61131Lib;
	using Eclr.Pcos;
	
	/// <summary>
	/// UTS 7183
	/// </summary>
	[Native]
	[AT_M1(0x7D0, 64)]
	public static class M1_2 {
		[Managed]
		public class systemMem2 {
			public static SysMem2 memory;
		}
		public static unsafe void* GetMemPtr() {
			return System.Runtime.CompilerServices.Unsafe.AsPointer(ref systemMem2.memory);
		}
	}
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Iec61131Lib;
    using System.Runtime.InteropServices;


    /// <summary>
    /// UTS MEMORY MAP ADDITIONAL PART
    /// </summary>
    [Native]
    [AT_M1(0x0BB8, 128)]		// 300*10 = 0x0BB8, // 3000*10 = 0x7530
    public static class M1_3 {
        [StructLayout( LayoutKind.Explicit, Size=128)]
        [Managed]
        private struct M1_3Layout {
            [FieldOffset(0x00)]
            public byte first;
        }
        [Managed]
        class M1_3Mem {
            public static M1_3Layout mem;
        }
        public static unsafe void* GetMemPtr() {
            return System.Runtime.CompilerServices.Unsafe.AsPointer(ref M1_3Mem.mem);
        }
    }// static class M1_3
}// namespace Eclr.Pcos
////////////
namespace Eclr.Pcos {
    using System;
    using Eclr;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Iec61131Lib;


    /// <summary>
    /// This class behaves as the bridge between the Safety C# world and S# world
    /// </summary>
    [Native]
    public static partial class PcosDomain {

        public static unsafe void ProcessBegin(object plcTask) {
        }

        /// <summary>
        /// Entry point, the function that has been called from the program loader.
        /// This method will park the current thread by inifinite loop (sleep, sleep, sleep).
        /// </summary>
        public static void Start() {
            Resource.Run();
            while( true ) {
                Resource.Schedule();
                Thread.Sleep( 1 ); // OSTimeTick - aka OS kernel tick
            }
        }

        [Managed]
        public unsafe static void Abort( UInt16 ev ) {
            Abort2( ev, ( void* ) null );
        }

        // These I think are S# standard reflection function 

        public static void PreCycle() {
        }
        public static void PostCycle() {
        }
        public static UInt16 GetHandle() {
            return 0;
        }

        /// <summary>
        /// May be implemented by the RunTime team (RT) in a future version.
        /// </summary>
        public static unsafe Int16 PddWrite( byte* pSym, void* pVal, int len, UInt16 type ) {
            return 1;
        }

        /// <summary>
        /// May be implemented by the RunTime team (RT) in a future version.
        /// Much later..
        /// </summary>
        public static unsafe Int16 PddRead( byte* pSym, void* pVal, int len, UInt16 type ) {
            return 1;
        }

        /// <summary>
        /// May be implemented by the RunTime team (RT) in a future version.
        /// </summary>
        public static unsafe Int16 PddGetSym( void* pVal, UIntPtr rtthndl, IecStringHead* pSym ) {
            return 1;
        }

    }// PcosDomain
}
////////////
namespace Eclr.Pcos {

    using System;
    using System.Iec61131Lib;

    [AttributeUsage( AttributeTargets.Class, Inherited=true)]
    public sealed class PragmaUsageAttribute : Attribute {
        private PragmaTargets validOn;
        public PragmaUsageAttribute( PragmaTargets validOn ) {
            this.validOn = validOn;
        }
        public PragmaTargets ValidOn {
            get{ return validOn; }
        }
        public bool Hidden {
            get;
            set;
        } = false;
    }
}
////////////
namespace Eclr.Pcos {

    using System;
    using System.Iec61131Lib;

    /// <summary>
    /// Enforces readonly at compile time
    /// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden=true)]
	public class INVAttribute : Attribute {
	}

	/// <summary>
	/// Enforces readonly at compile time
	/// </summary>
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    [PlcVisible(true)]
	public class INVISIBLEAttribute : Attribute {
	}

    /// <summary>
    /// Enforces readonly at compile time
    /// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    public class REFAttribute : Attribute {
    }

    /// <summary>
	/// Read-only in UTS. Only Setting the value from within is allowed.
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables)]
    public class HMIAttribute : Attribute {
	}

	/// <summary>
	/// Enforces readonly at compile time
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    public class ReadOnlyAttribute : Attribute {
	}

	/// <summary>
	/// True Label attribute
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables)]
    public class TrueLabelAttribute : Attribute {
		private string label;
		public string Label { get {return label; } }
		public TrueLabelAttribute(string label) { this.label = label; }
	}// public class TrueLabelAttribute : Attribute

	/// <summary>
	/// False Label attribute
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables)]
    public class FalseLabelAttribute : Attribute {
		private string label;
		public string Label { get {return label;} }
		public FalseLabelAttribute(string label) { this.label = label; }
	}// public class FalseLabelAttribute : Attribute

	/// <summary>
	/// Engineering units label in var declaration if its type is real
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    public class UnitsAttribute : Attribute {
		private string unitsString;
		public string UnitsString { get {return unitsString;} }
		public UnitsAttribute(string unitsString) { this.unitsString = unitsString; }
	}// public class UnitsAttribute : Attribute

	/// <summary>
	/// EU Label attribute
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    public class EURangeAttribute : Attribute {
		private float minRange;
		private float maxRange;
		public float MinRange { get {return minRange;} }
		public float MaxRange { get {return maxRange;} }
		public EURangeAttribute(float minRange, float maxRange) { 
			this.minRange = minRange; 
			this.maxRange = maxRange;
		}
	}// public class EURangeAttribute : Attribute

	/// <summary>
	/// IN Label attribute
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    public class InstrumentRangeAttribute :Attribute {
		private float minRange;
		private float maxRange;
		public float MinRange { get {return minRange;} }
		public float MaxRange { get {return maxRange;} }
		public InstrumentRangeAttribute (float minRange, float maxRange) { 
			this.minRange = minRange; 
			this.maxRange = maxRange;
		}
	}// public class InstrumentRangeAttribute : Attribute

	/// <summary>
	/// Alarm Limit attribute
	/// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    public class AlarmLimitsAttribute : Attribute {
        public float Low { get; set; }
        public float High { get; set; }
        public float LowLow { get; set; }
        public float HighHigh { get; set; }
	}// public class AlarmLimitsAttribute : Attribute

    /// <summary>
    /// Autogenerated variable attribute
    /// </summary>
    [PlcVisible(true)]
    [PragmaUsage(PragmaTargets.Variables, Hidden = true)]
    public class AutogeneratedAttribute : Attribute {
    }
	}
////////////
namespace Eclr.Pcos {
    using System;
    using Eclr;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Iec61131Lib;

    /// <summary>
    /// Except for some special cases all RETAIN data should be allocated
    /// in the configuration code generation.
    /// The methods in this class provide low-level access to the functions
    /// for allocating RETAIN memory from the RETAIN segment.
    /// </summary>
    [Native]
    public static class Retain {

        /// <summary>
        /// Allocate a (new) value of datatype which can be retained.
        /// </summary>
        public static unsafe Object RGetObject( UIntPtr dataType ) {
            return new char[ 128 ];
        }

        public static unsafe Object RGetArray( UIntPtr dataType, IntPtr numOfElements ) {
            return new char[ 1024 ];
        }

        public static unsafe void* RGetValue( UIntPtr dataType ) {
           return null;
        }

        public static unsafe void* Alloc( Int32 size, Int32 align ) {
            return null;
        }
    }// static class Retain
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Threading;

    /// <summary>
    /// UTjS COMPATIBLE:
    /// Abstract service.
    /// Class that can be used to request S# service control blocks.
    /// </summary>
    public class ServiceFB {
        /// <summary>
        /// Extension construct
        /// </summary>
        public ServiceFB next;

        /// <summary>
        /// Constructor of an S# service.
        /// Initializes the service which is currently running as a thread which gets signaled.
        /// </summary>
        public ServiceFB() {
            ServiceThread.Initialize();
        }

        /// <summary>
        /// UTjS COMPATIBLE:
        /// This is the method that can be called by the S# representation of this class.
        /// __cb : Call Back
        /// </summary>
        public virtual void __cb() {
        }
    }
}
////////////
namespace Eclr.Pcos {
    using System;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Iec61131Lib;

    /// <summary>
    /// UTjS COMPATIBLE:
    /// Service routine for the latched service event routines.
    /// Let S# handle requests form this thread.
    /// </summary>
    public class ServiceThread {
        /// <summary>
        /// The top of the queue.
        /// All comparison to check the correct position in the queue
        /// are taken from this position and down.
        /// </summary>
        private static ServiceFB top;

        /// <summary>
        /// Task that handles the service requests
        /// </summary>
        private static Task task;

        /// <summary>
        /// Initializes the service thread handler.
        /// </summary>
        public static unsafe void Initialize() {
            // One shot only:
            if (task == null) {
                ThreadStart serviceRoutine = Exec;
                task = Resource.CreateTask(
                    "ServiceThread",
                    TaskType.Cyclic,
                    ( System.UInt16 ) 1,
                    serviceRoutine, null );
            } // if
        } // int Initialize

        /// <summary>
        /// Announce a service to be run
        /// </summary>
        /// <param name="service">The service object</param>
        public static void AnnounceService(ServiceFB service) {
            if (Resource.state != (ushort)ResourceState.Running) {
                // In "normal" PLC: call right away...
                if (service != null)
                    service.__cb();
            }else {
                // Locks the queue
                lock (task) {
                    if (top == null) {
                        //this service is the only one in the queue
                        top = service;
                    } else {
                        // This is more difficult..
                        bool exist = top == service;
                        ServiceFB s = top;

                        // Loop to the last one in the queue or if it is found in the queue
                        for (; s.next != null; s = s.next) {
                            if (s.next == service) {
                                exist = true;
                                break;
                            }
                        } // for

                        if (!exist && s != service) {
                            // Append new fb at the end of the queue
                            s.next = service;
                        } // if
                    } // if
                }// lock(task) {

                if (task != null) {
                    // resume service thread:
                    task.periodRemain = 0;
                }// if
            }// else
        }// public static void AnnounceService (ServiceFB service)

        /// <summary>
        /// The Exec-method that is called by the S# Service thread
        /// </summary>
        private static void Exec() {
            if (top != null) {
                ServiceFB s = top.next;
                int sCounter = 1;
                // Loop to the last one in the queue and find the number of blocks in the queue
                for (; s != null; s = s.next) {
                    sCounter++;
                } // for
                // Loop through all the blocks and call the method "cb"
                for (; (top != null) && (sCounter != 0); sCounter--) {
                    ServiceFB served;
                    top.__cb();
                    lock (task) 
                    {
                        served = top; top = top.next;
                        served.next = null;
                    }// lock(task) {
                }// for
            }// if
        }// private static void Exec()

    }// public class ServiceThread
}
