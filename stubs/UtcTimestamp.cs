// Stand-in for the firmware's UTC clock behind GET_UTC_TIMESTAMP (the native Process of
// func_utc.CGetUtcTimestamp): with Enable, Seconds since 1970-01-01 UTC and Fractions of the
// second in units of 2^-24 s, from this machine's clock; without Enable the outputs keep their
// values.
namespace func_utc
{
	using System;

	public partial class CGetUtcTimestamp
	{
		public void Process()
		{
			if (!Enable)
			{
				return;
			}
			long ticks = DateTime.UtcNow.Ticks - DateTime.UnixEpoch.Ticks;
			Seconds = (UInt32)(ticks / TimeSpan.TicksPerSecond);
			Fractions = (UInt32)(((ticks % TimeSpan.TicksPerSecond) << 24) / TimeSpan.TicksPerSecond);
			Error = false;
			Status = 0;
		}
	}
}
