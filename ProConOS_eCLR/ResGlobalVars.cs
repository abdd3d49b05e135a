/*
 * Maps the controller's system flags, counters, diagnostic registers, clock values, project names
 * and PROFINET device I/O onto static fields of ResGlobalVars, each tagged with an IEC 61131
 * location (input, output or memory), a type name and an address. Memory-located fields are
 * pointers that are null until ctor runs. ctor points each one at a fixed byte offset inside one
 * of the `__DataAreas` blocks, then runs the constructors of the four struct-valued I/O fields.
 * Code that reads through a pointer must therefore run after ctor. The other three methods are
 * empty.
 */
namespace ProConOS_eCLR
{
	using Eclr;
	using ProConOS_eCLR;
	using System.Iec61131Lib;

	/// <summary>
	/// Two kinds of field follow. Pointer fields are located in memory and read through a
	/// dereference once ctor has set them. Value fields located in input or output (`arrInputPD`,
	/// the `PND_S1_*` values) are plain statics that ctor never assigns.
	/// </summary>
	[System.Iec61131Lib.ResGlobalVars]
	public class ResGlobalVars
	{
		/// <summary>
		/// Struct-valued input. Its constructor runs at the end of ctor, alongside those of
		/// `arrOutputPD`, `PND_S1_OUTPUTS` and `PND_S1_INPUTS`.
		/// </summary>
		[AT(LocationPrefix.Input, "AXL_SGI_ARR_WORD_0_5", 0)]
		public static AXL_SGI_ARR_WORD_0_5 arrInputPD;

		/// <summary>
		/// Uses the same address, 0, and the same type as `arrInputPD`. The two still refer to
		/// different locations, because IEC 61131 keeps the input and output location spaces apart.
		/// </summary>
		[AT(LocationPrefix.Output, "AXL_SGI_ARR_WORD_0_5", 0)]
		public static AXL_SGI_ARR_WORD_0_5 arrOutputPD;

		/// <summary>
		/// BOOL locations take a byte address plus a second number, 0 for every BOOL here. Each is
		/// held as a `BitField0*` aimed at that byte, so 2016 becomes byte 16 of the area whose
		/// base carries address 2000.
		/// </summary>
		[AT(LocationPrefix.Memory, "BOOL", 2016, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PLCMODE_ON;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 2017, 0)]
		public static unsafe BitField0* PLCMODE_LOADING;

		/// <summary>
		/// `PLCMODE_STOP` (6), `PLCMODE_RUN` (7) and `PLCMODE_HALT` (8) sit just past the INT at 4.
		/// ctor places them at matching offsets 6 to 8 of the area whose base is address 0.
		/// </summary>
		[AT(LocationPrefix.Memory, "BOOL", 7, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PLCMODE_RUN;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 6, 0)]
		public static unsafe BitField0* PLCMODE_STOP;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 8, 0)]
		public static unsafe BitField0* PLCMODE_HALT;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 2019, 0)]
		public static unsafe BitField0* PLCDEBUG_BPSET;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 2018, 0)]
		public static unsafe BitField0* PLCDEBUG_FORCE;

		[AT(LocationPrefix.Memory, "BOOL", 2020, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PLCDEBUG_POWERFLOW;

		/// <summary>
		/// Address 2000 is the base of its data area, so ctor assigns the area pointer with no
		/// offset. Neighbours follow by subtraction: `PLC_MAX_ERRORS` at 2004 is base+4, and
		/// `PLC_ERRORS` at 2008 is base+8.
		/// </summary>
		[AT(LocationPrefix.Memory, "INT", 2000)]
		[Eclr.ReadOnly]
		public static unsafe short* PLC_TICKS_PER_SEC;

		/// <summary>
		/// A DINT at address 0 covers bytes 0 to 3. The next field in this area,
		/// `PLC_TASK_DEFINED`, therefore starts at 4.
		/// </summary>
		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "DINT", 0)]
		public static unsafe int* PLC_SYS_TICK_CNT;

		[AT(LocationPrefix.Memory, "INT", 2012)]
		[Eclr.ReadOnly]
		public static unsafe short* PLC_TASK_AVAILABLE;

		[AT(LocationPrefix.Memory, "INT", 2016)]
		[Eclr.ReadOnly]
		public static unsafe short* PLC_SYSTASK_AVAILABLE;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "DINT", 2004)]
		public static unsafe int* PLC_MAX_ERRORS;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "DINT", 2008)]
		public static unsafe int* PLC_ERRORS;

		[AT(LocationPrefix.Memory, "INT", 4)]
		[Eclr.ReadOnly]
		public static unsafe short* PLC_TASK_DEFINED;

		/// <summary>
		/// The `PLC_TASK_n` addresses step by 128, as in 5000, 5128, 5256 and onward to 5896.
		/// `PLC_TASK_1` at 5000 is the base of its own area.
		/// </summary>
		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "Task_Info_eCLR", 5000)]
		public static unsafe Task_Info_eCLR* PLC_TASK_1;

		[AT(LocationPrefix.Memory, "Task_Info_eCLR", 5128)]
		[Eclr.ReadOnly]
		public static unsafe Task_Info_eCLR* PLC_TASK_2;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "Task_Info_eCLR", 5256)]
		public static unsafe Task_Info_eCLR* PLC_TASK_3;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "Task_Info_eCLR", 5384)]
		public static unsafe Task_Info_eCLR* PLC_TASK_4;

		[AT(LocationPrefix.Memory, "Task_Info_eCLR", 5512)]
		[Eclr.ReadOnly]
		public static unsafe Task_Info_eCLR* PLC_TASK_5;

		[AT(LocationPrefix.Memory, "Task_Info_eCLR", 5640)]
		[Eclr.ReadOnly]
		public static unsafe Task_Info_eCLR* PLC_TASK_6;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "Task_Info_eCLR", 5768)]
		public static unsafe Task_Info_eCLR* PLC_TASK_7;

		[AT(LocationPrefix.Memory, "Task_Info_eCLR", 5896)]
		[Eclr.ReadOnly]
		public static unsafe Task_Info_eCLR* PLC_TASK_8;

		/// <summary>
		/// A DWORD at 60112, which is byte 112 of the area whose base is address 60000.
		/// </summary>
		[AT(LocationPrefix.Memory, "DWORD", 60112)]
		[Eclr.ReadOnly]
		public static unsafe uint* LICENSE;

		/// <summary>
		/// Byte pairs with the low half at the lower address: `AXIO_DIAG_STATUS_REG_LOW` at 60000,
		/// HI at 60001, then the PARAM pair at 60002/60003 and the PARAM_2 pair at 60004/60005.
		/// </summary>
		[AT(LocationPrefix.Memory, "BYTE", 60001)]
		[Eclr.ReadOnly]
		public static unsafe byte* AXIO_DIAG_STATUS_REG_HI;

		[AT(LocationPrefix.Memory, "BYTE", 60000)]
		[Eclr.ReadOnly]
		public static unsafe byte* AXIO_DIAG_STATUS_REG_LOW;

		[AT(LocationPrefix.Memory, "BYTE", 60003)]
		[Eclr.ReadOnly]
		public static unsafe byte* AXIO_DIAG_PARAM_REG_HI;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BYTE", 60002)]
		public static unsafe byte* AXIO_DIAG_PARAM_REG_LOW;

		[AT(LocationPrefix.Memory, "BYTE", 60005)]
		[Eclr.ReadOnly]
		public static unsafe byte* AXIO_DIAG_PARAM_2_REG_HI;

		[AT(LocationPrefix.Memory, "BYTE", 60004)]
		[Eclr.ReadOnly]
		public static unsafe byte* AXIO_DIAG_PARAM_2_REG_LOW;

		/// <summary>
		/// Single-bit flags at 60141 to 60155. In the 60000 area they become offsets 141 to 155.
		/// The addresses are not contiguous: 60142 to 60147, 60151 and 60152 are not mapped here.
		/// </summary>
		[AT(LocationPrefix.Memory, "BOOL", 60149, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* AXIO_DIAG_STATUS_REG_PF;

		[AT(LocationPrefix.Memory, "BOOL", 60148, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* AXIO_DIAG_STATUS_REG_PW;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60150, 0)]
		public static unsafe BitField0* AXIO_DIAG_STATUS_REG_BUS;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60153, 0)]
		public static unsafe BitField0* AXIO_DIAG_STATUS_REG_RUN;

		[AT(LocationPrefix.Memory, "BOOL", 60154, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* AXIO_DIAG_STATUS_REG_ACT;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60155, 0)]
		public static unsafe BitField0* AXIO_DIAG_STATUS_REG_RDY;

		[AT(LocationPrefix.Memory, "BOOL", 60141, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* AXIO_DIAG_STATUS_REG_SYSFAIL;

		/// <summary>
		/// One of only three memory pointers without `Eclr.ReadOnly`; the others are
		/// `PND_RESET_FACTORY_SETTINGS` and `DISABLE_CLOCK_PULSE`. The prefix combines Memory with
		/// Output, and ctor points it into the M3 area rather than an M1 area.
		/// </summary>
		[AT(LocationPrefix.Memory | LocationPrefix.Output, "BOOL", 61100, 0)]
		public static unsafe BitField0* PNIO_FORCE_FAILSAFE;

		/// <summary>
		/// A WORD spanning 60200 and 60201. The separate BOOL flags that follow start at 60202, so
		/// they occupy their own bytes rather than bits of this word.
		/// </summary>
		[AT(LocationPrefix.Memory, "WORD", 60200)]
		[Eclr.ReadOnly]
		public static unsafe ushort* PNIO_CONFIG_STATUS;

		[AT(LocationPrefix.Memory, "BOOL", 60202, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_CONFIG_STATUS_READY;

		[AT(LocationPrefix.Memory, "BOOL", 60203, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_CONFIG_STATUS_ACTIVE;

		[AT(LocationPrefix.Memory, "BOOL", 60204, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_CONFIG_STATUS_CFG_FAULT;

		[AT(LocationPrefix.Memory, "BOOL", 60208, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_SYSTEM_BF;

		[AT(LocationPrefix.Memory, "BOOL", 60210, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_SYSTEM_SF;

		[AT(LocationPrefix.Memory, "BOOL", 60214, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_DIAG_AVAILABLE;

		[AT(LocationPrefix.Memory, "BOOL", 60215, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_MAINTENANCE_REQUIRED;

		[AT(LocationPrefix.Memory, "BOOL", 60216, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PNIO_MAINTENANCE_DEMANDED;

		/// <summary>
		/// Input value fields, not pointers. ctor leaves them at their default values, `false` or
		/// 0.
		/// </summary>
		[AT(LocationPrefix.Input, "BOOL", 63972, 0)]
		public static bool PND_S1_PLC_RUN;

		[AT(LocationPrefix.Input, "BOOL", 63973, 0)]
		public static bool PND_S1_VALID_DATA_CYCLE;

		[AT(LocationPrefix.Input, "BOOL", 63974, 0)]
		public static bool PND_S1_OUTPUT_STATUS_GOOD;

		[AT(LocationPrefix.Input, "BOOL", 63975, 0)]
		public static bool PND_S1_INPUT_STATUS_GOOD;

		[AT(LocationPrefix.Input, "WORD", 63976)]
		public static ushort PND_S1_DATA_LENGTH;

		/// <summary>
		/// `PND_S1_OUTPUTS` and `PND_S1_INPUTS` share the number 63988. One carries the Output
		/// prefix and the other Input, so they address different spaces.
		/// </summary>
		[AT(LocationPrefix.Output, "PND_IO_256", 63988)]
		public static PND_IO_256 PND_S1_OUTPUTS;

		[AT(LocationPrefix.Input, "PND_IO_256", 63988)]
		public static PND_IO_256 PND_S1_INPUTS;

		[AT(LocationPrefix.Input, "INT", 63978)]
		public static short PND_IO_DRIVEN_BY_PLC;

		[AT(LocationPrefix.Memory, "BOOL", 60156, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_RT_ERR;

		[AT(LocationPrefix.Memory, "BOOL", 60157, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_FAT_ERR;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60158, 0)]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_WARN;

		[AT(LocationPrefix.Memory, "BOOL", 60159, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_PON;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60160, 0)]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_FC_RUN;

		[AT(LocationPrefix.Memory, "BOOL", 60161, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_FC_STOP;

		[AT(LocationPrefix.Memory, "BOOL", 60162, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_FC_HALT;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60163, 0)]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_FC_LDG;

		[AT(LocationPrefix.Memory, "BOOL", 60164, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_FC_DBG;

		[AT(LocationPrefix.Memory, "BOOL", 60165, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_DIAG_STATUS_REG_FC_RDO;

		/// <summary>
		/// Two WORDs at 60022 and 60024, which ctor maps to offsets 22 and 24 of the 60000 area.
		/// </summary>
		[AT(LocationPrefix.Memory, "WORD", 60022)]
		[Eclr.ReadOnly]
		public static unsafe ushort* COP_DIAG_PARAM_REG;

		[AT(LocationPrefix.Memory, "WORD", 60024)]
		[Eclr.ReadOnly]
		public static unsafe ushort* COP_DIAG_PARAM_2_REG;

		[AT(LocationPrefix.Memory, "BOOL", 60175, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* UPS_BATTERY_OK;

		[AT(LocationPrefix.Memory, "BOOL", 60182, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* COP_CPU_LOAD_WARNING;

		[AT(LocationPrefix.Memory, "BOOL", 60166, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* RTC_BATTERY_LOW;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60167, 0)]
		public static unsafe BitField0* RTC_DATA_INVALID;

		[AT(LocationPrefix.Memory, "BOOL", 60168, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* FLASHCARD_PRESENT;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60171, 0)]
		public static unsafe BitField0* POWER_SUPPLY_MAIN_OK;

		[AT(LocationPrefix.Memory, "BOOL", 60178, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* KEY_SWITCH_RESET;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60179, 0)]
		public static unsafe BitField0* KEY_SWITCH_STOP;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60181, 0)]
		public static unsafe BitField0* KEY_SWITCH_RUN_PROG;

		[AT(LocationPrefix.Memory, "BOOL", 60220, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* LAN_PORT1_1_LINK;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 60223, 0)]
		public static unsafe BitField0* LAN_PORT1_2_LINK;

		/// <summary>
		/// Each INT takes 2 bytes, placing hours, minutes and seconds at 60060, 60062 and 60064.
		/// Day, month and year resume at 60068, so 60066 to 60067 are not mapped.
		/// </summary>
		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "INT", 60060)]
		public static unsafe short* RTC_HOURS;

		[AT(LocationPrefix.Memory, "INT", 60062)]
		[Eclr.ReadOnly]
		public static unsafe short* RTC_MINUTES;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "INT", 60064)]
		public static unsafe short* RTC_SECONDS;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "INT", 60068)]
		public static unsafe short* RTC_DAY;

		[AT(LocationPrefix.Memory, "INT", 60070)]
		[Eclr.ReadOnly]
		public static unsafe short* RTC_MONTH;

		[AT(LocationPrefix.Memory, "INT", 60072)]
		[Eclr.ReadOnly]
		public static unsafe short* RTC_YEAR;

		/// <summary>
		/// Writable WORD with a Memory-and-Output prefix. It lives in the same M3 area as
		/// `PNIO_FORCE_FAILSAFE`, at offset 60, which puts that area's base at address 61000.
		/// </summary>
		[AT(LocationPrefix.Memory | LocationPrefix.Output, "WORD", 61060)]
		public static unsafe ushort* PND_RESET_FACTORY_SETTINGS;

		/// <summary>
		/// The four clock-pulse bits occupy consecutive bytes 100 to 103. Byte 100 is the base of
		/// their area.
		/// </summary>
		[AT(LocationPrefix.Memory, "BOOL", 100, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* CLOCK_PULSE_1S;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 101, 0)]
		public static unsafe BitField0* CLOCK_PULSE_2S;

		[AT(LocationPrefix.Memory, "BOOL", 102, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* CLOCK_PULSE_5S;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 103, 0)]
		public static unsafe BitField0* CLOCK_PULSE_10S;

		/// <summary>
		/// The only location here that combines Memory with Input. It has no `Eclr.ReadOnly` and is
		/// mapped into the M2 area at offset 2, matching address 2.
		/// </summary>
		[AT(LocationPrefix.Memory | LocationPrefix.Input, "BOOL", 2, 0)]
		public static unsafe BitField0* DISABLE_CLOCK_PULSE;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 110, 0)]
		public static unsafe BitField0* PLC_HAS_PRJ_CMP_DATA;

		[AT(LocationPrefix.Memory, "BOOL", 2041, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PLC_HAS_PRJ_BOOT;

		[AT(LocationPrefix.Memory, "BOOL", 2042, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* IS_EXECUTING_BOOT_PROJECT;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "BOOL", 2043, 0)]
		public static unsafe BitField0* IS_PRJ_RAM_AND_BOOT_CONSISTENT;

		[AT(LocationPrefix.Memory, "BOOL", 2044, 0)]
		[Eclr.ReadOnly]
		public static unsafe BitField0* PLC_HAS_PRJ_SRC;

		/// <summary>
		/// The three names sit 100 bytes apart, at 200, 300 and 400. ctor gives each one its own
		/// area, each assigned with no offset.
		/// </summary>
		[AT(LocationPrefix.Memory, "STRING", 200)]
		[Eclr.ReadOnly]
		public static unsafe IecString80* PLC_PRJ_NAME;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "STRING", 300)]
		public static unsafe IecString80* PLC_CFG_NAME;

		[Eclr.ReadOnly, AT(LocationPrefix.Memory, "STRING", 400)]
		public static unsafe IecString80* PLC_RES_NAME;

		/// <summary>
		/// A UDINT at 3072, which ctor places at offset 72 of its area.
		/// </summary>
		[AT(LocationPrefix.Memory, "UDINT", 3072)]
		[Eclr.ReadOnly]
		public static unsafe uint* DC_AMOUNT;

		/// <summary>
		/// Sets every memory-located pointer by taking a `__DataAreas` block, casting it to `byte*`
		/// so that the added offset counts bytes, and casting the result to the field's pointer
		/// type. Until this method runs, every pointer field is null. The four struct constructors
		/// at the end touch only value fields, so the order within the method does not matter.
		/// </summary>
		public static unsafe void ctor()
		{
			// The byte cast is required. Adding 16 to a `BitField0*` or `short*` directly would
			// scale the offset by the element size and land on a different address.
			ResGlobalVars.PLCMODE_ON = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 16);
			ResGlobalVars.PLCMODE_LOADING = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 17);
			ResGlobalVars.PLCMODE_RUN = (BitField0*)((byte*)__DataAreas.M1_00000000_00000010 + 7);
			ResGlobalVars.PLCMODE_STOP = (BitField0*)((byte*)__DataAreas.M1_00000000_00000010 + 6);
			ResGlobalVars.PLCMODE_HALT = (BitField0*)((byte*)__DataAreas.M1_00000000_00000010 + 8);
			ResGlobalVars.PLCDEBUG_BPSET = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 19);
			ResGlobalVars.PLCDEBUG_FORCE = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 18);
			ResGlobalVars.PLCDEBUG_POWERFLOW = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 20);
			// No offset is added because address 2000 is this area's base.
			ResGlobalVars.PLC_TICKS_PER_SEC = (short*)__DataAreas.M1_000007d0_00000040;
			// This field also sits at its area's base, address 0.
			ResGlobalVars.PLC_SYS_TICK_CNT = (int*)__DataAreas.M1_00000000_00000010;
			ResGlobalVars.PLC_TASK_AVAILABLE = (short*)((byte*)__DataAreas.M1_000007d0_00000040 + 12);
			ResGlobalVars.PLC_SYSTASK_AVAILABLE = (short*)((byte*)__DataAreas.M1_000007d0_00000040 + 16);
			ResGlobalVars.PLC_MAX_ERRORS = (int*)((byte*)__DataAreas.M1_000007d0_00000040 + 4);
			ResGlobalVars.PLC_ERRORS = (int*)((byte*)__DataAreas.M1_000007d0_00000040 + 8);
			ResGlobalVars.PLC_TASK_DEFINED = (short*)((byte*)__DataAreas.M1_00000000_00000010 + 4);
			// `PLC_TASK_1` uses the 5000-based area with no offset.
			ResGlobalVars.PLC_TASK_1 = (Task_Info_eCLR*)__DataAreas.M1_00001388_00000080;
			ResGlobalVars.PLC_TASK_2 = (Task_Info_eCLR*)__DataAreas.M1_00001408_00000080;
			ResGlobalVars.PLC_TASK_3 = (Task_Info_eCLR*)__DataAreas.M1_00001408_00000080;
			ResGlobalVars.PLC_TASK_4 = (Task_Info_eCLR*)__DataAreas.M1_00001408_00000080;
			ResGlobalVars.PLC_TASK_5 = (Task_Info_eCLR*)__DataAreas.M1_00001408_00000080;
			ResGlobalVars.PLC_TASK_6 = (Task_Info_eCLR*)__DataAreas.M1_00001408_00000080;
			ResGlobalVars.PLC_TASK_7 = (Task_Info_eCLR*)__DataAreas.M1_00001408_00000080;
			ResGlobalVars.PLC_TASK_8 = (Task_Info_eCLR*)__DataAreas.M1_00001408_00000080;
			// 112 = 60112 − 60000. The same subtraction gives every offset into this area, for
			// example `AXIO_DIAG_STATUS_REG_PF` at 60149 → +149.
			ResGlobalVars.LICENSE = (uint*)((byte*)__DataAreas.M1_0000ea60_00000200 + 112);
			ResGlobalVars.AXIO_DIAG_STATUS_REG_HI = (byte*)__DataAreas.M1_0000ea60_00000200 + 1;
			ResGlobalVars.AXIO_DIAG_STATUS_REG_LOW = (byte*)__DataAreas.M1_0000ea60_00000200;
			ResGlobalVars.AXIO_DIAG_PARAM_REG_HI = (byte*)__DataAreas.M1_0000ea60_00000200 + 3;
			ResGlobalVars.AXIO_DIAG_PARAM_REG_LOW = (byte*)__DataAreas.M1_0000ea60_00000200 + 2;
			ResGlobalVars.AXIO_DIAG_PARAM_2_REG_HI = (byte*)__DataAreas.M1_0000ea60_00000200 + 5;
			ResGlobalVars.AXIO_DIAG_PARAM_2_REG_LOW = (byte*)__DataAreas.M1_0000ea60_00000200 + 4;
			ResGlobalVars.AXIO_DIAG_STATUS_REG_PF = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 149);
			ResGlobalVars.AXIO_DIAG_STATUS_REG_PW = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 148);
			ResGlobalVars.AXIO_DIAG_STATUS_REG_BUS = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 150);
			ResGlobalVars.AXIO_DIAG_STATUS_REG_RUN = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 153);
			ResGlobalVars.AXIO_DIAG_STATUS_REG_ACT = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 154);
			ResGlobalVars.AXIO_DIAG_STATUS_REG_RDY = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 155);
			ResGlobalVars.AXIO_DIAG_STATUS_REG_SYSFAIL = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 141);
			// 100 = 61100 − 61000, with 61000 as the M3 area's base.
			ResGlobalVars.PNIO_FORCE_FAILSAFE = (BitField0*)((byte*)__DataAreas.M3_0000ee48_00000200 + 100);
			ResGlobalVars.PNIO_CONFIG_STATUS = (ushort*)((byte*)__DataAreas.M1_0000ea60_00000200 + 200);
			ResGlobalVars.PNIO_CONFIG_STATUS_READY = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 202);
			ResGlobalVars.PNIO_CONFIG_STATUS_ACTIVE = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 203);
			ResGlobalVars.PNIO_CONFIG_STATUS_CFG_FAULT = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 204);
			ResGlobalVars.PNIO_SYSTEM_BF = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 208);
			ResGlobalVars.PNIO_SYSTEM_SF = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 210);
			ResGlobalVars.PNIO_DIAG_AVAILABLE = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 214);
			ResGlobalVars.PNIO_MAINTENANCE_REQUIRED = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 215);
			ResGlobalVars.PNIO_MAINTENANCE_DEMANDED = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 216);
			ResGlobalVars.COP_DIAG_STATUS_REG_RT_ERR = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 156);
			ResGlobalVars.COP_DIAG_STATUS_REG_FAT_ERR = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 157);
			ResGlobalVars.COP_DIAG_STATUS_REG_WARN = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 158);
			ResGlobalVars.COP_DIAG_STATUS_REG_PON = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 159);
			ResGlobalVars.COP_DIAG_STATUS_REG_FC_RUN = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 160);
			ResGlobalVars.COP_DIAG_STATUS_REG_FC_STOP = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 161);
			ResGlobalVars.COP_DIAG_STATUS_REG_FC_HALT = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 162);
			ResGlobalVars.COP_DIAG_STATUS_REG_FC_LDG = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 163);
			ResGlobalVars.COP_DIAG_STATUS_REG_FC_DBG = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 164);
			ResGlobalVars.COP_DIAG_STATUS_REG_FC_RDO = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 165);
			// The two WORDs sit 2 bytes apart, at +22 and +24, matching 60022 and 60024.
			ResGlobalVars.COP_DIAG_PARAM_REG = (ushort*)((byte*)__DataAreas.M1_0000ea60_00000200 + 22);
			ResGlobalVars.COP_DIAG_PARAM_2_REG = (ushort*)((byte*)__DataAreas.M1_0000ea60_00000200 + 24);
			ResGlobalVars.UPS_BATTERY_OK = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 175);
			ResGlobalVars.COP_CPU_LOAD_WARNING = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 182);
			ResGlobalVars.RTC_BATTERY_LOW = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 166);
			ResGlobalVars.RTC_DATA_INVALID = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 167);
			ResGlobalVars.FLASHCARD_PRESENT = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 168);
			ResGlobalVars.POWER_SUPPLY_MAIN_OK = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 171);
			ResGlobalVars.KEY_SWITCH_RESET = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 178);
			ResGlobalVars.KEY_SWITCH_STOP = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 179);
			ResGlobalVars.KEY_SWITCH_RUN_PROG = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 181);
			ResGlobalVars.LAN_PORT1_1_LINK = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 220);
			ResGlobalVars.LAN_PORT1_2_LINK = (BitField0*)((byte*)__DataAreas.M1_0000ea60_00000200 + 223);
			// RTC values at +60, +62 and +64, then +68, +70 and +72, mirroring the 60060–60072
			// addresses.
			ResGlobalVars.RTC_HOURS = (short*)((byte*)__DataAreas.M1_0000ea60_00000200 + 60);
			ResGlobalVars.RTC_MINUTES = (short*)((byte*)__DataAreas.M1_0000ea60_00000200 + 62);
			ResGlobalVars.RTC_SECONDS = (short*)((byte*)__DataAreas.M1_0000ea60_00000200 + 64);
			ResGlobalVars.RTC_DAY = (short*)((byte*)__DataAreas.M1_0000ea60_00000200 + 68);
			ResGlobalVars.RTC_MONTH = (short*)((byte*)__DataAreas.M1_0000ea60_00000200 + 70);
			ResGlobalVars.RTC_YEAR = (short*)((byte*)__DataAreas.M1_0000ea60_00000200 + 72);
			// 60 = 61060 − 61000, in the same writable M3 area.
			ResGlobalVars.PND_RESET_FACTORY_SETTINGS = (ushort*)((byte*)__DataAreas.M3_0000ee48_00000200 + 60);
			// The area whose base is address 100: `CLOCK_PULSE_1S` takes the base, and the 2s, 5s
			// and 10s pulses take +1 to +3.
			ResGlobalVars.CLOCK_PULSE_1S = (BitField0*)__DataAreas.M1_00000064_00000014;
			ResGlobalVars.CLOCK_PULSE_2S = (BitField0*)((byte*)__DataAreas.M1_00000064_00000014 + 1);
			ResGlobalVars.CLOCK_PULSE_5S = (BitField0*)((byte*)__DataAreas.M1_00000064_00000014 + 2);
			ResGlobalVars.CLOCK_PULSE_10S = (BitField0*)((byte*)__DataAreas.M1_00000064_00000014 + 3);
			// The M2 area starts at address 0, so `DISABLE_CLOCK_PULSE` at address 2 is base+2.
			ResGlobalVars.DISABLE_CLOCK_PULSE = (BitField0*)((byte*)__DataAreas.M2_00000000_00000004 + 2);
			// 110 − 100 gives offset 10 in the clock-pulse area.
			ResGlobalVars.PLC_HAS_PRJ_CMP_DATA = (BitField0*)((byte*)__DataAreas.M1_00000064_00000014 + 10);
			// The boot and source flags at 2041 to 2044 become offsets 41 to 44 in the 2000-based
			// area.
			ResGlobalVars.PLC_HAS_PRJ_BOOT = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 41);
			ResGlobalVars.IS_EXECUTING_BOOT_PROJECT = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 42);
			ResGlobalVars.IS_PRJ_RAM_AND_BOOT_CONSISTENT = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 43);
			ResGlobalVars.PLC_HAS_PRJ_SRC = (BitField0*)((byte*)__DataAreas.M1_000007d0_00000040 + 44);
			// Each project, configuration and resource name has its own area, with the string
			// starting at that area's base.
			ResGlobalVars.PLC_PRJ_NAME = (IecString80*)__DataAreas.M1_000000c8_00000064;
			ResGlobalVars.PLC_CFG_NAME = (IecString80*)__DataAreas.M1_0000012c_00000064;
			ResGlobalVars.PLC_RES_NAME = (IecString80*)__DataAreas.M1_00000190_00000064;
			// 72 is the byte offset for `DC_AMOUNT` within its area.
			ResGlobalVars.DC_AMOUNT = (uint*)((byte*)__DataAreas.M1_00000bb8_00000080 + 72);
			// Runs the struct constructors for the four value-typed I/O fields. These are separate
			// from the pointer assignments above.
			ResGlobalVars.arrInputPD.ctor();
			ResGlobalVars.arrOutputPD.ctor();
			ResGlobalVars.PND_S1_OUTPUTS.ctor();
			ResGlobalVars.PND_S1_INPUTS.ctor();
		}

		/// <summary>
		/// Empty body, so calling it changes no field. Any setup lives in ctor.
		/// </summary>
		public static void __Init()
		{
		}

		/// <summary>
		/// Empty body, so calling it changes no field.
		/// </summary>
		public static void __RInit()
		{
		}

		/// <summary>
		/// Empty body, so calling it changes no field.
		/// </summary>
		public static void rctor()
		{
		}
	}
}
