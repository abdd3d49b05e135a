/*
 * Exposes IEC 61131 functions and function blocks that pass their inputs to native helper objects
 * and copy the results back out. Each function block creates one helper in its constructor and
 * keeps it for its whole life. Every __Process call writes the inputs into the helper, calls its
 * Process, and then copies the helper's fields to the outputs. GET_IEC61850_TIMEQUALITY does no
 * work and yields zero.
 */
using System;
using System.Iec61131Lib;
using Eclr;

namespace func_utc
{
	[Native]
	[FUNCTION("DWORD")]
	public static class GET_IEC61850_TIMEQUALITY
	{
		/// <summary>
		/// Returns 0 on every call, so the DWORD result has no bits set.
		/// </summary>
		public static Int64 __Process()
		{
			return 0;
		}
	}

	[FUNCTION_BLOCK]
	public class GET_UTC_TIMESTAMP
	{
		[VAR_INPUT("BOOL")]
		public bool ENABLE;

		[VAR_OUTPUT("DWORD")]
		public UInt32 SECONDS;
		[VAR_OUTPUT("DWORD")]
		public UInt32 FRACTIONS;
		[VAR_OUTPUT("BOOL")]
		public bool ERROR;
		[VAR_OUTPUT("UDINT")]
		public UInt16 STATUS;

		/// <summary>
		/// This block creates the helper in its constructor and never replaces it, so any state the
		/// helper holds carries over from one scan cycle to the next.
		/// </summary>
		CGetUtcTimestamp GetUtcTimestamp;

		/// <summary>
		/// Zeroing the helper's fields first means a block read before its first __Process reports
		/// zero seconds, zero fractions, no error and status 0.
		/// </summary>
		public GET_UTC_TIMESTAMP()
		{
			GetUtcTimestamp = new CGetUtcTimestamp();
			GetUtcTimestamp.Seconds = 0;
			GetUtcTimestamp.Fractions = 0;
			GetUtcTimestamp.Error = false;
			GetUtcTimestamp.Status = 0;
		}

		public void __Init(){ }
		public void __Process()
		{
			// Enable is copied before Process so that call sees this cycle's input, and the
			// outputs are read only after Process returns.
			GetUtcTimestamp.Enable = ENABLE;
			GetUtcTimestamp.Process();

			SECONDS = GetUtcTimestamp.Seconds;
			FRACTIONS = GetUtcTimestamp.Fractions;
			ERROR = GetUtcTimestamp.Error;
			STATUS = GetUtcTimestamp.Status;
		}
	}

	[Native]
	public partial class CGetUtcTimestamp
	{
		public UInt16 Status;
		public bool Enable;
		public bool Error;
		public UInt32 Seconds;
		public UInt32 Fractions;

		public CGetUtcTimestamp() { }
		~CGetUtcTimestamp() { }
	}


	[FUNCTION_BLOCK]
	public class IEC61850_GOOSE_SUB_INFO
	{
		[VAR_INPUT("BOOL")]
		public bool ENABLE;
		[VAR_INPUT("STRING")]
		public IecString80 GCB_NAME;

		[VAR_OUTPUT("BOOL")]
		public bool ERROR;
		[VAR_OUTPUT("UDINT")]
		public UInt16 STATUS;
		[VAR_OUTPUT("DWORD")]
		public UInt32 CONFIG_REV_MISMATCH_COUNT;
		[VAR_OUTPUT("DWORD")]
		public UInt32 GCREF_MISMATCH_COUNT;
		[VAR_OUTPUT("DWORD")]
		public UInt32 APP_ID_MISMATCH_COUNT;
		[VAR_OUTPUT("DWORD")]
		public UInt32 DATASET_MISMATCH_COUNT;
		[VAR_OUTPUT("DWORD")]
		public UInt32 TAL_EXPIRED_COUNT;
		[VAR_OUTPUT("DWORD")]
		public UInt32 STNUM_FAIL_COUNT;
		[VAR_OUTPUT("DWORD")]
		public UInt32 SEQ_FAIL_COUNT;
		[VAR_OUTPUT("DWORD")]
		public UInt32 TESTMODE_SET_COUNT;


		CIEC61850SubscriberInfo IEC61850SubscriberInfo;

		public IEC61850_GOOSE_SUB_INFO()
		{
			// The string member is constructed here, before __Process reads GCB_NAME.
			GCB_NAME.ctor();
			IEC61850SubscriberInfo = new CIEC61850SubscriberInfo();
			IEC61850SubscriberInfo.GooseFailCount_ConfRevMis	= 0;
			IEC61850SubscriberInfo.GooseFailCount_GCRefMis		= 0;
			IEC61850SubscriberInfo.GooseFailCount_AppIdMis		= 0;
			IEC61850SubscriberInfo.GooseFailCount_DataSetMis	= 0;
			IEC61850SubscriberInfo.GooseFailCount_tal				= 0;
			IEC61850SubscriberInfo.GooseFailCount_outOfStNum	= 0;
			IEC61850SubscriberInfo.GooseFailCount_outOfSeq		= 0;
			IEC61850SubscriberInfo.GooseFailCount_Testmode		= 0;
			IEC61850SubscriberInfo.Enable							= false;
		}

		public void __Init(){ }
		public unsafe void __Process()
		{
			IEC61850SubscriberInfo.Enable = ENABLE;
			// The name is fetched again from GCB_NAME on every cycle, so a changed name reaches
			// the next Process call.
			IEC61850SubscriberInfo.GCBName = GCB_NAME.s.GetIecString();
			IEC61850SubscriberInfo.Process();

			// Each counter is copied unchanged from the helper's matching field after Process has
			// run.
			CONFIG_REV_MISMATCH_COUNT	= IEC61850SubscriberInfo.GooseFailCount_ConfRevMis;
			GCREF_MISMATCH_COUNT			= IEC61850SubscriberInfo.GooseFailCount_GCRefMis;
			APP_ID_MISMATCH_COUNT		= IEC61850SubscriberInfo.GooseFailCount_AppIdMis;
			DATASET_MISMATCH_COUNT		= IEC61850SubscriberInfo.GooseFailCount_DataSetMis;
			TAL_EXPIRED_COUNT				= IEC61850SubscriberInfo.GooseFailCount_tal;
			STNUM_FAIL_COUNT				= IEC61850SubscriberInfo.GooseFailCount_outOfStNum;
			SEQ_FAIL_COUNT					= IEC61850SubscriberInfo.GooseFailCount_outOfSeq;
			TESTMODE_SET_COUNT			= IEC61850SubscriberInfo.GooseFailCount_Testmode;

			ERROR = IEC61850SubscriberInfo.Error;
			STATUS = IEC61850SubscriberInfo.Status;
		}
	}

	[Native]
	public partial class CIEC61850SubscriberInfo
	{
		/// <summary>
		/// Set from GCB_NAME before each Process call.
		/// </summary>
		public unsafe void* GCBName;
		public UInt32 GooseFailCount_ConfRevMis;
		public UInt32 GooseFailCount_GCRefMis;
		public UInt32 GooseFailCount_AppIdMis;
		public UInt32 GooseFailCount_DataSetMis;
		public UInt32 GooseFailCount_tal;
		public UInt32 GooseFailCount_outOfStNum;
		public UInt32 GooseFailCount_outOfSeq;
		public UInt32 GooseFailCount_Testmode;
		public UInt16 Status;
		public bool Enable;
		public bool Error;

		public CIEC61850SubscriberInfo() { }
		~CIEC61850SubscriberInfo() { }
	}
}
