// Stand-in for the firmware's GOOSE subscriber statistics behind IEC61850_GOOSE_SUB_INFO (the
// native Process of func_utc.CIEC61850SubscriberInfo). No GOOSE subscription exists on this
// machine: with Enable, every control block name is unknown (Error, Status 1), the counters 0;
// without Enable no error and Status 0.
namespace func_utc
{
	public partial class CIEC61850SubscriberInfo
	{
		public const ushort UnknownControlBlock = 1;

		public void Process()
		{
			GooseFailCount_ConfRevMis = 0;
			GooseFailCount_GCRefMis = 0;
			GooseFailCount_AppIdMis = 0;
			GooseFailCount_DataSetMis = 0;
			GooseFailCount_tal = 0;
			GooseFailCount_outOfStNum = 0;
			GooseFailCount_outOfSeq = 0;
			GooseFailCount_Testmode = 0;
			Error = Enable;
			Status = Enable ? UnknownControlBlock : (ushort)0;
		}
	}
}
