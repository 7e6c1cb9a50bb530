/*
 * Wraps a native progress bar window whose range, position and step are kept in fields while no
 * window handle exists, and are read from or written to the window once one does. FExtendedRange
 * is decided once in the constructor and picks between two sets of codes for the range and
 * position; without it, both are checked against 0..65535. CreateWnd pushes the cached range, step
 * and position into each new window. DestroyWnd copies the live position back first, so the values
 * carry across RecreateWnd, which Orientation and Smooth call because their style bits are only
 * applied in CreateParams. The rest of the class republishes inherited properties and events, and
 * a nested metaclass lets the control be created from its class reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.ComCtrls
{
	public class TProgressBar : Elrevia.Vcl.Controls.TWinControl
	{
		/// <summary>
		/// Set once in the constructor from Unit.InitCommonControl(32). It selects which code every
		/// range and position getter and setter passes, and when true it lifts the 0..65535 checks.
		/// </summary>
		private bool FExtendedRange;
		/// <summary>
		/// Cached bounds, starting at 0 and 100. SetParams rejects a maximum below the minimum, so
		/// FMin &lt;= FMax holds after every successful call.
		/// </summary>
		private int FMin;
		private int FMax;
		/// <summary>
		/// Holds the position only while no handle exists. With a handle, SetPosition writes to the
		/// window and leaves this field stale until DestroyWnd copies the live value back.
		/// </summary>
		private int FPosition;
		/// <summary>
		/// Cached so that CreateWnd can send it again, with code 1028, to every new window.
		/// </summary>
		private int FStep;
		/// <summary>
		/// Neither this nor FSmooth is ever sent to a live window; both only take effect through
		/// the style built in CreateParams.
		/// </summary>
		private TProgressBarOrientation FOrientation;
		private bool FSmooth;
		
		/// <summary>
		/// The window is asked only when a handle exists and FExtendedRange is true, using code
		/// 1031 with 1 as the third argument; GetMax uses 0 there. In every other case, including a
		/// live window without extended range, the cached FMin is returned.
		/// </summary>
		internal int GetMin()
		{
			int result;
			if (base.HandleAllocated() && FExtendedRange)
			{
				result = Unit.a(base.Handle, 1031u, 1, 0);
			}
			else
			{
				result = FMin;
			}
			return result;
		}
		
		internal int GetMax()
		{
			int result;
			if (base.HandleAllocated() && FExtendedRange)
			{
				result = Unit.a(base.Handle, 1031u, 0, 0);
			}
			else
			{
				result = FMax;
			}
			return result;
		}
		
		/// <summary>
		/// Any live window is queried, with code 1032 or 1027 depending on FExtendedRange, so the
		/// result reflects StepIt and StepBy calls that never touch FPosition. Without a handle,
		/// the cached FPosition is returned.
		/// </summary>
		internal int GetPosition()
		{
			int result;
			if (base.HandleAllocated())
			{
				if (FExtendedRange)
				{
					result = Unit.a(base.Handle, 1032u, 0, 0);
				}
				else
				{
					result = Unit.a(base.Handle, 1027u, 0, 0);
				}
			}
			else
			{
				result = FPosition;
			}
			return result;
		}
		
		/// <summary>
		/// Applies u as the new minimum and v as the new maximum. Equal bounds pass, but
		/// SetParams(5, 3) throws EInvalidOperation with the SPropertyOutOfRange text formatted
		/// with this object's class name.
		/// </summary>
		internal void SetParams(int u, int v)
		{
			if (v < u)
			{
				Elrevia.Vcl.Classes.EInvalidOperation.__n2638342b4b50bc1af2eb73ee x = Elrevia.Vcl.Classes.EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance;
				string y = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SPropertyOutOfRange");
				object[] args = new object[] { 
					Elrevia.Vcl.Controls.TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TProgressBar.TProgressBarMeta)
				};
				throw Elrevia.Vcl.Classes.EInvalidOperation.CreateFmt(x, y, args);
			}
			// Without extended range, Unit.b is called when either bound falls outside 0..65535,
			// for example u = -1 or v = 70000.
			if (!FExtendedRange)
			{
				if (u < 0 || u > 65535 || v < 0 || v > 65535)
				{
					Unit.b();
				}
			}
			// An unchanged range returns here, so no code is sent to the window.
			if (FMin != u || FMax != v)
			{
				if (base.HandleAllocated())
				{
					if (FExtendedRange)
					{
						Unit.a(base.Handle, 1030u, u, v);
					}
					else
					{
						// The packed form casts each bound to ushort, which keeps only its low 16
						// bits; 70000 would become 4464, which is what the check above guards
						// against.
						Unit.a(base.Handle, 1025u, 0, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)u, (ushort)v));
					}
					// FMin still holds the old minimum at this point, so this step runs only when
					// the minimum is lowered, for example from 10 to 0, and then sends code 1026
					// with the new minimum.
					if (FMin > u)
					{
						Unit.a(base.Handle, 1026u, u, 0);
					}
				}
				// The cache is updated whether or not a window exists, so CreateWnd can apply the
				// range to a window created later.
				FMin = u;
				FMax = v;
			}
		}
		
		/// <summary>
		/// Each setter changes one bound and keeps the other from the cache. With FMin = 0 and FMax
		/// = 100, setting Min to 150 becomes SetParams(150, 100) and throws, so Max has to be
		/// raised first.
		/// </summary>
		internal void SetMin(int u)
		{
			this.SetParams(u, FMax);
		}
		
		internal void SetMax(int u)
		{
			this.SetParams(FMin, u);
		}
		
		/// <summary>
		/// With a window, the value goes straight to it with code 1026 and FPosition is left alone;
		/// without a window, the value is only cached.
		/// </summary>
		internal void SetPosition(int u)
		{
			if (!FExtendedRange)
			{
				if (u < 0 || u > 65535)
				{
					Unit.b();
				}
			}
			if (base.HandleAllocated())
			{
				Unit.a(base.Handle, 1026u, u, 0);
			}
			else
			{
				FPosition = u;
			}
		}
		
		/// <summary>
		/// A repeated value is ignored. The field is written before the send so that a later
		/// CreateWnd re-sends the same step.
		/// </summary>
		internal void SetStep(int u)
		{
			if (u != FStep)
			{
				FStep = u;
				if (base.HandleAllocated())
				{
					Unit.a(base.Handle, 1028u, FStep, 0);
				}
			}
		}
		
		/// <summary>
		/// An equal value skips the RecreateWnd call, which avoids rebuilding the window for
		/// nothing.
		/// </summary>
		internal void SetOrientation(TProgressBarOrientation u)
		{
			if (FOrientation != u)
			{
				FOrientation = u;
				base.RecreateWnd();
			}
		}
		
		internal void SetSmooth(bool u)
		{
			if (FSmooth != u)
			{
				FSmooth = u;
				base.RecreateWnd();
			}
		}
		
		/// <summary>
		/// InitCommonControls is called only when the constructor left FExtendedRange false. The
		/// window class is then set to msctls_progress32 through CreateSubClass, and the style
		/// gains value 4 for pbVertical and value 1 for Smooth on top of what the base produced.
		/// </summary>
		protected internal override void CreateParams(ref Elrevia.Vcl.Controls.TCreateParams Params)
		{
			if (!FExtendedRange)
			{
				Elrevia.Vcl.CommCtrl.Unit.InitCommonControls();
			}
			base.CreateParams(ref Params);
			this.CreateSubClass(ref Params, "msctls_progress32");
			if (FOrientation == TProgressBarOrientation.pbVertical)
			{
				Params.Style |= 4u;
			}
			if (FSmooth)
			{
				Params.Style |= 1u;
			}
		}
		
		/// <summary>
		/// Runs once base.CreateWnd has allocated the handle. The cached range is sent first, in
		/// the form FExtendedRange selects, then the step, then the position, so the position is
		/// applied against the restored range.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			if (FExtendedRange)
			{
				Unit.a(base.Handle, 1030u, FMin, FMax);
			}
			else
			{
				Unit.a(base.Handle, 1025u, 0, Elrevia.Vcl.Windows.Unit.MakeLong((ushort)FMin, (ushort)FMax));
			}
			Unit.a(base.Handle, 1028u, FStep, 0);
			// Assigning through Position routes to SetPosition, which now sees a handle and sends
			// FPosition to the window instead of caching it. In non-extended mode the value is
			// range-checked again.
			this.Position = FPosition;
		}
		
		/// <summary>
		/// Position must be read before base.DestroyWnd, because GetPosition only queries the
		/// window while HandleAllocated is true; read afterwards, it would just return the stale
		/// FPosition.
		/// </summary>
		protected internal override void DestroyWnd()
		{
			FPosition = this.Position;
			base.DestroyWnd();
		}
		
		/// <summary>
		/// FPosition and FSmooth keep their field defaults of 0 and false. Width is fixed at 150
		/// and Height comes from GetSystemMetrics(20).
		/// </summary>
		public TProgressBar(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FExtendedRange = Unit.InitCommonControl(32);
			base.Width = 150;
			base.Height = Elrevia.Vcl.Windows.Unit.GetSystemMetrics(20);
			FMin = 0;
			FMax = 100;
			FStep = 10;
			FOrientation = TProgressBarOrientation.pbHorizontal;
		}
		
		/// <summary>
		/// Acts only on a live window; without a handle the call is ignored and FPosition does not
		/// change.
		/// </summary>
		public void StepIt()
		{
			if (base.HandleAllocated())
			{
				Unit.a(base.Handle, 1029u, 0, 0);
			}
		}
		
		/// <summary>
		/// Also ignored without a handle. When it does send Delta, the window position moves away
		/// from FPosition until DestroyWnd syncs the two.
		/// </summary>
		public void StepBy(int Delta)
		{
			if (base.HandleAllocated())
			{
				Unit.a(base.Handle, 1027u, Delta, 0);
			}
		}
		
		/// <summary>
		/// Forces Unit's static constructor to run before any TProgressBar code reaches Unit.a,
		/// Unit.b or Unit.InitCommonControl.
		/// </summary>
		static TProgressBar()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// The Browsable wrappers that follow only forward to inherited members. Their DefaultValue
		/// attributes tell designers and serializers which value needs no storing.
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public Elrevia.Vcl.Controls.TAlign Align
			{
				get { return base.Align; }
				set { base.Align = value; }
			}
		
		/// <summary>
		/// Anchors, Enabled, Hint, ShowHint and Visible are exposed as get_, set_ and stored_
		/// method triples rather than properties. Each stored_ method returns the base class's
		/// answer on whether the value should be saved.
		/// </summary>
		public Elrevia.Vcl.Controls.TAnchors get_Anchors()
		{
			return base.Anchors;
		}
		
		public void set_Anchors(Elrevia.Vcl.Controls.TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		
		[BrowsableAttribute(true), DefaultValueAttribute(0)]
		public Elrevia.Vcl.Controls.TBorderWidth BorderWidth
			{
				get { return base.BorderWidth; }
				set { base.BorderWidth = value; }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute((short)(-12))]
		public Elrevia.Vcl.Controls.TCursor DragCursor
			{
				get { return base.DragCursor; }
				set { base.DragCursor = value; }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public Elrevia.Vcl.Controls.TDragKind DragKind
			{
				get { return base.DragKind; }
				set { base.DragKind = value; }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public Elrevia.Vcl.Controls.TDragMode DragMode
			{
				get { return base.DragMode; }
				set { base.DragMode = value; }
			}
		
		public bool get_Enabled()
		{
			return base.Enabled;
		}
		
		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		
		public string get_Hint()
		{
			return base.Hint;
		}
		
		public void set_Hint(string Value)
		{
			base.Hint = Value;
		}
		
		public bool stored_Hint()
		{
			return base.stored_Hint();
		}
		
		[BrowsableAttribute(true)]
		public Elrevia.Vcl.Controls.TSizeConstraints Constraints
			{
				get { return base.Constraints; }
				[param: In]
				set { base.Constraints = value; }
			}
		
		/// <summary>
		/// Min, Max and Position read through GetMin, GetMax and GetPosition, so they may report
		/// the window's value rather than the cache. Their defaults of 0, 100 and 0 match what the
		/// constructor and field defaults leave.
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute(0)]
		public int Min
			{
				get { return GetMin(); }
				set { SetMin(value); }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute(100)]
		public int Max
			{
				get { return GetMax(); }
				set { SetMax(value); }
			}
		
		/// <summary>
		/// Orientation, Smooth and Step return their fields directly, since the window is never
		/// asked for them.
		/// </summary>
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public TProgressBarOrientation Orientation
			{
				get { return FOrientation; }
				set { SetOrientation(value); }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
		public bool ParentShowHint
			{
				get { return base.ParentShowHint; }
				set { base.ParentShowHint = value; }
			}
		
		[BrowsableAttribute(true)]
		public Elrevia.Vcl.Menus.TPopupMenu PopupMenu
			{
				get { return base.PopupMenu; }
				set { base.PopupMenu = value; }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute(0)]
		public int Position
			{
				get { return GetPosition(); }
				set { SetPosition(value); }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public bool Smooth
			{
				get { return FSmooth; }
				set { SetSmooth(value); }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute(10)]
		public int Step
			{
				get { return FStep; }
				set { SetStep(value); }
			}
		
		public bool get_ShowHint()
		{
			return base.ShowHint;
		}
		
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[BrowsableAttribute(true), DefaultValueAttribute((short)(-1))]
		public Elrevia.Vcl.Controls.TTabOrder TabOrder
			{
				get { return base.TabOrder; }
				set { base.TabOrder = value; }
			}
		
		[BrowsableAttribute(true), DefaultValueAttribute((short)0)]
		public bool TabStop
			{
				get { return base.TabStop; }
				set { base.TabStop = value; }
			}
		
		public bool get_Visible()
		{
			return base.Visible;
		}
		
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			return base.stored_Visible();
		}
		
		/// <summary>
		/// MethodImplOptions.Synchronized makes each of these instance accessors lock on this
		/// object, so handler reads, writes, adds and removes on one progress bar run one at a
		/// time. Each accessor only forwards to the base member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TContextPopupEvent get_OnContextPopup()
		{
			return base.get_OnContextPopup();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(Elrevia.Vcl.Controls.TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}
		
		/// <summary>
		/// The add and remove accessors carry the same Synchronized attribute as the get_ and set_
		/// pair above, and the same holds for every event down to OnStartDrag.
		/// </summary>
		public event Elrevia.Vcl.Controls.TContextPopupEvent OnContextPopup
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnContextPopup += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnContextPopup -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragDropEvent get_OnDragDrop()
		{
			return base.get_OnDragDrop();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(Elrevia.Vcl.Controls.TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		
		public event Elrevia.Vcl.Controls.TDragDropEvent OnDragDrop
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnDragDrop += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnDragDrop -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TDragOverEvent get_OnDragOver()
		{
			return base.get_OnDragOver();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDragOver(Elrevia.Vcl.Controls.TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		
		public event Elrevia.Vcl.Controls.TDragOverEvent OnDragOver
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnDragOver += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnDragOver -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDock()
		{
			return base.get_OnEndDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDock(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		
		public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDock
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnEndDock += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnEndDock -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TEndDragEvent get_OnEndDrag()
		{
			return base.get_OnEndDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(Elrevia.Vcl.Controls.TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		
		public event Elrevia.Vcl.Controls.TEndDragEvent OnEndDrag
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnEndDrag += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnEndDrag -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnEnter()
		{
			return base.get_OnEnter();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEnter(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}
		
		public event Elrevia.Vcl.Classes.TNotifyEvent OnEnter
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnEnter += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnEnter -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Classes.TNotifyEvent get_OnExit()
		{
			return base.get_OnExit();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnExit(Elrevia.Vcl.Classes.TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}
		
		public event Elrevia.Vcl.Classes.TNotifyEvent OnExit
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnExit += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnExit -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseDown()
		{
			return base.get_OnMouseDown();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Elrevia.Vcl.Controls.TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}
		
		public event Elrevia.Vcl.Controls.TMouseEvent OnMouseDown
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnMouseDown += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnMouseDown -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseMoveEvent get_OnMouseMove()
		{
			return base.get_OnMouseMove();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Elrevia.Vcl.Controls.TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}
		
		public event Elrevia.Vcl.Controls.TMouseMoveEvent OnMouseMove
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnMouseMove += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnMouseMove -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TMouseEvent get_OnMouseUp()
		{
			return base.get_OnMouseUp();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Elrevia.Vcl.Controls.TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}
		
		public event Elrevia.Vcl.Controls.TMouseEvent OnMouseUp
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnMouseUp += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnMouseUp -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TStartDockEvent get_OnStartDock()
		{
			return base.get_OnStartDock();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDock(Elrevia.Vcl.Controls.TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		
		public event Elrevia.Vcl.Controls.TStartDockEvent OnStartDock
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnStartDock += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnStartDock -= value; }
			}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.Controls.TStartDragEvent get_OnStartDrag()
		{
			return base.get_OnStartDrag();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(Elrevia.Vcl.Controls.TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		
		public event Elrevia.Vcl.Controls.TStartDragEvent OnStartDrag
			{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add { base.OnStartDrag += value; }
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove { base.OnStartDrag -= value; }
			}
		
		/// <summary>
		/// Class reference for TProgressBar. SetParams casts ClassOfObject(this) to this type to
		/// get the class name for its error message.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class TProgressBarMeta : Elrevia.Vcl.Controls.TWinControl.ga
		{
			/// <summary>
			/// Single shared instance, built in the static constructor below.
			/// </summary>
			public static TProgressBarMeta cta;
			
			/// <summary>
			/// Ties this metaclass to TProgressBar's type handle and takes FClassParent from
			/// TWinControl.ga.cla, so the parent link follows the control's own base type.
			/// </summary>
			public TProgressBarMeta()
			{
				FInstanceTypeHandle = typeof(TProgressBar).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
			}
			
			/// <summary>
			/// Creates cta first, then runs TProgressBar's static constructor, which in turn runs
			/// Unit's. Touching the metaclass therefore prepares the control's static state as
			/// well.
			/// </summary>
			static TProgressBarMeta()
			{
				cta = new TProgressBar.TProgressBarMeta();
				RuntimeHelpers.RunClassConstructor(typeof(TProgressBar).TypeHandle);
			}
			
			/// <summary>
			/// Factory reached through the class reference. It builds a TProgressBar with the given
			/// owner, so every instance gets the constructor's defaults and its FExtendedRange
			/// decision.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TProgressBar(AOwner);
			}
		}
	}
}
