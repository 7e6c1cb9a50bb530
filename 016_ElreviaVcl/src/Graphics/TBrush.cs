using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Graphics
{
    /// <summary>
    /// Specifies the color and pattern used to fill the interior of graphic shapes,
    /// such as ellipses, rectangles, etc.
    /// </summary>
    public class TBrush : TGraphicsObject
    {
        /// <exclude/>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class MetaClass : TGraphicsObject.MetaClass
        {
            /// <summary>
            /// Single shared metaclass for brushes, parented to the graphics object metaclass.
            /// </summary>
            internal static new readonly MetaClass Instance = new MetaClass();

            static MetaClass() => RuntimeHelpers.RunClassConstructor(typeof(TBrush).TypeHandle);

            /// <exclude/>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TBrush).TypeHandle;
                FClassParent = TGraphicsObject.MetaClass.Instance;
            }

            /// <exclude/>
            public override System.Object CreateInstance()
            {
                return new TBrush();
            }
        } //class MetaClass

        /// <summary>
        /// Runs the Unit class constructor first, because the constructor reads Unit.GBrushList and
        /// Unit.CreateDefaultBrush.
        /// </summary>
        static TBrush() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        /// <summary>
        /// Specifies a bitmap used as the brush pattern.
        /// </summary>
        [Browsable(false)]
        public TBitmap Bitmap
        {
            get { return GetBitmap(); }
            set { SetBitmap(value); }
        }

        /// <summary>
        /// The current solid color or RGB pixel value.
        /// </summary>
        /// <remarks>
        /// Setting the color of a clear brush makes the brush solid.
        /// </remarks>
        [DefaultValue(16777215)]
        [Browsable(true)]
        public TColor Color
        {
            get { return GetColor(); }
            set { SetColor(value); }
        }

        /// <summary>
        /// The Windows handle of the brush.
        /// </summary>
        [Browsable(false)]
        public uint /*HBRUSH*/ Handle
        {
            [return: Windows.HBRUSH]
            get { return GetHandle(); }
            [param: Windows.HBRUSH]
            set { SetHandle(value); }
        }

        /// <summary>
        /// Specifies the pattern of the brush.
        /// </summary>
        /// <remarks>
        /// Setting the style to a clear brush sets the color to white.
        /// </remarks>
        [Browsable(true)]
        [DefaultValue((short)0)]
        public TBrushStyle Style
        {
            get { return GetStyle(); }
            set { SetStyle(value); }
        }

        /// <summary>
        /// Create an instance of a brush object.
        /// </summary>
        public TBrush()
        {
            // Brush data comes from the shared cache, so brushes with equal settings share one
            // native brush.
            wo = Unit.GBrushList.EnterResource(Unit.CreateDefaultBrush());
        }

        /// <summary>
        /// Copy the properties of the Source object to Dest object.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TBrush)
            {
                // Both brushes are locked, this one first, so the data is read and replaced in one
                // step.
                Lock();
                try
                {
                    TBrush Brush = (TBrush)Source;
                    Brush.Lock();
                    try
                    {
                        SetData((TBrushData)Brush.wo);
                    } finally
                    {
                        Brush.Unlock();
                    }
                } finally
                {
                    Unlock();
                }
            } else
                base.Assign(Source);
        }

        internal TBrushData CopyData()
        {
            return ((TBrushData)wo).Clone();
        }

        internal void SetData(TBrushData Info)
        {
            Lock();
            try
            {
                TResData Res = Unit.GBrushList.EnterResource(Info);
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
        protected internal TBitmap GetBitmap()
        {
            return ((TBrushData)wo).Bitmap;
        }

        /// <exclude/>
        protected internal void SetBitmap(TBitmap Value)
        {
            // Starts from default data, not a copy, so setting a bitmap resets color and style to
            // their defaults.
            TBrushData NewInfo = Unit.CreateDefaultBrush();
            NewInfo.Bitmap = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        protected internal TColor GetColor()
        {
            return ((TBrushData)wo).Color;
        }

        /// <exclude/>
        protected internal void SetColor([In] TColor Value)
        {
            TBrushData NewInfo = CopyData();
            NewInfo.Color = Value;
            // A clear brush has nothing to show a color with, so setting a color turns it solid.
            if (NewInfo.Style == TBrushStyle.bsClear)
                NewInfo.Style = TBrushStyle.bsSolid;
            SetData(NewInfo);
        }

        /// <exclude/>
        [return: Windows.HBRUSH]
        protected internal uint /*HBRUSH*/ GetHandle()
        {
            TBrushData Info = (TBrushData)wo;
            // Double-checked under the brush cache lock so only one thread builds the shared
            // native brush.
            if (Info.Handle == 0)
            {
                Unit.GBrushList.Lock();
                try
                {
                    if (Info.Handle == 0)
                    {
                        Windows.tagLOGBRUSH LogBrush = new Windows.tagLOGBRUSH();
                        // A bitmap overrides Style: it becomes a pattern brush, and the bitmap is
                        // switched to a device-dependent handle first since the pattern takes that
                        // handle.
                        if (Info.Bitmap != null)
                        {
                            LogBrush.lbStyle = 3; 
                            Info.Bitmap.HandleType = TBitmapHandleType.bmDDB; 
                            LogBrush.lbHatch = (System.Int32)Info.Bitmap.Handle;
                        } else
                        {
                            LogBrush.lbHatch = 0;
                            switch (Info.Style)
                            {
                                case TBrushStyle.bsSolid :
                                    LogBrush.lbStyle = 0;
                                    break;
                                case TBrushStyle.bsClear :
                                    LogBrush.lbStyle = 1;
                                    break;
                                default:
                                    LogBrush.lbStyle = 2;
                                    // Hatch styles follow solid and clear in the enum, so
                                    // subtracting 2 gives the GDI hatch index; the first hatch
                                    // style maps to 0.
                                    LogBrush.lbHatch = (System.Int32)((System.Byte)Info.Style - 2);
                                    break;
                            } //switch
                        } //if (Info.Bitmap <> null) then
                        LogBrush.lbColor = (System.UInt32)Unit.ColorToRGB(Info.Color);
                        Info.BrushHandle = Windows.Unit.CreateBrushIndirect(ref LogBrush);
                    } //if (Info.Handle == 0) then
                } 
                finally
                {
                    Unit.GBrushList.Unlock();
                }
            } //if (Info.Handle == 0) then
            return (System.UInt32)Info.Handle;
        }

        /// <exclude/>
        protected internal void SetHandle([Windows.HBRUSH] uint /*HBRUSH*/ Value)
        {
            // Always builds from default data, so color, style and bitmap are dropped; unlike the
            // pen, assigning the same handle again is not skipped.
            TBrushData NewInfo = Unit.CreateDefaultBrush();
            NewInfo.BrushHandle = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        protected internal TBrushStyle GetStyle()
        {
            return ((TBrushData)wo).Style;
        }

        /// <exclude/>
        protected internal void SetStyle([In] TBrushStyle Value)
        {
            TBrushData NewInfo = CopyData();
            NewInfo.Style = Value;
            // Choosing a clear style also resets the color to white (0xFFFFFF).
            if (NewInfo.Style == TBrushStyle.bsClear)
                NewInfo.Color = unchecked((TColor)(System.Int32)0xFFFFFF);
            SetData(NewInfo);
        }
    } //class TBrush
} // namespace
