using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class ECommonCalendarError
	{
		/// <summary>ECommonCalendarError's class reference, as its class methods name it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class oy : ClassReference
		{
			public oy() { FInstanceTypeHandle = typeof(ECommonCalendarError).TypeHandle; }
		}
	}

	public partial class EMonthCalError
	{
		/// <summary>EMonthCalError's class reference: the month calendar raises its errors through it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class MetaEMonthCalError : ECommonCalendarError.oy
		{
			public static readonly MetaEMonthCalError Instance = new MetaEMonthCalError();
			public MetaEMonthCalError() { FInstanceTypeHandle = typeof(EMonthCalError).TypeHandle; }
		}
	}

	public partial class EDateTimeError
	{
		/// <summary>EDateTimeError's class reference: the picker raises its errors through it.</summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class MetaEDateTimeError : ECommonCalendarError.oy
		{
			public static readonly MetaEDateTimeError Instance = new MetaEDateTimeError();
			public MetaEDateTimeError() { FInstanceTypeHandle = typeof(EDateTimeError).TypeHandle; }
		}
	}
}
