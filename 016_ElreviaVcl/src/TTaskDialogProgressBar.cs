using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Dialogs
{
	[TUnitName("Elrevia.Vcl.Dialogs")]
	public class TTaskDialogProgressBar 
		: MarshalByRefObject, ITPersistent
	{
		#region Constructor TTaskDialogProgressBar.Create
		/// <summary>
		/// The defaults set here must agree with the DefaultValue attributes on the properties: Max
		/// 100, Min 0, Position 0, speed 0, state normal. If they drift apart, streaming will drop
		/// or keep values wrongly.
		/// </summary>
		public TTaskDialogProgressBar(TCustomTaskDialog AClient)
		{
			// The persistent helper is set up before any field is assigned, so it is in place for
			// the rest of the object's life.
			TPersistentHelper.Create(this);
			// AClient is kept without a null check. Initialize reads its Flags and Handle, so a
			// null client only fails there.
			FClient = AClient;
			FMax = 100;
			FMin = 0;
			FPosition = 0;
			FMarqueeSpeed = 0;
			FState = TProgressBarState.pbsNormal;
		}
		#endregion

		#region Method TTaskDialogProgressBar.Initialize
		/// <summary>
		/// Pushes every stored value to the client's window handle. Call it only when the dialog
		/// window exists, because each message goes to FClient.Handle.
		/// </summary>
		public void Initialize()
		{
			var MarqueeSpeedMessage = 1131u;
			// Bit 1024 of Flags decides between marquee and ranged mode. The cast to ushort keeps
			// only the low 16 bits, so the check only ever sees flags that fit in that word.
			var MarqueeTaskDialogFlag = ((ushort)FClient.Flags & 1024) != 0;
			// The mode message is sent before anything else, because range and position only make
			// sense once the bar is in ranged mode, and the speed only once it is in marquee mode.
			Units.Windows.SendMessage(FClient.Handle, 1127u, (IntPtr)(MarqueeTaskDialogFlag ? -1 : 0), IntPtr.Zero);
			// In marquee mode the range and position are not sent, and in ranged mode the speed is
			// not sent, so changing the unused values has no effect on the live bar.
			if (MarqueeTaskDialogFlag)
				Units.Windows.SendMessage(FClient.Handle, MarqueeSpeedMessage, (IntPtr)unchecked(-1), (IntPtr)(long)FMarqueeSpeed);
			else
			{
				// Min goes in the low word and Max in the high word, each cut to 16 bits, so Min 0
				// and Max 100 give 0x00640000 = 6553600. Values outside 0..65535 lose their upper
				// bits, and a negative Min sets high bits in the high word.
				IntPtr LParamValues = (IntPtr)((ushort)FMin | ((ushort)FMax << 16));
				Units.Windows.SendMessage(FClient.Handle, 1129u, IntPtr.Zero, LParamValues);
				Units.Windows.SendMessage(FClient.Handle, 1130u, (IntPtr)FPosition, IntPtr.Zero);
			}
			// The state is sent last and in both modes. The enum's ordinal indexes the
			// ProgressBarStates table, so the enum order must keep matching that table.
			Units.Windows.SendMessage(FClient.Handle, 1128u, (IntPtr)(long)Units.Dialogs.ProgressBarStates[(int)FState], IntPtr.Zero);
		}
		#endregion

		#region Property TTaskDialogProgressBar.MarqueeSpeed
		/// <summary>
		/// Marquee speed of the task dialog's progress bar, used when Flags contains tfShowMarqueeProgressBar. Default is 0.
		/// </summary>
[DefaultValue(0)]
[Browsable(true)]
		public UInt32 MarqueeSpeed {
			get {
				UInt32 result = FMarqueeSpeed;
				return result;
			}
			[param: In]
			set {
				// Every write goes through the setter method rather than the field, so any
				// forwarding to the live dialog stays in one place.
				SetMarqueeSpeed(value);
			}
		}
		#endregion

		#region Property TTaskDialogProgressBar.Max
		/// <summary>
		/// Maximum value of the task dialog progress bar.
		/// </summary>
[DefaultValue(100)]
[Browsable(true)]
		public Int32 Max {
			get {
				Int32 result = FMax;
				return result;
			}
			[param: In]
			set {
				SetMax(value);
			}
		}
		#endregion

		#region Property TTaskDialogProgressBar.Min
		/// <summary>
		/// Minimum value of the task dialog progress bar.
		/// </summary>
[DefaultValue(0)]
[Browsable(true)]
		public Int32 Min {
			get {
				Int32 result = FMin;
				return result;
			}
			[param: In]
			set {
				SetMin(value);
			}
		}
		#endregion

		#region Property TTaskDialogProgressBar.Position
		/// <summary>
		/// Position of the progress bar in this task dialog.
		/// </summary>
[DefaultValue(0)]
[Browsable(true)]
		public Int32 Position {
			get {
				Int32 result = FPosition;
				return result;
			}
			[param: In]
			set {
				SetPosition(value);
			}
		}
		#endregion

		#region Property TTaskDialogProgressBar.State
		/// <summary>
		/// State of the progress bar: normal, error or paused.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)0)]
		public TProgressBarState State {
			get {
				TProgressBarState result = FState;
				return result;
			}
			[param: In]
			set {
				SetState(value);
			}
		}
		#endregion

		#region Method TTaskDialogProgressBar.AssignTo
		/// <summary>
		/// These persistence members only pass on to TPersistentHelper. The virtual overloads are
		/// what a subclass overrides, and the explicit interface members call them so that the
		/// override is honoured.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void ITPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		#endregion

		#region Method TTaskDialogProgressBar.DefineProperties
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void ITPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		#endregion

		#region Method TTaskDialogProgressBar.GetOwner
		protected internal virtual MarshalByRefObject GetOwner()
		{
			MarshalByRefObject result = TPersistentHelper.GetOwner(this);
			return result;
		}

		MarshalByRefObject ITPersistent.GetOwner()
		{
			MarshalByRefObject result = this.GetOwner();
			return result;
		}
		#endregion

		#region Method TTaskDialogProgressBar.Assign
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		#endregion

		#region Method TTaskDialogProgressBar.GetNamePath
		public virtual string GetNamePath()
		{
			string result = TPersistentHelper.GetNamePath(this);
			return result;
		}
		#endregion

		#region Method TTaskDialogProgressBar.GetRootDesigner
		public virtual IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}
		#endregion

		#region Instance System.Object overrides

		#region Method TTaskDialogProgressBar.Free
		/// <summary>
		/// Frees an instance of the object after it is no longer needed. 
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		#endregion

		#endregion

		#region Static System.Object overrides

		#region Method TTaskDialogProgressBar.ClassType
		/// <summary>
		/// Lets you access an object's class.
		/// </summary>
		/// <returns>The type of the class.</returns>
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		#endregion

		#region Method TTaskDialogProgressBar.ClassName
		/// <summary>
		/// Returns the name of the object's class.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(MetaTTaskDialogProgressBar Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		#endregion

		#region Method TTaskDialogProgressBar.ClassNameIs
		/// <summary>
		/// Checks whether the name of the class matches the given name.
		/// </summary>
		[TMethod(4u)]
		public static bool ClassNameIs(MetaTTaskDialogProgressBar Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		#endregion

		#region Method TTaskDialogProgressBar.ClassParent
		/// <summary>
		/// Indicates the object's immediate ancestor.
		/// </summary>
		[TMethod(4u)]
[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(MetaTTaskDialogProgressBar Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		#endregion

		#region Method TTaskDialogProgressBar.ClassInfo
		/// <summary>
		/// Returns the type information of the class.
		/// </summary>
		[TMethod(4u)]
		public static Type ClassInfo(MetaTTaskDialogProgressBar Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		#endregion

		#region Method TTaskDialogProgressBar.InheritsFrom
		/// <summary>
		/// Indicates whether an object is, or is a descendant of, a particular class.
		/// </summary>
		[TMethod(4u)]
		public static bool InheritsFrom(MetaTTaskDialogProgressBar Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		#endregion

		#region Method TTaskDialogProgressBar.MethodAddress
		/// <summary>
		/// Returns the published method, given a string that specifies its name.
		/// </summary>
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(MetaTTaskDialogProgressBar Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		#endregion

		#region Method TTaskDialogProgressBar.MethodName
		/// <summary>
		/// Returns the name of the given published method.
		/// </summary>
		[TMethod(4u)]
		public static string MethodName(MetaTTaskDialogProgressBar Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		#endregion

		#endregion

		#region Method TTaskDialogProgressBar.FieldAddress
		/// <summary>
		/// Returns the address of a specified published field.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		#endregion

		#region Method TTaskDialogProgressBar.Dispatch
		/// <summary>
		/// Dispatches messages to message handling methods.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion

		#region Constructor TTaskDialogProgressBar..cctor
		/// <summary>
		/// Forces the Units.Dialogs static initialiser to run first, because Initialize reads its
		/// ProgressBarStates table.
		/// </summary>
		static TTaskDialogProgressBar()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Dialogs).TypeHandle);
		}
		#endregion

		#region Nested Type: MetaTTaskDialogProgressBar

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaTTaskDialogProgressBar 
			: TClass
		{
			#region Constructor TTaskDialogProgressBar.MetaTTaskDialogProgressBar.Create
			public MetaTTaskDialogProgressBar(): base()
			{
				FInstanceTypeHandle = typeof(TTaskDialogProgressBar).TypeHandle;
			}
			#endregion

			#region Method TTaskDialogProgressBar.MetaTTaskDialogProgressBar.Create
			/// <summary>
			/// Creates through the metaclass, so code that holds only the TClass can still make an
			/// instance bound to a given client.
			/// </summary>
			public virtual object Create(TCustomTaskDialog AClient)
			{
				object result = new TTaskDialogProgressBar(AClient);
				return result;
			}
			#endregion

			public static readonly MetaTTaskDialogProgressBar @this;

			#region Constructor TTaskDialogProgressBar.MetaTTaskDialogProgressBar..cctor
			static MetaTTaskDialogProgressBar()
			{
				@this = new MetaTTaskDialogProgressBar();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTaskDialogProgressBar).TypeHandle);
			}
			#endregion

		}
		#endregion

	}
}
