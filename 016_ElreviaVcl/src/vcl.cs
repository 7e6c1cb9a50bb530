/*
 * Holds two ComCtrls helper types: a collection of cool bands tied to its cool bar, and a set of
 * six month-calendar colors tied to a calendar owner. TCoolBands creates TCoolBand items through
 * the base collection. It routes item changes to the cool bar's UpdateBand or UpdateBands, unless
 * a band is being created. TMonthCalColors keeps each color in a field and, through SetColor,
 * sends it to the owner's control once that control has a handle. Each type has a nested metaclass
 * with a shared Instance, and the static constructors run the ComCtrls unit's class constructor
 * before either type is first used.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl.Units;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The objects of this class implement the collection of cool bands. 
    /// </summary>
    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public partial class TCoolBands : TCollection
    {
        [CLSCompliant(false), ComVisible(false)]
        public partial class TCoolBandsClass : TCollection.TCollectionClass
        {
            /// <summary>
            /// The metaclass records TCoolBands as the type it creates and links to the base
            /// collection metaclass as its parent.
            /// </summary>
            public TCoolBandsClass()
            {
                this.FInstanceTypeHandle = typeof(TCoolBands).TypeHandle;
                this.FClassParent = TCollection.TCollectionClass.Instance;
            }

            /// <summary>
            /// Builds the single shared Instance, then forces the static constructor of TCoolBands
            /// to run, so that unit-level setup is done before the metaclass is used.
            /// </summary>
            static TCoolBandsClass()
            {
                Instance = new TCoolBands.TCoolBandsClass();
                RuntimeHelpers.RunClassConstructor(typeof(TCoolBands).TypeHandle);
            }

            /// <summary>
            /// Factory used through the metaclass; it simply constructs a new collection for the
            /// given cool bar.
            /// </summary>
            virtual public object Create(TCoolBar CoolBar)
            {
                return new TCoolBands(CoolBar);
            }
        }

        /// <summary>
        /// The base item is cast with as, so the result is null rather than an exception when the
        /// stored item is not a TCoolBand.
        /// </summary>
        internal TCoolBand GetItem(int Index)
        {
            return base.GetItem(Index) as TCoolBand;
        }

        internal void SetItem(int Index, TCoolBand Value)
        {
            base.SetItem(Index, Value);
        }

        /// <summary>
        /// Reports the cool bar as the owner of the collection, which ties the collection's owner
        /// chain to that bar.
        /// </summary>
        protected internal override MarshalByRefObject GetOwner()
        {
            return FCoolBar;
        }

        /// <summary>
        /// Forwards change notices to the cool bar while FCreatingBand is false; with the flag set,
        /// nothing is forwarded.
        /// </summary>
        protected internal override void Update(TCollectionItem Item)
        {
            if (!FCreatingBand)
            {
                // A specific item refreshes only its own band by index; a null item means the
                // whole collection changed, so all bands are refreshed.
                if (Item != null)
                {
                    FCoolBar.UpdateBand(Item.Index);
                }
                else
                {
                    FCoolBar.UpdateBands();
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one band has a non-empty FDDB and stops the scan there; an empty
        /// collection yields false.
        /// </summary>
        protected internal bool HaveGraphic()
        {
            bool Result = false;
            int I;
            int Last;

            for (I = 0, Last = base.Count - 1; I <= Last; I++)
            {
                if (!this[I].FDDB.Empty)
                {
                    Result = true;
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Passing the TCoolBand metaclass to the base constructor makes Add and the collection
        /// create TCoolBand items.
        /// </summary>
        public TCoolBands(TCoolBar CoolBar)
            : base(TCoolBand.TCoolBandClass.Instance)
        {
            FCoolBar = CoolBar;
            FCreatingBand = false;
            // The hashtable is created here and freed in Destroy.
            FCoolBandHashTable = new global::System.Collections.Hashtable();
        }

        /// <summary>
        /// The Disposed_ flag makes a second call do nothing; the hashtable is freed before the
        /// base collection is torn down.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                TObjectHelper.Free(FCoolBandHashTable);
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Adds through the base collection, which builds a TCoolBand from the metaclass given in
        /// the constructor, and casts the result.
        /// </summary>
        public TCoolBand Add()
        {
            return base.Add() as TCoolBand;
        }

        /// <summary>
        /// Linear search returning the first band whose FControl equals AControl, or null when none
        /// matches; since Object.Equals treats two nulls as equal, a null AControl matches a band
        /// whose FControl is null.
        /// </summary>
        public TCoolBand FindBand(TControl AControl)
        {
            TCoolBand Result;
            int I;
            int Last;

            for (I = 0, Last = base.Count - 1; I <= Last; I++)
            {
                if (Object.Equals((base.GetItem(I) as TCoolBand).FControl, AControl))
                {
                    Result = base.GetItem(I) as TCoolBand;
                    return Result;
                }
            }

            Result = null;
            return Result;
        }

        /// <summary>
        /// Specifies the cool bar the current collection belongs to. 
        /// </summary>
        [Browsable(false)]
        public TCoolBar CoolBar
        {
            get
            {
                return FCoolBar;
            }
        }

        /// <summary>
        /// Provides read/write access to a separate cool band in the current collection through its index. 
        /// </summary>
        [IndexerName("Items")]
        [Browsable(false)]
        public TCoolBand this[int Index]
        {
            get
            {
                return GetItem(Index);
            }

            set
            {
                SetItem(Index, value);
            }
        }
        static TCoolBands()
        {
            // Runs the ComCtrls unit's class constructor so its setup has happened before
            // TCoolBands is used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
    }

    [TUnitName("Elrevia.Vcl.ComCtrls")]
    public partial class TMonthCalColors : MarshalByRefObject, TCalendarColors
    {
        /// <summary>
        /// Index selects which of the six color fields receives Value, 0 through 5 in the same
        /// order as the properties; the field is updated even when the owner has no handle yet.
        /// </summary>
        internal void SetColor(int Index, TColor Value)
        {
            switch (Index)
            {
                case 0:

                    FBackColor = Value;

                    break;

                case 1:

                    FTextColor = Value;

                    break;

                case 2:

                    FTitleBackColor = Value;

                    break;

                case 3:

                    FTitleTextColor = Value;

                    break;

                case 4:

                    FMonthBackColor = Value;

                    break;

                case 5:

                    FTrailingTextColor = Value;

                    break;
            }

            // Without an allocated handle only the field changes; with one, the color is converted
            // to RGB and sent together with the control's matching entry from ColorIndex.
            if (Owner.HandleAllocated())
            {
                Owner.MsgSetCalColors(Elrevia.Vcl.Units.ComCtrls.ColorIndex[Index], (TColor)Elrevia.Vcl.Units.Graphics.ColorToRGB(Value));
            }
        }

        /// <summary>
        /// Pushes all six stored colors back through SetColor, so each is re-sent to the owner's
        /// control when its handle is allocated.
        /// </summary>
        internal void SetAllColors()
        {
            SetColor(0, FBackColor);
            SetColor(1, FTextColor);
            SetColor(2, FTitleBackColor);
            SetColor(3, FTitleTextColor);
            SetColor(4, FMonthBackColor);
            SetColor(5, FTrailingTextColor);
        }

        /// <summary>
        /// Sets up the persistent base state and the owner, then assigns the starting value of each
        /// of the six colors.
        /// </summary>
        public TMonthCalColors(TCommonCalendar AOwner)
        {
            TPersistentHelper.Create(this);
            Owner = AOwner;
            FBackColor = unchecked((TColor)(-16777211));
            FTextColor = unchecked((TColor)(-16777208));
            FTitleBackColor = unchecked((TColor)(-16777214));
            FTitleTextColor = unchecked((TColor)16777215);
            FMonthBackColor = unchecked((TColor)16777215);
            FTrailingTextColor = unchecked((TColor)(-16777197));
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class TMonthCalColorsClass : TClass
        {
            /// <summary>
            /// Records TMonthCalColors as the type this metaclass creates; unlike the cool bands
            /// metaclass, no parent is set here.
            /// </summary>
            public TMonthCalColorsClass()
            {
                this.FInstanceTypeHandle = typeof(TMonthCalColors).TypeHandle;
            }

            /// <summary>
            /// Builds the shared Instance and then forces TMonthCalColors' own static constructor,
            /// so the unit setup runs before first use.
            /// </summary>
            static TMonthCalColorsClass()
            {
                Instance = new TMonthCalColors.TMonthCalColorsClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMonthCalColors).TypeHandle);
            }

            virtual public object Create(TCommonCalendar AOwner)
            {
                return new TMonthCalColors(AOwner);
            }
        }

        /// <summary>
        /// The source's class name, or "nil" for a null source, is computed first because the error
        /// message needs it.
        /// </summary>
        virtual public void Assign(MarshalByRefObject Source)
        {
            string str;

            if (Source == null)
            {
                str = "nil";
            }
            else
            {
                str = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(Source));
            }

            // Any source that is null or not a TMonthCalColors raises EConvertError, formatted
            // from the SAssignError resource with the source name and this object's class name.
            if ((Source == null) || (!(Source is TMonthCalColors)))
            {
                throw ExceptionHelper.CreateResFmt(EConvertError.EConvertErrorClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SAssignError"), new object[]
                {
                    str,
                    ClassName(Elrevia.Delphi.Units.System.ClassOf(this) as TMonthCalColors.TMonthCalColorsClass)
                });
            }

            // Colors are copied straight into the fields, not through the setters, so nothing is
            // sent to the owner's control here; SetAllColors would do that.
            FBackColor = (Source as TMonthCalColors).BackColor;
            FTextColor = (Source as TMonthCalColors).TextColor;
            FTitleBackColor = (Source as TMonthCalColors).TitleBackColor;
            FTitleTextColor = (Source as TMonthCalColors).TitleTextColor;
            FMonthBackColor = (Source as TMonthCalColors).MonthBackColor;
            FTrailingTextColor = (Source as TMonthCalColors).TrailingTextColor;
        }

        /// <summary>
        /// Specifies the background color used by the month calendar control. 
        /// </summary>
        [DefaultValue(unchecked((int)0xff000005))]
        [Browsable(true)]
        public TColor BackColor
        {
            get
            {
                return FBackColor;
            }

            set
            {
                // Each setter goes through SetColor with its fixed index, here 0, so the value is
                // also sent to the calendar when it has a handle.
                SetColor(0, value);
            }
        }

        /// <summary>
        /// Specifies the foreground of text used by the month calendar control. 
        /// </summary>
        [DefaultValue(unchecked((int)0xff000008))]
        [Browsable(true)]
        public TColor TextColor
        {
            get
            {
                return FTextColor;
            }

            set
            {
                SetColor(1, value);
            }
        }

        /// <summary>
        /// Specifies the color for the background of the top and bottom bands of the calendar.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(unchecked((int)0xff000002))]
        public TColor TitleBackColor
        {
            get
            {
                return FTitleBackColor;
            }

            set
            {
                SetColor(2, value);
            }
        }

        /// <summary>
        /// Specifies the color for the foreground of the text in the top band of the calendar.
        /// </summary>
        [DefaultValue(16777215)]
        [Browsable(true)]
        public TColor TitleTextColor
        {
            get
            {
                return FTitleTextColor;
            }

            set
            {
                SetColor(3, value);
            }
        }

        /// <summary>
        /// Specifies the color for the background of the month area.
        /// </summary>
        [DefaultValue(16777215)]
        [Browsable(true)]
        public TColor MonthBackColor
        {
            get
            {
                return FMonthBackColor;
            }

            set
            {
                SetColor(4, value);
            }
        }

        /// <summary>
        /// Specifies the color for the foreground of the trailing day text outside the current month.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(unchecked((int)0xff000013))]
        public TColor TrailingTextColor
        {
            get
            {
                return FTrailingTextColor;
            }

            set
            {
                SetColor(5, value);
            }
        }

        /// <summary>
        /// Default behavior comes from TPersistentHelper; subclasses can override this virtual
        /// method.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        /// <summary>
        /// The explicit interface member forwards to the virtual method, so an override also
        /// applies to calls made through TCalendarColors.
        /// </summary>
        void TCalendarColors.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        /// <summary>
        /// Forwards to the virtual DefineProperties so a filer reaching this object through the
        /// interface sees any override.
        /// </summary>
        void TCalendarColors.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        /// <summary>
        /// Interface callers get the same owner as the virtual GetOwner, which by default comes
        /// from TPersistentHelper.
        /// </summary>
        MarshalByRefObject TCalendarColors.GetOwner()
        {
            return GetOwner();
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Release goes through TObjectHelper rather than a Destroy override on this class.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class functions below take the metaclass as Self and forward it to TObjectHelper, so
        /// they describe the class and need no instance.
        /// </summary>
        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(TMonthCalColors.TMonthCalColorsClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(TMonthCalColors.TMonthCalColorsClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(MethodKind.mkClassFunction)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TMonthCalColors.TMonthCalColorsClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static Type ClassInfo(TMonthCalColors.TMonthCalColorsClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(TMonthCalColors.TMonthCalColorsClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static MemberInfo MethodAddress(TMonthCalColors.TMonthCalColorsClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(TMonthCalColors.TMonthCalColorsClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// FieldAddress and Dispatch are instance methods that pass this object to TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TMonthCalColors()
        {
            // Runs the ComCtrls unit's class constructor so its setup, including data such as the
            // ColorIndex table used by SetColor, exists before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
        }
    }
}
