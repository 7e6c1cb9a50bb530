/*
 * Wraps a native progress bar window and keeps Min, Max, Position, Step, Orientation and Smooth in
 * fields while no window handle exists, then sends window messages to the control once one does.
 * F32BitMode is set once in the constructor and picks between two message sets. In that mode the
 * range is sent as two full ints. Otherwise it is packed into 16-bit halves, and every value is
 * checked against 0..0xFFFF. CreateWnd pushes the cached range, step and position into each new
 * window, and DestroyWnd first copies the live position back into FPosition, so settings survive
 * the RecreateWnd that Orientation and Smooth changes trigger. The nested wt class builds
 * instances from an owner, and most of the remaining members forward inherited properties and
 * events to the base unchanged.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi.Units;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
    public class TProgressBar : TWinControl
    {
        /// <summary>
        /// Class-level companion for TProgressBar. Its instance constructor records TProgressBar's
        /// type handle, and its factory method builds a TProgressBar for a given owner. SetParams
        /// casts ClassOfObject(this) to this type to get the class name for its error text.
        /// </summary>
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class wt : TWinControl.lm
        {
            /// <summary>
            /// Each wt points at TProgressBar's type handle and names TWinControl.lm.apf as its
            /// parent, linking this class record under the base control's record.
            /// </summary>
            public wt()
            {
                FInstanceTypeHandle = typeof(TProgressBar).TypeHandle;
                FClassParent = TWinControl.lm.apf;
            }

            /// <summary>
            /// Runs once before wt is first used. It stores a new wt in bae and then forces
            /// TProgressBar's static constructor, which in turn forces the ComCtrls one, so the
            /// whole chain is initialized before any instance is made through this class record.
            /// </summary>
            static wt()
            {
                bae = new TProgressBar.wt();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TProgressBar).TypeHandle);
            }

            /// <summary>
            /// Creates a TProgressBar owned by AOwner and returns it as object, so code that holds
            /// only the class record can still instantiate the control.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                System.Object result = new TProgressBar(AOwner);
                return result;
            }
        }

        /// <summary>
        /// Reads from the live window only when a handle exists and 32-bit mode is on. Otherwise,
        /// including every 16-bit case, it returns the cached FMin. GetMax sends the same message
        /// with 0 in place of the 1 used here.
        /// </summary>
        internal int GetMin()
        {
            int result;
            // HandleAllocated is tested first. In 16-bit mode the bounds are always answered from
            // the cache, even while a window exists.
            if (HandleAllocated() && F32BitMode)
            {
                result = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x407, 1, 0);
            }
            else
            {
                result = FMin;
            }
            return result;
        }

        /// <summary>
        /// Mirrors GetMin: same conditions, same message, but with 0 as the first parameter. FMax
        /// is returned when there is no handle or the control is not in 32-bit mode.
        /// </summary>
        internal int GetMax()
        {
            int result;
            if (HandleAllocated() && F32BitMode)
            {
                result = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x407, 0, 0);
            }
            else
            {
                result = FMax;
            }
            return result;
        }

        /// <summary>
        /// Unlike Min and Max, Position is read from the window whenever a handle exists, in either
        /// mode. This is needed because SetPosition does not update FPosition while a window is
        /// present, so the field is current only before the first CreateWnd and after DestroyWnd.
        /// </summary>
        internal int GetPosition()
        {
            int result;
            if (HandleAllocated())
            {
                if (F32BitMode)
                {
                    result = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x408, 0, 0);
                }
                else
                {
                    // In 16-bit mode the position is fetched with the same message StepBy sends,
                    // passing a delta of 0. The call's return value is taken as the position.
                    result = Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x403, 0, 0);
                }
            }
            else
            {
                result = FPosition;
            }
            return result;
        }

        /// <summary>
        /// The one place where Min and Max are validated and applied together. SetMin and SetMax
        /// both route here, each passing the other bound from the cached fields.
        /// </summary>
        internal void SetParams(int AMin, int AMax)
        {
            // Equal bounds are accepted; only a strictly inverted range raises EInvalidOperation.
            // Example: with Min 0 and Max 100, setting Min to 150 gives AMin 150 > AMax 100 and
            // throws. To move the range to 200..300, set Max first, then Min.
            if (AMax < AMin)
            {
                EInvalidOperation.__n2638342b4b50bc1af2eb73ee kind = EInvalidOperation.__n2638342b4b50bc1af2eb73ee.Instance;
                // The message text is loaded from a resource by key and filled in by CreateFmt
                // with the single argument built below.
                string format = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SPropertyOutOfRange");
                object[] args = new object[1];
                args[0] = TControl.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(this) as TProgressBar.wt);
                throw EInvalidOperation.CreateFmt(kind, format, args);
            }
            // In 16-bit mode each bound must fit in 16 bits, so both are checked against 0..0xFFFF
            // and out-of-range values are reported through ProgressLimitError. 32-bit mode skips
            // this check.
            if (!F32BitMode)
                if (AMin < 0 || AMin > 0xFFFF || AMax < 0 || AMax > 0xFFFF)
                    Elrevia.Vcl.Units.ComCtrls.ProgressLimitError();
            // Nothing is sent or stored when both bounds match the cached fields, so assigning the
            // same range again costs no messages.
            if (FMin != AMin || FMax != AMax)
            {
                if (HandleAllocated())
                {
                    if (F32BitMode)
                    {
                        // In 32-bit mode the two bounds travel as separate full int parameters.
                        Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x406, AMin, AMax);
                    }
                    else
                    {
                        // Packs the minimum into the low 16 bits and the maximum into the high 16
                        // bits of one int. Example: AMin 0, AMax 100 gives 0 | (100 << 16) =
                        // 6553600.
                        Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x401, 0, (ushort)AMin | ((ushort)AMax << 16));
                    }
                    // This comparison runs before FMin is overwritten below. When the minimum is
                    // lowered, the position is also set to the new minimum, using the message
                    // SetPosition sends. Moving it after the assignments would make the test
                    // always false.
                    if (FMin > AMin)
                    {
                        Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x402, AMin, 0);
                    }
                }
                // The fields are updated whether or not a handle exists, so CreateWnd can later
                // push them into a new window and GetMin and GetMax can answer without one.
                FMin = AMin;
                FMax = AMax;
            }
        }

        /// <summary>
        /// Keeps the current FMax, so a new minimum above it makes SetParams throw.
        /// </summary>
        internal void SetMin(int Value)
        {
            SetParams(Value, FMax);
        }

        /// <summary>
        /// Keeps the current FMin, so a new maximum below it makes SetParams throw.
        /// </summary>
        internal void SetMax(int Value)
        {
            SetParams(FMin, Value);
        }

        /// <summary>
        /// Position is not checked against Min or Max here. Only the 16-bit limit is enforced, and
        /// in 32-bit mode any int is accepted.
        /// </summary>
        internal void SetPosition(int Value)
        {
            if (!F32BitMode)
                if (Value < 0 || Value > 0xFFFF)
                    Elrevia.Vcl.Units.ComCtrls.ProgressLimitError();
            // With a handle, the value goes straight to the window and FPosition is left stale
            // until DestroyWnd refreshes it. Without a handle, the value is cached and CreateWnd
            // replays it through the Position setter.
            if (HandleAllocated())
            {
                Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x402, Value, 0);
            }
            else
            {
                FPosition = Value;
            }
        }

        /// <summary>
        /// Stores the step even without a handle, because CreateWnd re-sends FStep to every new
        /// window. With a handle it is also sent at once. An unchanged value sends nothing.
        /// </summary>
        internal void SetStep(int Value)
        {
            if (Value != FStep)
            {
                FStep = Value;
                if (HandleAllocated())
                {
                    Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x404, FStep, 0);
                }
            }
        }

        /// <summary>
        /// Orientation is a window style bit applied in CreateParams, so a change needs
        /// RecreateWnd. The field is stored first so the new window picks it up, and an unchanged
        /// value skips recreation entirely.
        /// </summary>
        internal void SetOrientation(TProgressBarOrientation Value)
        {
            if (FOrientation != Value)
            {
                FOrientation = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Same pattern as SetOrientation: Smooth is a style bit read in CreateParams, so it must
        /// be stored before RecreateWnd rebuilds the window.
        /// </summary>
        internal void SetSmooth(bool Value)
        {
            if (FSmooth != Value)
            {
                FSmooth = Value;
                RecreateWnd();
            }
        }

        /// <summary>
        /// Builds on the base creation parameters, switches the window class to the native progress
        /// control, then ORs in style bits. Example: vertical and smooth together give Style | 0x04
        /// | 0x01, that is Style | 0x05.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            // Common controls are initialized here only in 16-bit mode. In 32-bit mode the
            // constructor's InitCommonControl call has already returned true.
            if (!F32BitMode)
                Elrevia.Vcl.Units.CommCtrl.InitCommonControls();
            base.CreateParams(ref Params);
            CreateSubClass(ref Params, "msctls_progress32");
            if (FOrientation == TProgressBarOrientation.pbVertical)
            {
                Params.Style = Params.Style | 0x04;
            }
            if (FSmooth)
            {
                Params.Style = Params.Style | 0x01;
            }
        }

        /// <summary>
        /// Runs for the first window and for every recreation. After the base creates the handle,
        /// it replays the cached range, step and position, so nothing set while no handle existed
        /// is lost.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            if (F32BitMode)
            {
                Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x406, FMin, FMax);
            }
            else
            {
                // Both bounds are cut to 16 bits before packing; SetParams checks them against
                // 0..0xFFFF in this mode. Example: FMin 10, FMax 200 gives 10 | (200 << 16) =
                // 13107210.
                ushort LMin = (System.UInt16)FMin;
                ushort LMax = (System.UInt16)FMax;
                int Param = LMin | (LMax << 16);
                Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x401, 0, Param);
            }
            // Step is sent every time, because FStep always holds the current value.
            Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x404, FStep, 0);
            // The Position setter runs SetPosition, which now sees a handle and sends FPosition to
            // the window. It also reapplies the 16-bit limit check. The range has already been
            // sent by this point.
            Position = FPosition;
        }

        /// <summary>
        /// Reads Position while the handle still exists, so GetPosition queries the window, and
        /// saves the result in FPosition before the base destroys the window. Swapping the two
        /// lines would save the stale cached value, since GetPosition would then fall back to
        /// FPosition itself.
        /// </summary>
        protected internal override void DestroyWnd()
        {
            FPosition = Position;
            base.DestroyWnd();
        }

        /// <summary>
        /// F32BitMode comes from InitCommonControl(32), and nothing in this class writes it again.
        /// It therefore fixes the message set and range checks for the life of the control. Min 0,
        /// Max 100 and Step 10 match the DefaultValue attributes on those properties.
        /// </summary>
        public TProgressBar(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            F32BitMode = Elrevia.Vcl.Units.ComCtrls.InitCommonControl(32);
            Width = 150;
            // Height is taken from a system metric rather than a fixed number.
            Height = Elrevia.Vcl.Units.Windows.GetSystemMetrics(20);
            FMin = 0;
            FMax = 100;
            FStep = 10;
            FOrientation = TProgressBarOrientation.pbHorizontal;
        }

        /// <summary>
        /// Does nothing without a handle and changes no cached state. A step requested before the
        /// window exists is therefore dropped, not replayed by CreateWnd.
        /// </summary>
        public void StepIt()
        {
            if (HandleAllocated())
            {
                Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x405, 0, 0);
            }
        }

        /// <summary>
        /// Same no-handle behaviour as StepIt. Delta is passed on unchecked in both modes, unlike
        /// values given to SetPosition.
        /// </summary>
        public void StepBy(int Delta)
        {
            if (HandleAllocated())
            {
                Elrevia.Vcl.Units.ComCtrls.SendMessage(Handle, 0x403, Delta, 0);
            }
        }

        /// <summary>
        /// From here down, the published members forward unchanged to the inherited ones and only
        /// add BrowsableAttribute and DefaultValueAttribute for designers. Min, Max, Position,
        /// Orientation, Smooth and Step are the exceptions and use this class's own logic.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public TAlign Align
        {
            get
            {
                TAlign result = base.Align;
                return result;
            }
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// Anchors, Enabled, Hint, ShowHint and Visible are republished as SpecialName get_ and
        /// set_ methods, plus a stored_ method that returns the base's stored_ result, instead of
        /// as C# properties.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public TAnchors get_Anchors()
        {
            TAnchors result = base.Anchors;
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            bool result = base.stored_Anchors();
            return result;
        }

        [System.ComponentModel.DefaultValueAttribute(0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TBorderWidth BorderWidth
        {
            get
            {
                TBorderWidth result = base.BorderWidth;
                return result;
            }
            set
            {
                base.BorderWidth = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute((short)(-12))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TCursor DragCursor
        {
            get
            {
                TCursor result = base.DragCursor;
                return result;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public TDragKind DragKind
        {
            get
            {
                TDragKind result = base.DragKind;
                return result;
            }
            set
            {
                base.DragKind = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public TDragMode DragMode
        {
            get
            {
                TDragMode result = base.DragMode;
                return result;
            }
            set
            {
                base.DragMode = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Enabled()
        {
            bool result = base.Enabled;
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public bool stored_Enabled()
        {
            bool result = base.stored_Enabled();
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public System.String get_Hint()
        {
            System.String result = base.Hint;
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Hint(System.String Value)
        {
            base.Hint = Value;
        }

        public bool stored_Hint()
        {
            bool result = base.stored_Hint();
            return result;
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = base.Constraints;
                return result;
            }
            [param: System.Runtime.InteropServices.In()]
            set
            {
                base.Constraints = value;
            }
        }

        /// <summary>
        /// Reading may query the live window (see GetMin). Writing goes through SetParams and
        /// throws when the value exceeds the current Max.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int Min
        {
            get
            {
                int result = GetMin();
                return result;
            }
            set
            {
                SetMin(value);
            }
        }

        /// <summary>
        /// Writing throws when the value is below the current Min. Reading follows GetMax's
        /// window-or-cache rule.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(100)]
        public int Max
        {
            get
            {
                int result = GetMax();
                return result;
            }
            set
            {
                SetMax(value);
            }
        }

        /// <summary>
        /// The getter returns the field, which SetOrientation keeps current. The setter may
        /// recreate the window.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TProgressBarOrientation Orientation
        {
            get
            {
                TProgressBarOrientation result = FOrientation;
                return result;
            }
            set
            {
                SetOrientation(value);
            }
        }

        [System.ComponentModel.DefaultValueAttribute((short)(-1))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public bool ParentShowHint
        {
            get
            {
                bool result = base.ParentShowHint;
                return result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu result = base.PopupMenu;
                return result;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        /// <summary>
        /// Reading sends a message whenever a handle exists. Writing before a handle exists only
        /// caches the value until CreateWnd.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int Position
        {
            get
            {
                int result = GetPosition();
                return result;
            }
            set
            {
                SetPosition(value);
            }
        }

        /// <summary>
        /// Like Orientation, the getter reads the field, and a change recreates the window.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public bool Smooth
        {
            get
            {
                bool result = FSmooth;
                return result;
            }
            set
            {
                SetSmooth(value);
            }
        }

        /// <summary>
        /// The getter returns the cached FStep, which SetStep updates before sending it to the
        /// window.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute(10)]
        public int Step
        {
            get
            {
                int result = FStep;
                return result;
            }
            set
            {
                SetStep(value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool get_ShowHint()
        {
            bool result = base.ShowHint;
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            bool result = base.stored_ShowHint();
            return result;
        }

        [System.ComponentModel.DefaultValueAttribute((short)(-1))]
        [System.ComponentModel.BrowsableAttribute(true)]
        public TTabOrder TabOrder
        {
            get
            {
                TTabOrder result = base.TabOrder;
                return result;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DefaultValueAttribute((short)0)]
        public bool TabStop
        {
            get
            {
                bool result = base.TabStop;
                return result;
            }
            set
            {
                base.TabStop = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Visible()
        {
            bool result = base.Visible;
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            bool result = base.stored_Visible();
            return result;
        }

        /// <summary>
        /// Event wrappers from here on come in sets of three: get_ and set_ methods plus an event
        /// whose add and remove forward to the base. All are marked Synchronized, so each call
        /// holds the lock on this instance while it runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent result = base.get_OnContextPopup();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        /// <summary>
        /// Adding or removing a handler here changes the base event's handler list directly, so
        /// handlers are shared with code that uses the base member.
        /// </summary>
        public event TContextPopupEvent OnContextPopup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnContextPopup += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnContextPopup -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = base.get_OnDragDrop();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public event TDragDropEvent OnDragDrop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragDrop += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragDrop -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = base.get_OnDragOver();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public event TDragOverEvent OnDragOver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnDragOver += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnDragOver -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent result = base.get_OnEndDock();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public event TEndDragEvent OnEndDock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDock += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDock -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = base.get_OnEndDrag();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public event TEndDragEvent OnEndDrag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnEndDrag += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEndDrag -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = base.get_OnEnter();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public event TNotifyEvent OnEnter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnEnter += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnEnter -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = base.get_OnExit();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public event TNotifyEvent OnExit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnExit += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnExit -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent result = base.get_OnMouseActivate();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }

        public event TMouseActivateEvent OnMouseActivate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseActivate += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseActivate -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            TMouseEvent result = base.get_OnMouseDown();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public event TMouseEvent OnMouseDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseDown += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseDown -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseEnter()
        {
            TNotifyEvent result = base.get_OnMouseEnter();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }

        public event TNotifyEvent OnMouseEnter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseEnter += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseEnter -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseLeave()
        {
            TNotifyEvent result = base.get_OnMouseLeave();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }

        public event TNotifyEvent OnMouseLeave
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseLeave += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseLeave -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent result = base.get_OnMouseMove();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public event TMouseMoveEvent OnMouseMove
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseMove += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseMove -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            TMouseEvent result = base.get_OnMouseUp();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public event TMouseEvent OnMouseUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnMouseUp += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnMouseUp -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent result = base.get_OnStartDock();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public event TStartDockEvent OnStartDock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDock += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDock -= value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent result = base.get_OnStartDrag();
            return result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        /// <summary>
        /// Like every wrapper above, this adds no handling of its own and relies entirely on the
        /// base event.
        /// </summary>
        public event TStartDragEvent OnStartDrag
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                base.OnStartDrag += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                base.OnStartDrag -= value;
            }
        }

        /// <summary>
        /// Forces the ComCtrls class constructor to run before TProgressBar's static state is used,
        /// since the instance code calls ComCtrls routines throughout.
        /// </summary>
        static TProgressBar()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
    }
}
