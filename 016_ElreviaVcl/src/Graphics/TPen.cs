using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
    /// <summary>
    /// <c>TPen</c> defines the settings used to draw an outline or border.
    /// </summary>
    /// <remarks>
    /// TPen is a pen object that specifies the way lines are drawn in Windows,
    /// including their color, width, and style. Use <c>TPen</c> objects with
    /// <see cref="TCanvas"/> methods to draw lines on a canvas.
    /// </remarks>
    public partial class TPen : TGraphicsObject
    {
        /// <exclude/>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class MetaClass : TGraphicsObject.MetaClass
        {
            /// <summary>
            /// Single shared metaclass for pens, parented to the graphics object metaclass.
            /// </summary>
            internal static new readonly MetaClass Instance = new MetaClass();
            static MetaClass() => RuntimeHelpers.RunClassConstructor(typeof(TPen).TypeHandle);

            /// <exclude/>
            public MetaClass() {
                FInstanceTypeHandle = typeof(TPen).TypeHandle;
                FClassParent = TGraphicsObject.MetaClass.Instance;
            }

            /// <exclude/>
            public override System.Object CreateInstance() {
                return new TPen();
            }
        } //class MetaClass

        internal TPenMode wq;

        /// <summary>
        /// Runs the Unit class constructor first, because the constructor reads Unit.GPenList and
        /// Unit.CreateDefaultPen.
        /// </summary>
        static TPen() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        /// <summary>
        /// The color of the pen.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(0)]
        public TColor Color
        {
            get { return GetColor(); }
            set { SetColor(value); }
        }

        /// <summary>
        /// The Windows handle of the pen.
        /// </summary>
        [Browsable(false)]
        public uint /*HPEN*/ Handle
        {
            [return: Windows.HPEN]
            get { return GetHandle(); }
            [param: Windows.HPEN]
            set { SetHandle(value); }
        }

        /// <summary>
        /// Mode specifies how the contents of the pen object are combined with the
        /// object's immediate background.
        /// </summary>
        /// <remarks>
        /// Changing the pen color or style does not affect the mode property.
        /// </remarks>
        [DefaultValue((short)4)]
        [Browsable(true)]
        public TPenMode Mode
        {
            get { return wq; }
            set { SetMode(value); }
        }

        /// <summary>
        /// Specifies the style of the lines drawn with the pen.
        /// </summary>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TPenStyle Style
        {
            get { return GetStyle(); }
            set { SetStyle(value); }
        }

        /// <summary>
        /// Specifies the width of the pen. Negative values are ignored.
        /// </summary>
        [DefaultValue(1)]
        [Browsable(true)]
        public int Width
        {
            get { return GetWidth(); }
            set { SetWidth(value); }
        }

        /// <summary>
        /// Create an instance of a pen object.
        /// </summary>
        public TPen()
        {
            wo = Unit.GPenList.EnterResource(Unit.CreateDefaultPen());
            // Mode lives on the pen itself, not in the cached pen data, so it is kept apart from
            // color and style and copied separately in Assign.
            wq = TPenMode.pmCopy;
        }

        /// <summary>
        /// Copy the properties of the Source object to Dest object.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TPen)
            {
                TPen Pen = (TPen)Source;
                // Both pens are locked, this one first, so data and mode are copied together.
                Lock();
                try
                {
                    Pen.Lock();
                    try
                    {
                        SetData((TPenData)Pen.wo);
                        SetMode(Pen.wq);
                    } 
                    finally
                    {
                        Pen.Unlock();
                    }
                } 
                finally
                {
                    Unlock();
                }
            } 
            else
                base.Assign(Source);
        }

        internal TPenData CopyData()
        {
            return ((TPenData)wo).Clone();
        }

        internal void SetData(TPenData Info)
        {
            // Unlike the font, pen data is swapped under the owner lock here, since callers other
            // than Assign reach it as well.
            Lock();
            try
            {
                TResData Res = Unit.GPenList.EnterResource(Info);
                // Changed fires only when the cache returns a different entry than the one held
                // now.
                if (!object.Equals(Res, wo))
                {
                    wo = Res;
                    Changed();
                }
            } 
            finally
            {
                Unlock();
            }
        }

        /// <exclude/>
        protected internal TColor GetColor()
        {
            return ((TPenData)wo).Color;
        }

        /// <exclude/>
        protected internal void SetColor([In] TColor Value)
        {
            TPenData NewInfo = CopyData();
            NewInfo.Color = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        [return: Windows.HPEN]
        protected internal uint /*HPEN*/ GetHandle()
        {
            TPenData Info = (TPenData)wo;
            Windows.tagLOGPEN LogPen = new Windows.tagLOGPEN();
            // Double-checked under the pen cache lock so only one thread builds the shared native
            // pen.
            if (Info.PenHandle == 0)
            {
                Unit.GPenList.Lock();
                try
                {
                    if (Info.PenHandle == 0)
                    {
                        // Style is mapped through a lookup table indexed by the enum's byte value,
                        // so the table order must follow TPenStyle.
                        LogPen.lopnStyle = Unit.DecodeTable1[(System.Byte)Info.Style];
                        LogPen.lopnWidth.X = Info.Width;
                        LogPen.lopnColor = (System.UInt32)Unit.ColorToRGB(Info.Color);
                        Info.PenHandle = Windows.Unit.CreatePenIndirect(ref LogPen);
                    } //if (Info.Handle == 0) then
                } 
                finally
                {
                    Unit.GPenList.Unlock();
                }
            } //if (Info.Handle == 0) then
            // The created handle is stored as PenHandle but read back through Handle, so both must
            // refer to the same stored value.
            return (System.UInt32)Info.Handle;
        }

        /// <exclude/>
        protected internal void SetHandle([Windows.HPEN] uint /*HPEN*/ Value)
        {
            // Assigning the current handle again does nothing; otherwise fresh default data is
            // used, dropping color, style and width.
            if (Value != Handle)
            {
                TPenData NewInfo = Unit.CreateDefaultPen();
                NewInfo.PenHandle = Value;
                // Not through the pool: its equal entry would hand back its own handle, not Value.
                wo = NewInfo;
                Changed();
            }
        }

        /// <exclude/>
        protected internal void SetMode([In] TPenMode Value)
        {
            if (wq != Value)
            {
                wq = Value;
                Changed();
            }
        }

        /// <exclude/>
        protected internal TPenStyle GetStyle()
        {
            return ((TPenData)wo).Style;
        }

        /// <exclude/>
        protected internal void SetStyle([In] TPenStyle Value)
        {
            TPenData NewInfo = CopyData();
            NewInfo.Style = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        protected internal int GetWidth()
        {
            return ((TPenData)wo).Width;
        }

        /// <exclude/>
        protected internal void SetWidth([In] int Value)
        {
            // Negative widths are ignored; zero is accepted.
            if (Value >= 0)
            {
                TPenData NewInfo = CopyData();
                NewInfo.Width = Value;
                SetData(NewInfo);
            }
        }
    } //class TPen
} // namespace
