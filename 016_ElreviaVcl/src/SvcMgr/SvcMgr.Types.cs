using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.SvcMgr
{
	/// <summary>
	/// A set of TCurrentStatus values, one bit per status in declaration order (the unit's
	/// PendingStatuses).
	/// </summary>
	[Flags]
	internal enum vp : byte
	{
		csStopped = 1, csStartPending = 2, csStopPending = 4, csRunning = 8,
		csContinuePending = 16, csPausePending = 32, csPaused = 64
	}

	public partial class TEventLogger
	{
		/// <summary>TEventLogger's class reference, which its class methods take.</summary>
		public class Meta : ClassReference
		{
			public static readonly Meta Instance = new Meta();
			public Meta() { FInstanceTypeHandle = typeof(TEventLogger).TypeHandle; }
		}
	}
}

namespace Elrevia.Vcl.SvcMgr
{
	public partial class Unit
	{
		/// <summary>The service application of the unit (made by its Initialization).</summary>
		public static TServiceApplication Application;
	}

	/// <summary>The service manager's error control code of each TErrorSeverity (SERVICE_ERROR_IGNORE ... CRITICAL).</summary>
	internal static class ErrorControlMap
	{
		internal static readonly int[] Codes = { 0, 1, 2, 3 };
	}

	public partial class TService
	{
		/// <summary>TService's class reference: the service classes CreateForm makes with the application as owner.</summary>
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class TServiceClass : ClassReference
		{
			public static readonly TServiceClass Instance = new TServiceClass();
			public TServiceClass() { FInstanceTypeHandle = typeof(TService).TypeHandle; }
			/// <summary>An instance of the class this reference stands for, owned by AOwner.</summary>
			public virtual object Create(System.ComponentModel.Component AOwner)
			{
				return Activator.CreateInstance(Type.GetTypeFromHandle(FInstanceTypeHandle), AOwner);
			}
		}
	}

	public partial class TDependencies
	{
		/// <summary>A list of TDependency items whose owner (GetOwner) is AOwner.</summary>
		public TDependencies(MarshalByRefObject AOwner) : base(TDependency.MetaTDependency.Instance)
		{
			FOwner = AOwner;
		}
	}

	public partial class TDependency
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class MetaTDependency : TCollectionItem.MetaTCollectionItem
		{
			public static readonly MetaTDependency Instance = new MetaTDependency();
			public MetaTDependency() { FInstanceTypeHandle = typeof(TDependency).TypeHandle; }
			public override object __Create(TCollection Collection) { return new TDependency(Collection); }
		}
	}

	public partial class TServiceApplication
	{
		internal TEventLogger FEventLogger;
		internal string FTitle;
		protected internal bool Disposed_;

		/// <summary>Whether the command line holds Switch after a '/' or '-', in any case.</summary>
		internal static bool FindSwitch(string Switch)
		{
			for (int i = 1; Elrevia.Delphi.Units.System.ParamStr(i).Length > 0; i++)
			{
				string Param = Elrevia.Delphi.Units.System.ParamStr(i);
				if (Param.Length > 1 && (Param[0] == '/' || Param[0] == '-')
						&& string.Equals(Param.Substring(1), Switch, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		partial class TCustomServiceApplicationClass
		{
			public static TCustomServiceApplicationClass Instance;
		}
	}
}
