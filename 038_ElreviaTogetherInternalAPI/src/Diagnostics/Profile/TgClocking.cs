/*
 * Adds up the call count and total wall-clock seconds for one named procedure across Start/Stop
 * pairs. A Start while already running keeps the first start time, and a Stop without a Start is
 * ignored.
 */
namespace Elrevia.Together.InternalAPI.Diagnostics.Profile
{
	using System;

	/// <summary>
	/// profile method calls.
	/// </summary>
	internal class TgClocking
	{
		private string mName;
		private ulong mCalls;
		private double mExpendedTime;
		private DateTime mStartTime;


		private bool mIsStart;

		public TgClocking (string sName)
		{
			mName = sName;
			mCalls = 0;
			mExpendedTime = 0.0;
			mIsStart = false;
		}

		public void Start ()
		{
			if (!mIsStart) {
				mStartTime = DateTime.Now;
				mIsStart = true;
			}
		}

		public void Stop ()
		{
			if (mIsStart) {
				DateTime dtStopTime = DateTime.Now;
				TimeSpan tsExpendedTime = dtStopTime - mStartTime;

				mCalls++;
				// For example, runs of 0.25 s and 0.75 s give Calls 2 and ExpendedTime 1.0.
				mExpendedTime += tsExpendedTime.TotalSeconds;
				mIsStart = false;
			}
		}

		public string Name {
			get {
				return mName;
			}
		}

		public ulong Calls {
			get {
				return mCalls;
			}
		}

		public double ExpendedTime {
			get {
				return mExpendedTime;
			}

			set {
				mExpendedTime = value;
			}
		}

		public double TimePerCall {
			get {
				double ret = 0.0;
				// With zero calls this returns 0.0 instead of dividing. With 2 calls and 1.0 s it
				// returns 0.5.
				if (mCalls > 0) {
					ret = mExpendedTime / mCalls;
				}
				return ret;
			}
		}

		public string AsText {
			get {
				// Produces "name,calls,total,average" with three decimals, for example
				// "Load,2,1.000,0.500".
				string ret = mName;
				ret += "," + mCalls.ToString();
				ret += "," + ConvertDoubleToStringF3 (mExpendedTime);
				ret += "," + ConvertDoubleToStringF3 (TimePerCall);
				return ret;
			}
		}

		static internal string ConvertDoubleToStringF3 (double dblNumber)
		{
			return dblNumber.ToString ("F3");
		}
	}
}
