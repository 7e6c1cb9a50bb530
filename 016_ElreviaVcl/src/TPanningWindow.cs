/*
 * Runs a mouse-driven panning session over a parent window. StartPanning reads which scroll axes
 * the parent allows and records the cursor's client position as the origin. It then shows an
 * icon-sized window centred there, captures the mouse and starts a timer. On each tick,
 * DoWheelTimer measures the cursor's offset from that origin and hands it to UpdateScroll.
 * UpdateScroll lets UpdateCursor pick the cursor and scale the offset through DoUpdate, then sends
 * the parent one scroll message per DragThreshold of offset left. MouseMove only refreshes the
 * cursor, and StopPanning, called from WndProc or Dispose, undoes the setup.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.IMouse")]
	unsafe public partial class TPanningWindow : Elrevia.Vcl.TCustomPanningWindow
	{
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class adx : Elrevia.Vcl.TCustomPanningWindow.oc
		{
			public adx()
			: 
			base()
			{
				// Records TPanningWindow's type handle as the instance type this class reference
				// creates, and avf as its FClassParent.
				this.FInstanceTypeHandle = typeof(Elrevia.Vcl.TPanningWindow).TypeHandle;
				this.FClassParent = Elrevia.Vcl.TCustomPanningWindow.oc.avf;
			}
			
			/// <summary>
			/// Runs once: creates the adx instance kept in bkr, then forces TPanningWindow's static
			/// constructor to run, which in turn initialises the IMouse unit.
			/// </summary>
			static adx()
			{
				Elrevia.Vcl.TPanningWindow.adx.bkr = new Elrevia.Vcl.TPanningWindow.adx();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TPanningWindow).TypeHandle);
			}
			
			/// <summary>
			/// Factory reached through the class reference: builds a TPanningWindow owned by AOwner
			/// and returns it typed as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				object Result;
				Result = new TPanningWindow(AOwner);
				return Result;
			}
		}
		
		/// <summary>
		/// Timer handler, active only between StartPanning and StopPanning. The cursor is taken
		/// into the parent's client coordinates and measured against the origin FOrg, so a larger
		/// distance from the start point gives more scroll messages per tick. For example, origin
		/// (100,60) and a cursor at (130,43) give an offset of (30,-17).
		/// </summary>
		internal void DoWheelTimer(object Sender)
		{
			Elrevia.Vcl.Units.Types.TPoint Pt = Elrevia.Vcl.Units.Controls.Mouse.CursorPos;
			Elrevia.Vcl.Units.Windows.ScreenToClient(this.ParentWindow, ref Pt);
			Pt.Y = (int)(Pt.Y - this.FOrg.Y);
			Pt.X = (int)(Pt.X - this.FOrg.X);
			this.UpdateScroll(Pt);
		}
		
		/// <summary>
		/// Shapes the window to its icon. When the layered-window entry point in Forms is assigned,
		/// it is invoked on this handle with the fixed arguments shown. Otherwise an elliptic
		/// region from (3,3) to (FImgWidth-1, FImgHeight-1) is applied without a redraw; for a
		/// 32x32 icon that is (3,3)-(31,31). FImgWidth and FImgHeight must already be set, as
		/// StartPanning does before calling here.
		/// </summary>
		internal void MakeImageRegion()
		{
			unchecked
			{
				if (Elrevia.Vcl.Units.Forms.SetLayeredWindowAttributes != null)
				{
					((Elrevia.Vcl.Units.Forms.TSetLayeredWindowAttributes)Elrevia.Vcl.Units.Forms.SetLayeredWindowAttributes).Invoke(this.Handle, (uint)0u, (byte)0, (uint)((uint)1u));
				}
				else
				{
					System.IntPtr Region;
					Region = Elrevia.Vcl.Units.Windows.CreateEllipticRgn(3, 3, (int)this.FImgWidth - (int)1, (int)this.FImgHeight - (int)1);
					Elrevia.Vcl.Units.Windows.SetWindowRgn(((System.IntPtr)this.Handle), Region, false);
				}
			}
		}
		
		/// <summary>
		/// Changes Pt in place, and UpdateScroll relies on that to get the scaled offset it scrolls
		/// by. Outside an 8-pixel band, each allowed axis adds one direction bit only when its
		/// offset is beyond ±8. So an offset of exactly 8 on one axis, with the other axis inside
		/// the band, yields no bits at all.
		/// </summary>
		internal void UpdateCursor(ref Elrevia.Vcl.Units.Types.TPoint Pt)
		{
			Elrevia.Vcl.TPanDirections CursorDirection;
			CursorDirection = default(Elrevia.Vcl.TPanDirections);
			// PanOptions reads the parent's style on every access, so these checks follow its
			// current scroll settings rather than the FPanOptions saved at start. A disallowed
			// axis is zeroed so it neither sets a direction nor scrolls.
			if ((this.PanOptions & Elrevia.Vcl.TPanOptions.poVertical) == 0)
			{
				Pt.Y = (int)((int)0);
			}
			
			if ((this.PanOptions & Elrevia.Vcl.TPanOptions.poHorizontal) == 0)
			{
				Pt.X = (int)((int)0);
			}
			
			// Inside the band on both axes, the cursor shows every allowed direction, matching the
			// set StartPanning begins with.
			if ((System.Math.Abs(Pt.X) < 8) && (System.Math.Abs(Pt.Y) < 8))
			{
				if ((this.PanOptions & Elrevia.Vcl.TPanOptions.poVertical) == 0)
				{
					CursorDirection = (Elrevia.Vcl.TPanDirections)(Elrevia.Vcl.TPanDirections.pdLeft | Elrevia.Vcl.TPanDirections.pdRight);
				}
				else
				{
					if ((this.PanOptions & Elrevia.Vcl.TPanOptions.poHorizontal) == 0)
					{
						CursorDirection = (Elrevia.Vcl.TPanDirections)(Elrevia.Vcl.TPanDirections.pdUp | Elrevia.Vcl.TPanDirections.pdDown);
					}
					else
					{
						CursorDirection = (Elrevia.Vcl.TPanDirections)((Elrevia.Vcl.TPanDirections)(Elrevia.Vcl.TPanDirections.pdUp | Elrevia.Vcl.TPanDirections.pdDown) | Elrevia.Vcl.TPanDirections.pdLeft | Elrevia.Vcl.TPanDirections.pdRight);
					}
				}
			}
			else
			{
				if ((this.PanOptions & Elrevia.Vcl.TPanOptions.poHorizontal) != 0)
				{
					if (Pt.X < -8)
					{
						CursorDirection = (Elrevia.Vcl.TPanDirections)(CursorDirection | Elrevia.Vcl.TPanDirections.pdLeft);
					}
					else
					{
						if (Pt.X > 8)
						{
							CursorDirection = (Elrevia.Vcl.TPanDirections)(CursorDirection | Elrevia.Vcl.TPanDirections.pdRight);
						}
					}
				}
				
				if ((this.PanOptions & Elrevia.Vcl.TPanOptions.poVertical) != 0)
				{
					if (Pt.Y < -8)
					{
						CursorDirection = (Elrevia.Vcl.TPanDirections)(CursorDirection | Elrevia.Vcl.TPanDirections.pdUp);
					}
					else
					{
						if (Pt.Y > 8)
						{
							CursorDirection = (Elrevia.Vcl.TPanDirections)(CursorDirection | Elrevia.Vcl.TPanDirections.pdDown);
						}
					}
				}
			}
			
			// FLastPos receives the offset as it was before DoUpdate scaled it.
			Elrevia.Vcl.Units.Types.TPoint fLastPos;
			fLastPos = Pt;
			this.DoUpdate(ref Pt, ref CursorDirection);
			this.FLastPos = fLastPos;
			// Offsets left below DragThreshold after scaling are zeroed so UpdateScroll sends
			// nothing on that axis. With a threshold of 5, a halved (15,-8) stays as it is, while
			// (3,-8) becomes (0,-8).
			if (System.Math.Abs(Pt.X) < Elrevia.Vcl.Units.Controls.Mouse.DragThreshold)
			{
				Pt.X = (int)((int)0);
			}
			
			if (System.Math.Abs(Pt.Y) < Elrevia.Vcl.Units.Controls.Mouse.DragThreshold)
			{
				Pt.Y = (int)((int)0);
			}
			
			// The cursor comes from the direction set as DoUpdate left it, not from the zeroing
			// just above.
			this.SetPanCursor(CursorDirection);
		}
		
		/// <summary>
		/// PanInterval has no field of its own: the getter and SetPanInterval read and write
		/// FTimer.Interval, converting between int and the timer's unsigned type.
		/// </summary>
		internal System.Int32 GetPanInterval()
		{
			System.Int32 ReturnValue;
			ReturnValue = ((System.Int32)this.FTimer.Interval);
			return ReturnValue;
		}
		
		internal void SetPanInterval([System.Runtime.InteropServices.In] System.Int32 Value)
		{
			this.FTimer.Interval = (uint)Value;
		}
		
		/// <summary>
		/// Returns the control given to the last StartPanning call; StopPanning does not clear it.
		/// </summary>
		[System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
		internal Elrevia.Vcl.TControl GetPanControl()
		{
			Elrevia.Vcl.TControl ReturnValue;
			ReturnValue = this.FPanControl;
			return ReturnValue;
		}
		
		/// <summary>
		/// Starts the window as a 1x1 window at (0,0). Style is overwritten with one fixed value
		/// rather than combined with the inherited style. The real bounds are set later by
		/// StartPanning through BoundsRect. The extended style bits are added only when
		/// NewStyleControls is true.
		/// </summary>
		protected internal override void CreateParams(ref Elrevia.Vcl.TCreateParams Params)
		{
			base.CreateParams(ref Params);
			Params.X = (int)((int)0);
			Params.Y = (int)((int)0);
			Params.Width = (int)((int)1);
			Params.Height = (int)((int)1);
			Params.Style = (uint)((uint)2147483648u);
			if (Elrevia.Vcl.Units.Controls.NewStyleControls)
			{
				Params.ExStyle = (uint)((uint)(((uint)0x00000080u) | ((uint)((uint)0x00080000u))));
			}
		}
		
		/// <summary>
		/// An OnUpdate handler may rewrite both the offset and the direction set, and UpdateCursor
		/// then uses both. With no handler, the offset is halved with integer division, which
		/// truncates toward zero, so (30,-17) becomes (15,-8).
		/// </summary>
		protected internal virtual void DoUpdate(ref Elrevia.Vcl.Units.Types.TPoint Delta, ref Elrevia.Vcl.TPanDirections CursorDirection)
		{
			Elrevia.Vcl.TUpdateEvent fOnUpdate;
			fOnUpdate = this.FOnUpdate;
			if (fOnUpdate != null)
			{
				fOnUpdate(this, ref Delta, ref CursorDirection);
			}
			else
			{
				Delta.X = (int)((Delta.X / 2));
				Delta.Y = (int)((Delta.Y / 2));
			}
		}
		
		/// <summary>
		/// Derives the allowed axes from two bits of the parent window's style: the first bit
		/// tested enables poHorizontal and the second enables poVertical. If neither is set, the
		/// result is empty and StartPanning returns false.
		/// </summary>
		protected internal virtual Elrevia.Vcl.TPanOptions GetPanOptions()
		{
			Elrevia.Vcl.TPanOptions ReturnValue;
			unchecked
			{
				System.Int32 GWLParams;
				Elrevia.Vcl.TPanOptions po;
				po = default(Elrevia.Vcl.TPanOptions);
				GWLParams = (int)(Elrevia.Vcl.Units.Windows.GetWindowLong(this.ParentWindow, Elrevia.Vcl.Units.Windows.GWL_STYLE));
				if ((GWLParams & 0x00100000) != 0)
				{
					po = (Elrevia.Vcl.TPanOptions)(po | Elrevia.Vcl.TPanOptions.poHorizontal);
				}
				
				if ((GWLParams & 0x00200000) != 0)
				{
					po = (Elrevia.Vcl.TPanOptions)(po | Elrevia.Vcl.TPanOptions.poVertical);
				}
				
				ReturnValue = (Elrevia.Vcl.TPanOptions)po;
			}
			return ReturnValue;
		}
		
		/// <summary>
		/// Mouse moves reach this window while it holds capture and only update the cursor;
		/// scrolling happens solely on timer ticks. The offset is computed the same way as in
		/// DoWheelTimer.
		/// </summary>
		protected internal override void MouseMove(Elrevia.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y)
		{
			base.MouseMove(Shift, X, Y);
			Elrevia.Vcl.Units.Types.TPoint Pt = Elrevia.Vcl.Units.Controls.Mouse.CursorPos;
			Elrevia.Vcl.Units.Windows.ScreenToClient(this.ParentWindow, ref Pt);
			Pt.Y = (int)(Pt.Y - this.FOrg.Y);
			Pt.X = (int)(Pt.X - this.FOrg.X);
			this.UpdateCursor(ref Pt);
		}
		
		protected internal override void Paint()
		{
			// Draws FImg at the top-left; StartPanning sizes the window to the image.
			this.Canvas.Draw(((System.Int32)0), ((System.Int32)0), (Elrevia.Vcl.TGraphic)this.FImg);
		}
		
		/// <summary>
		/// Maps the direction set to a cursor and applies it with SetCursor. Nothing is done when
		/// the set equals FDirection. Right is checked first: right+up gives crMouseRightUp, and
		/// right+up with down and left as well (the all-axis set) gives crMouseUpDiagRight.
		/// Right+left alone gives crMouseLeftRight, and up+down gives crMouseUpDown. An empty set
		/// still updates FDirection but returns without changing the cursor.
		/// </summary>
		protected internal virtual void SetPanCursor(Elrevia.Vcl.TPanDirections ADirection)
		{
			if (this.FDirection != ADirection)
			{
				this.FDirection = ADirection;
				Elrevia.Vcl.TCursor aCursor;
				if ((Elrevia.Vcl.TPanDirections.pdRight & ADirection) == Elrevia.Vcl.TPanDirections.pdRight)
				{
					aCursor = Elrevia.Vcl.TCursor.crMouseRight;
					if ((Elrevia.Vcl.TPanDirections.pdUp & ADirection) == Elrevia.Vcl.TPanDirections.pdUp)
					{
						aCursor = Elrevia.Vcl.TCursor.crMouseRightUp;
						if (((Elrevia.Vcl.TPanDirections.pdDown | Elrevia.Vcl.TPanDirections.pdLeft) & ADirection) == (Elrevia.Vcl.TPanDirections.pdDown | Elrevia.Vcl.TPanDirections.pdLeft))
						{
							aCursor = Elrevia.Vcl.TCursor.crMouseUpDiagRight;
						}
					}
					else
					{
						if ((Elrevia.Vcl.TPanDirections.pdDown & ADirection) == Elrevia.Vcl.TPanDirections.pdDown)
						{
							aCursor = Elrevia.Vcl.TCursor.crMouseRightDown;
						}
						else
						{
							if ((Elrevia.Vcl.TPanDirections.pdLeft & ADirection) == Elrevia.Vcl.TPanDirections.pdLeft)
							{
								aCursor = Elrevia.Vcl.TCursor.crMouseLeftRight;
							}
						}
					}
				}
				else
				{
					if ((Elrevia.Vcl.TPanDirections.pdLeft & ADirection) == Elrevia.Vcl.TPanDirections.pdLeft)
					{
						aCursor = Elrevia.Vcl.TCursor.crMouseLeft;
						if ((Elrevia.Vcl.TPanDirections.pdUp & ADirection) == Elrevia.Vcl.TPanDirections.pdUp)
						{
							aCursor = Elrevia.Vcl.TCursor.crMouseLeftUp;
						}
						else
						{
							if ((Elrevia.Vcl.TPanDirections.pdDown & ADirection) == Elrevia.Vcl.TPanDirections.pdDown)
							{
								aCursor = Elrevia.Vcl.TCursor.crMouseLeftDown;
							}
						}
					}
					else
					{
						if ((Elrevia.Vcl.TPanDirections.pdUp & ADirection) == Elrevia.Vcl.TPanDirections.pdUp)
						{
							aCursor = Elrevia.Vcl.TCursor.crMouseUp;
							if ((Elrevia.Vcl.TPanDirections.pdDown & ADirection) == Elrevia.Vcl.TPanDirections.pdDown)
							{
								aCursor = Elrevia.Vcl.TCursor.crMouseUpDown;
							}
						}
						else
						{
							if ((Elrevia.Vcl.TPanDirections.pdDown & ADirection) == Elrevia.Vcl.TPanDirections.pdDown)
							{
								aCursor = Elrevia.Vcl.TCursor.crMouseDown;
							}
							else
							{
								return;
							}
						}
					}
				}
				
				Elrevia.Vcl.Units.Windows.SetCursor(Elrevia.Vcl.Units.Forms.Screen.get_Cursors((short)aCursor));
			}
		}
		
		/// <summary>
		/// UpdateCursor scales and thresholds Pt first. Then, for each allowed non-zero axis, the
		/// parent receives Abs(offset)/DragThreshold scroll messages. Each message carries a code
		/// from cHorzCode or cVertCode, chosen by sign: index 1 for zero or negative, 0 for
		/// positive. For example, X = 15 with a threshold of 5 counts 2, 1, 0, giving three
		/// messages; X = 7 gives one.
		/// </summary>
		protected internal virtual void UpdateScroll(Elrevia.Vcl.Units.Types.TPoint Pt)
		{
			this.UpdateCursor(ref Pt);
			System.Int32 Count;
			System.Int16 Code;
			if (((this.PanOptions & Elrevia.Vcl.TPanOptions.poHorizontal) != 0) && (Pt.X != 0))
			{
				Code = (short)((short)(Elrevia.Vcl.kv.cHorzCode[((Pt.X <= 0) != false ? System.Convert.ToInt32(1) : System.Convert.ToInt32(0))]));
				for (Count = (int)((System.Math.Abs(Pt.X) / Elrevia.Vcl.Units.Controls.Mouse.DragThreshold) - 1); Count >= ((int)(0)); --Count)
				{
					Elrevia.Vcl.Units.Windows.SendMessage(this.ParentWindow, (uint)276u, ((System.IntPtr)(((System.UInt16)Code))), ((System.IntPtr)((System.IntPtr)(((System.IntPtr)0)))));
				}
			}
			
			// Same as the horizontal branch, using the vertical code table and message.
			if (((this.PanOptions & Elrevia.Vcl.TPanOptions.poVertical) != 0) && (Pt.Y != 0))
			{
				Code = (short)((short)(Elrevia.Vcl.kv.cVertCode[((Pt.Y <= 0) != false ? System.Convert.ToInt32(1) : System.Convert.ToInt32(0))]));
				for (Count = (int)((System.Math.Abs(Pt.Y) / Elrevia.Vcl.Units.Controls.Mouse.DragThreshold) - 1); Count >= ((int)(0)); --Count)
				{
					Elrevia.Vcl.Units.Windows.SendMessage(this.ParentWindow, (uint)277u, ((System.IntPtr)(((System.UInt16)Code))), ((System.IntPtr)((System.IntPtr)(((System.IntPtr)0)))));
				}
			}
		}
		
		/// <summary>
		/// Each message in the two case lists ends panning and is not passed to base.WndProc; every
		/// other message goes to base.WndProc. Splitting at 0x0201 only decides which switch holds
		/// a case.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, UnmanagedCode = true)]
		protected internal override void WndProc(ref Elrevia.Vcl.TMessage Msg)
		{
			System.Int32 _gci17;
			_gci17 = (int)((int)(Msg.Msg));
			if (_gci17 < ((int)(((System.Int32)0x0201))))
			{
				switch (_gci17)
				{
					case ((int)(((System.Int32)0x0008))):
					case ((int)(((System.Int32)0x001F))):
					{
						this.StopPanning();
						break;
					}
					
					default:
					{
						base.WndProc(ref Msg);
						break;
					}
					
				}
			}
			else
			{
				switch (_gci17)
				{
					case ((int)(((System.Int32)0x0201))):
					case ((int)(((System.Int32)0x0204))):
					case ((int)(((System.Int32)0x0207))):
					case ((int)(((System.Int32)0x020A))):
					case ((int)(((System.Int32)0x0215))):
					case ((int)(((System.Int32)0xB043))):
					case ((int)(((System.Int32)0xB104))):
					{
						this.StopPanning();
						break;
					}
					
					default:
					{
						base.WndProc(ref Msg);
						break;
					}
					
				}
			}
		}
		
		public TPanningWindow(System.ComponentModel.Component AOwner)
		: 
		base(AOwner)
		{
			unchecked
			{
				// Adds csOpaque and removes csPannable. The timer is created disabled at an
				// interval of 40, and its OnTimer handler is attached only in StartPanning.
				this.ControlStyle = (Elrevia.Vcl.TControlStyle)((Elrevia.Vcl.TControlStyle)(this.ControlStyle | Elrevia.Vcl.TControlStyle.csOpaque) & ~Elrevia.Vcl.TControlStyle.csPannable);
				this.Brush.Style = Elrevia.Vcl.TBrushStyle.bsClear;
				this.FTimer = new Elrevia.Vcl.TTimer(this);
				this.FTimer.Interval = (uint)((uint)40u);
				this.FTimer.Enabled = false;
				this.FImg = new Elrevia.Vcl.TIcon();
			}
		}
		
		/// <summary>
		/// Disposed_ turns repeat calls into no-ops. StopPanning runs before FTimer and FImg are
		/// freed, so capture, the saved screen cursor and the pan control's csPanning flag are
		/// restored first.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_)
			{
				this.StopPanning();
				this.FTimer.Free();
				this.FImg.Free();
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// FPanning is set only at the end of a successful StartPanning and cleared first thing in
		/// StopPanning.
		/// </summary>
		public override bool GetIsPanning()
		{
			bool ReturnValue;
			ReturnValue = this.FPanning;
			return ReturnValue;
		}
		
		[System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand, Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
		public override bool StartPanning([THandle] System.IntPtr AHandle, Elrevia.Vcl.TControl AControl)
		{
			bool ReturnValue;
			Elrevia.Vcl.TPanDirections CursorDirection;
			bool Result = false;
			this.FPanOptions = default(Elrevia.Vcl.TPanOptions);
			this.ParentWindow = ((System.IntPtr)AHandle);
			this.FPanControl = AControl;
			this.FPanOptions = this.GetPanOptions();
			if (this.FPanOptions != default(Elrevia.Vcl.TPanOptions))
			{
				Elrevia.Vcl.Units.Types.TPoint Pt = Elrevia.Vcl.Units.Controls.Mouse.CursorPos;
				Elrevia.Vcl.Units.Windows.ScreenToClient(this.ParentWindow, ref Pt);
				// The origin is stored in the parent's client coordinates, which DoWheelTimer and
				// MouseMove also use.
				this.FOrg = Pt;
				this.FLastPos = Elrevia.Vcl.Units.Types.Point((int)((int)0), (int)((int)0));
				((Elrevia.Vcl.TTimer)this.FTimer).set_OnTimer(new Elrevia.Vcl.TNotifyEvent(this.DoWheelTimer));
				this.FTimer.Enabled = true;
				this.FOldCursor = Elrevia.Vcl.Units.Forms.Screen.Cursor;
				this.FDirection = default(Elrevia.Vcl.TPanDirections);
				// The icon and the starting direction set follow the allowed axes: horizontal
				// only, vertical only, or both.
				if ((this.FPanOptions & Elrevia.Vcl.TPanOptions.poVertical) == 0)
				{
					this.FImg.Handle = ((System.IntPtr)((System.IntPtr)(Elrevia.Vcl.Units.Windows.LoadIcon(Elrevia.Vcl.Units.WinUtils.HInstance(), "VCL_EW"))));
					CursorDirection = (Elrevia.Vcl.TPanDirections)(Elrevia.Vcl.TPanDirections.pdLeft | Elrevia.Vcl.TPanDirections.pdRight);
				}
				else
				{
					if ((this.FPanOptions & Elrevia.Vcl.TPanOptions.poHorizontal) == 0)
					{
						this.FImg.Handle = ((System.IntPtr)((System.IntPtr)(Elrevia.Vcl.Units.Windows.LoadIcon(Elrevia.Vcl.Units.WinUtils.HInstance(), "VCL_NS"))));
						CursorDirection = (Elrevia.Vcl.TPanDirections)(Elrevia.Vcl.TPanDirections.pdUp | Elrevia.Vcl.TPanDirections.pdDown);
					}
					else
					{
						this.FImg.Handle = ((System.IntPtr)((System.IntPtr)(Elrevia.Vcl.Units.Windows.LoadIcon(Elrevia.Vcl.Units.WinUtils.HInstance(), "VCL_NESW"))));
						CursorDirection = (Elrevia.Vcl.TPanDirections)((Elrevia.Vcl.TPanDirections)(Elrevia.Vcl.TPanDirections.pdUp | Elrevia.Vcl.TPanDirections.pdDown) | Elrevia.Vcl.TPanDirections.pdLeft | Elrevia.Vcl.TPanDirections.pdRight);
					}
				}
				
				this.FImgWidth = this.FImg.Width;
				this.FImgHeight = this.FImg.Height;
				// Centres the icon on the cursor in client coordinates, then converts both corners
				// to screen coordinates. A 32x32 icon at client (100,60) gives (84,44)-(116,76)
				// before conversion. An odd width loses a pixel through integer halving.
				Elrevia.Vcl.Units.Types.TRect OwnerRect = Elrevia.Vcl.Units.Types.Rect((int)(Pt.X - this.FImgWidth / 2), (int)(Pt.Y - this.FImgHeight / 2), (int)(Pt.X + this.FImgWidth / 2), (int)(Pt.Y + this.FImgHeight / 2));
				Elrevia.Vcl.Units.Types.TPoint Pt2 = OwnerRect.TopLeft;
				Elrevia.Vcl.Units.Windows.ClientToScreen(this.ParentWindow, ref Pt2);
				OwnerRect.TopLeft = Pt2;
				Pt2 = OwnerRect.BottomRight;
				Elrevia.Vcl.Units.Windows.ClientToScreen(this.ParentWindow, ref Pt2);
				OwnerRect.BottomRight = Pt2;
				this.BoundsRect = OwnerRect;
				// Runs only after FImgWidth and FImgHeight are known, since the region is built
				// from them.
				this.MakeImageRegion();
				this.SetPanCursor(CursorDirection);
				// With capture, mouse moves and clicks come to this window: MouseMove updates the
				// cursor, and WndProc ends panning on the listed messages.
				Elrevia.Vcl.Units.Controls.SetCaptureControl(((Elrevia.Vcl.TControl)this));
				this.FPanning = true;
				if (this.PanControl != null)
				{
					this.PanControl.ControlState = this.PanControl.ControlState | Elrevia.Vcl.TControlState.csPanning;
				}
				
				this.Visible = true;
				Result = true;
			}
			
			ReturnValue = (bool)Result;
			return ReturnValue;
		}
		
		public override void StopPanning()
		{
			// FPanning is cleared before the other steps, so a second call, including one made
			// while these steps run, returns at once.
			if (this.FPanning)
			{
				this.FPanning = false;
				this.FTimer.Enabled = false;
				Elrevia.Vcl.Units.Controls.SetCaptureControl(((Elrevia.Vcl.TControl)null));
				// Puts back the screen cursor saved by StartPanning.
				Elrevia.Vcl.Units.Forms.Screen.Cursor = this.FOldCursor;
				if (this.PanControl != null)
				{
					this.PanControl.ControlState = (Elrevia.Vcl.TControlState)((Elrevia.Vcl.TControlState)((Elrevia.Vcl.TControlState)(this.PanControl.ControlState) & ~Elrevia.Vcl.TControlState.csPanning));
				}
				
				this.Visible = false;
				this.DestroyHandle();
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool IsPanning
		{
			get
			{
				bool ReturnValue;
				ReturnValue = this.GetIsPanning();
				return ReturnValue;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TControl PanControl
		{
			get
			{
				Elrevia.Vcl.TControl ReturnValue;
				ReturnValue = this.GetPanControl();
				return ReturnValue;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.Int32 PanInterval
		{
			get
			{
				System.Int32 ReturnValue;
				ReturnValue = this.GetPanInterval();
				return ReturnValue;
			}
			
			[param: System.Runtime.InteropServices.In]
			set
			{
				((Elrevia.Vcl.TPanningWindow)this).SetPanInterval(value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public Elrevia.Vcl.TPanOptions PanOptions
		{
			get
			{
				Elrevia.Vcl.TPanOptions ReturnValue;
				ReturnValue = this.GetPanOptions();
				return ReturnValue;
			}
		}
		
		/// <summary>
		/// Synchronized instance methods lock on this object while reading or writing FOnUpdate.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public Elrevia.Vcl.TUpdateEvent get_OnUpdate()
		{
			Elrevia.Vcl.TUpdateEvent ReturnValue;
			ReturnValue = this.FOnUpdate;
			return ReturnValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnUpdate(Elrevia.Vcl.TUpdateEvent Value)
		{
			this.FOnUpdate = Value;
		}
		
		/// <summary>
		/// Holds one handler only: add replaces any existing handler, and remove clears it only
		/// when that same delegate is passed.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event Elrevia.Vcl.TUpdateEvent OnUpdate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
                this.set_OnUpdate(value);
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.FOnUpdate == value)
				{
					this.set_OnUpdate(null);
				}
			}
		}
		
		/// <summary>
		/// Runs the IMouse unit's class constructor before TPanningWindow is first used.
		/// </summary>
		static TPanningWindow()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IMouse).TypeHandle);
		}
	}
}
