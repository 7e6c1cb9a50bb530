/*
 * Lays out a panel's child controls one after another in one of eight flow directions, wrapping to
 * a new row or column when a control would pass the client edge. The panel keeps its own list of
 * children in flow order: ControlListChanging adds and removes entries as controls join or leave,
 * SetControlIndex reorders them, and AlignControls walks that list to place each control. Changing
 * AutoWrap or FlowStyle, or reordering, calls Realign so the layout runs again. GetChildren
 * streams children in the same list order, and a nested factory creates panel instances for an
 * owner.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.ExtCtrls
{
    [TUnitName("Elrevia.Vcl.ExtCtrls")]
    public class TCustomFlowPanel : Elrevia.Vcl.TCustomPanel
    {
        /// <summary>
        /// Realigns only when the value actually changes, so setting the same value again does no
        /// layout work.
        /// </summary>
        internal void SetAutoWrap(bool Value)
        {
            if (FAutoWrap != Value)
            {
                FAutoWrap = Value;
                Realign();
            };
        }

        [ComVisible(false), CLSCompliant(false)]
        public class FlowPanelFactory : TCustomPanel.PanelFactoryBase
        {
            /// <summary>
            /// Records the panel type's handle and the panel factory's aza entry as this factory's
            /// parent before any instance is made.
            /// </summary>
            public FlowPanelFactory() : base()
            {
                base.FInstanceTypeHandle = typeof(Elrevia.Vcl.TCustomFlowPanel).TypeHandle;
                base.FClassParent = Elrevia.Vcl.TCustomPanel.PanelFactoryBase.aza;
            }

            /// <summary>
            /// Stores one shared factory in azc, then forces the panel's own static constructor to
            /// run so the unit's class setup happens first.
            /// </summary>
            static FlowPanelFactory()
            {
                Elrevia.Vcl.TCustomFlowPanel.FlowPanelFactory.azc = new Elrevia.Vcl.TCustomFlowPanel.FlowPanelFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TCustomFlowPanel).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return new Elrevia.Vcl.TCustomFlowPanel(AOwner);
            }
        }

        /// <summary>
        /// As with AutoWrap, a changed style triggers Realign; an unchanged one is ignored.
        /// </summary>
        internal void SetFlowStyle(TFlowStyle Value)
        {
            if (FFlowStyle != Value)
            {
                FFlowStyle = Value;
                Realign();
            };
        }

        /// <summary>
        /// Places every child in FControlList order starting from the corner the flow style names,
        /// moving along the main direction and wrapping when AutoWrap is on and the next control
        /// would reach the far edge.
        /// </summary>
        protected internal override void AlignControls(TControl AControl, ref TRect Rect)
        {
            TControl Control;
            int MaxWidth;
            int MaxHeight;
            int Count;
            int I;
            TPoint Position = default;
            TSize ControlSize = default;
            int DeltaY;
            int DeltaX;
            if (ControlCount > 0)
            {
                MaxWidth = 0;
                MaxHeight = 0;
                // With AutoSize on, the rect is rebuilt from the explicit size minus the border,
                // e.g. Width 200, client width 190, ExplicitWidth 150 gives a layout width of 140.
                AdjustClientRect(ref Rect);
                if (AutoSize)
                    Rect = Types.Rect(Rect.Left, Rect.Top,
                      Rect.Left + (ExplicitWidth -
                      (Width - (Rect.Right - Rect.Left))),
                      Rect.Top + (ExplicitHeight -
                      (Height - (Rect.Bottom - Rect.Top))));
                // Each pair of styles shares a starting corner, e.g. both left-right-top-bottom
                // and top-bottom-left-right start at the top-left.
                switch(FFlowStyle) 
                {
                case TFlowStyle.fsLeftRightTopBottom:
                case TFlowStyle.fsTopBottomLeftRight:
                    Position = Rect.TopLeft;
                    break;
                case TFlowStyle.fsRightLeftTopBottom:
                case TFlowStyle.fsTopBottomRightLeft:
                    Position = Types.Point(Rect.Right, Rect.Top);
                    break;
                case TFlowStyle.fsLeftRightBottomTop:
                case TFlowStyle.fsBottomTopLeftRight:
                    Position = Types.Point(Rect.Left, Rect.Bottom);
                    break;
                case TFlowStyle.fsRightLeftBottomTop:
                case TFlowStyle.fsBottomTopRightLeft:
                    Position = Rect.BottomRight;
                    break;
                };
                // A control being aligned that is not yet in the list gets one extra loop pass, so
                // it is placed after all listed children.
                if (AControl != null && FControlList.IndexOf(AControl) == -1)
                    Count = FControlList.Count - 1 + 1;
                else
                    Count = FControlList.Count - 1;
                for (I = 0; I <= Count; I++)
                {
                    Control = null;
                    if (I < FControlList.Count)
                        Control = FControlList[I] as TControl;
                    else if (AControl != null)
                        Control = AControl;
                    else
                        break;
                    // Hidden controls take no space unless a certain component-state bit is set on
                    // the panel.
                    if (Control?.Visible != false || ((int)TComponentHelper.get_ComponentState(this) & 0x10) != 0)
                    {
                        ControlSize.cx = Control.Margins.ControlWidth;
                        ControlSize.cy = Control.Margins.ControlHeight;
                        switch(FFlowStyle) 
                        {
                        case TFlowStyle.fsLeftRightTopBottom:
                        case TFlowStyle.fsLeftRightBottomTop:
                            // Wrap example: Rect left 0, right 100, controls 40 wide; the third
                            // starts at X 80, 80+40 >= 100, so X returns to Rect.Left and Y moves
                            // by the row's tallest height. The MaxWidth > 0 check keeps the first
                            // control of a row from wrapping.
                            if (MaxWidth > 0 && Position.X + ControlSize.cx >= Rect.Right && FAutoWrap)
                            {
                                Position.Y = Position.Y + MaxWidth * fa.YIncDir[(int)(byte)FFlowStyle];
                                MaxWidth = 0;
                                Position.X = Rect.Left;
                            };
                            break;
                        case TFlowStyle.fsRightLeftTopBottom:
                        case TFlowStyle.fsRightLeftBottomTop:
                            // Right-to-left styles step back by the control's width before placing
                            // it, so Position marks the control's left edge.
                            Position.X = Position.X - ControlSize.cx;
                            if (MaxWidth > 0 && Position.X <= Rect.Left && FAutoWrap)
                            {
                                Position.Y = Position.Y + MaxWidth * fa.YIncDir[(int)(byte)FFlowStyle];
                                MaxWidth = 0;
                                Position.X = Rect.Right - ControlSize.cx;
                            };
                            break;
                        case TFlowStyle.fsTopBottomLeftRight:
                        case TFlowStyle.fsTopBottomRightLeft:
                            if (MaxHeight > 0 && Position.Y + ControlSize.cy >= Rect.Bottom && FAutoWrap) 
                            {
                                Position.X = Position.X + MaxHeight * fa.XIncDir[(int)(byte)FFlowStyle];
                                MaxHeight = 0;
                                Position.Y = Rect.Top;
                            };
                            break;
                        case TFlowStyle.fsBottomTopLeftRight:
                        case TFlowStyle.fsBottomTopRightLeft:
                            // Bottom-to-top styles likewise step up by the control's height first.
                            Position.Y = Position.Y - ControlSize.cy;
                            if (MaxHeight > 0 && Position.Y <= Rect.Top && FAutoWrap)
                            {
                                Position.X = Position.X + MaxHeight * fa.XIncDir[(int)(byte)FFlowStyle];
                                MaxHeight = 0;
                                Position.Y = Rect.Bottom - ControlSize.cy;
                            };
                            break;
                        };
                        // The placement is offset from Position by the control's own height and
                        // width times per-style constants.
                        DeltaY = fa.YDeltaConst[(int)(byte)FFlowStyle] * ControlSize.cy;
                        DeltaX = fa.XDeltaConst[(int)(byte)FFlowStyle] * ControlSize.cx;
                        // MaxWidth holds the tallest control in the current row, the amount a
                        // horizontal flow advances on wrap; MaxHeight holds the widest in the
                        // current column for vertical flows.
                        if (ControlSize.cy > MaxWidth) 
                        {
                            MaxWidth = ControlSize.cy;
                        };
                        if (ControlSize.cx > MaxHeight)
                            MaxHeight = ControlSize.cx;
                        Control.Margins.SetControlBounds(Position.X + DeltaX,
                            Position.Y + DeltaY, ControlSize.cx, ControlSize.cy, false);
                        // Only left-to-right and top-to-bottom styles advance after placement; the
                        // reverse styles already moved before it.
                        switch(FFlowStyle) 
                        {
                        case TFlowStyle.fsLeftRightTopBottom:
                        case TFlowStyle.fsLeftRightBottomTop:
                            Position.X = Position.X + ControlSize.cx * fa.XIncDir[(int)(byte)FFlowStyle];
                            break;
                        case TFlowStyle.fsTopBottomLeftRight:
                        case TFlowStyle.fsTopBottomRightLeft:
                            Position.Y = Position.Y + ControlSize.cy * fa.YIncDir[(int)(byte)FFlowStyle];
                            break;
                        };
                    };
                };
                ControlsAligned();
            };
            // Runs even with no children, so an AutoSize panel can still resize.
            if (Showing)
                AdjustSize();
        }

        /// <summary>
        /// Keeps FControlList in step with the real children: a control inserted into this panel is
        /// appended once, and any other change removes it.
        /// </summary>
        protected internal override void ControlListChanging(bool Inserting,
          TControl Child, TWinControl AParent)
        {
            base.ControlListChanging(Inserting, Child, AParent);
            if (Inserting && object.Equals(AParent, this)) 
            {
                if (FControlList.IndexOf(Child) < 0)
                    FControlList.Add(Child);
            } 
            else
                FControlList.Remove(Child);
        }

        /// <summary>
        /// The list is created with false, which by Delphi's TObjectList convention means it does
        /// not free the children it holds; they stay with their owner.
        /// </summary>
        public TCustomFlowPanel(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FAutoWrap = true;
            FControlList = new TObjectList(false);
        }

        /// <summary>
        /// Disposed_ makes repeated calls harmless; the list is freed before the base dispose runs.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FControlList.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        [System.Security.Permissions.UIPermission(System.Security.Permissions.SecurityAction.LinkDemand,
          Window = System.Security.Permissions.UIPermissionWindow.AllWindows)]
        public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
        {
            // Walks the list in flow order with Count raised to an exclusive bound, handing Proc
            // only the children whose owner is Root.
            int I = 0;
            TControl Child;
            int Count = FControlList.Count - 1;
            int I1 = I;
            if (Count >= I1)
            {
                Count++;
                do
                {
                    Child = FControlList[I1] as TControl;
                    if (object.Equals(TComponentHelper.get_Owner(Child), Root))
                        Proc(Child);
                    I1++;
                } while (!(I1 == Count));
            }
        }

        public int GetControlIndex(TControl AControl)
        {
            int Result = FControlList.IndexOf(AControl);
            return Result;
        }

        /// <summary>
        /// Moves a control only if it is in the list, its index differs and the target is below the
        /// list count, then realigns to show the new order.
        /// </summary>
        public void SetControlIndex(TControl AControl, int Index)
        {
            int CuurentIndex = GetControlIndex(AControl);
            if (CuurentIndex > -1 && CuurentIndex != Index && Index < FControlList.Count) 
            {
                FControlList.Move(CuurentIndex, Index);
                Realign();
            };
        }

        [System.ComponentModel.Browsable(false)]
        public bool AutoWrap
        {
            get
            {
                bool Result = FAutoWrap;
                return Result;
            }
            set => SetAutoWrap(value);
        }

        [System.ComponentModel.Browsable(false)]
        public TFlowStyle FlowStyle
        {
            get
            {
                TFlowStyle Result = FFlowStyle;
                return Result;
            }
            set => SetFlowStyle(value);
        }

        /// <summary>
        /// Forces the ExtCtrls unit's class constructor to run before this class is used.
        /// </summary>
        static TCustomFlowPanel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
        }
    }
}
