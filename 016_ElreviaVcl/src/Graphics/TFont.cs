using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Graphics
{
    /// <summary>
    /// <c>TFont</c> wraps the Windows font object, <c>HFONT</c>, and the critical properties that make up an
    /// <c>HFONT</c> object.
    /// </summary>
    /// <remarks>
    /// Use <c>TFont</c> objects to display text onscreen, and to control fonts sent to
    /// printers.
    /// </remarks>
    public partial class TFont : TGraphicsObject
    {
        /// <exclude/>
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public new class MetaClass : TGraphicsObject.MetaClass
        {
            /// <summary>
            /// Single shared metaclass object; TGraphicsObject metaclasses and others refer to it
            /// as the class parent of font descendants.
            /// </summary>
            internal static new readonly MetaClass Instance = new MetaClass();

            /// <summary>
            /// Forces the TFont static constructor to run first, so the unit it depends on is
            /// initialised before the metaclass is used.
            /// </summary>
            static MetaClass() => RuntimeHelpers.RunClassConstructor(typeof(TFont).TypeHandle);

            /// <exclude/>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TFont).TypeHandle;
                FClassParent = TGraphicsObject.MetaClass.Instance;
            }

            /// <exclude/>
            public override System.Object CreateInstance()
            {
                return new TFont();
            }
        } //class MetaClass

        internal TColor wl;
        internal int wm;
        internal IChangeNotifier wn;

        /// <summary>
        /// Runs the Unit class constructor before any font is built, because the constructor reads
        /// Unit.GFontList, Unit.DefFontData and Unit.DeviceLogPixels.
        /// </summary>
        static TFont() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);

        /// <summary>
        /// Change event handler
        /// </summary>
        [Browsable(false)]
        public IChangeNotifier FontAdapter
        {
            get { return wn; }
            set { wn = value; }
        }

        /// <summary>
        /// The Windows font handle.
        /// </summary>
        [Browsable(false)]
        public uint /*HFONT*/ Handle
        {
            [return: Windows.HFONT]
            get { return GetHandle(); }
            [param: In]
            [param: Windows.HFONT]
            set { SetHandle(value); }
        }

        /// <summary>
        /// The resolution, in pixels per logical inch, used to convert between <c>Size</c> and <c>Height</c>.
        /// </summary>
        [Browsable(false)]
        public int PixelsPerInch
        {
            get { return wm; }
            set { wm = value; }
        }

        /// <summary>
        /// The character set of the current font.
        /// </summary>
        [Browsable(true)]
        public TFontCharset Charset
        {
            get { return GetCharset(); }
            [param: In]set { SetCharset(value); }
        }

        /// <summary>
        /// The display color of the current font.
        /// </summary>
        [Browsable(true)]
        public TColor Color
        {
            get { return wl; }
            [param: In]set { SetColor(value); }
        }

        /// <summary>
        /// Specifies the height of the font.
        /// </summary>
        [Browsable(true)]
        public int Height
        {
            get { return GetHeight(); }
            [param: In]set { SetHeight(value); }
        }


        /// <summary>
        /// Specifies the typeface name of the current font. 
        /// </summary>
        /// <remarks>
        /// When the typeface name of the font object is set to the value <c>'Default'</c>,
        /// the default font name is used. An empty name is ignored.
        /// </remarks>
        [Browsable(true)]
        [TFontName]
        public string /*TFontName*/ Name
        {
            [return: TFontName]
            get { return GetName(); }
            [param: In]
            [param: TFontName]
            set { SetName(value); }
        }

        /// <summary>
        /// Specifies the font's rotation angle, in tenths
        /// of degrees.
        /// </summary>
        /// <remarks>
        /// When a value of 900 is assigned to the Orientation property,
        /// the font in rotated 90 degrees, when a value of 1800 is assigned,
        /// the font is rotated 180 degrees and so on.
        /// </remarks>
        [DefaultValue(0)]
        [Browsable(true)]
        public int Orientation
        {
            get { return GetOrientation(); }
            [param: In]set { SetOrientation(value); }
        }

        /// <summary>
        /// Specifies the font pitch parameter, indicating whether the font is proportional or monospaced.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TFontPitch Pitch
        {
            get { return GetPitch(); }
            [param: In]set { SetPitch(value); }
        }

        /// <summary>
        /// Get and set the font size.
        /// </summary>
        /// <remarks>
        /// The size is expressed in points and is converted to and from <c>Height</c>
        /// using <c>PixelsPerInch</c>.
        /// </remarks>
        [DefaultValue(0)]
        [Browsable(true)]
        public int Size
        {
            get { return GetSize(); }
            [param: In]set { SetSize(value); }
        }

        /// <exclude/>
        public bool stored_Size()
        {
            return false;
        }

        /// <summary>
        /// Specifies attributes of the font's appearance.
        /// </summary>
        [Browsable(true)]
        public TFontStyles Style
        {
            get { return GetStyle(); }
            [param: In]set { SetStyle(value); }
        }

        /// <summary>
        /// Create an instance of a font object.
        /// </summary>
        public TFont()
        {
            // Font data is taken from the shared resource cache, so fonts with equal settings hold
            // the same data object and its single native handle.
            wo = Unit.GFontList.EnterResource(Unit.DefFontData);
            // Font color lives on the object itself, not in the shared font data, so two fonts may
            // share one cached resource while having different colors.
            wl = unchecked((TColor)(System.Int32)0xFF000008);
            wm = Unit.DeviceLogPixels;
        }

        /// <summary>
        /// Copy the properties of the Source object to Dest object.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            // Only another TFont is copied field by field; any other source falls back to the
            // persistent assignment rules.
            if (Source is TFont)
            {
                // Both objects are locked, this one first, so the shared data, color and size are
                // read and written as one step; another thread locking the pair in the opposite
                // order could block.
                Lock();
                try
                {
                    TFont Font = (TFont)Source;
                    Font.Lock();
                    try
                    {
                        // The source data is passed through SetData, so the cache hands back the
                        // shared entry rather than this font taking ownership of the source
                        // object.
                        SetData((TFontData)Font.wo);
                        Color = Font.Color;
                        // Height is stored in pixels, so when resolutions differ the point size is
                        // reapplied; for example 10 pt copied from 96 to 120 pixels per inch
                        // becomes height -17 instead of -13.
                        if (PixelsPerInch != Font.PixelsPerInch)
                            Size = Font.Size;
                    } finally
                    {
                        Font.Unlock();
                    }
                } finally
                {
                    Unlock();
                }
            } else
                base.Assign(Source);
        }

        /// <summary>
        /// Returns a private clone, because the cached data may be shared by other fonts and must
        /// never be changed in place.
        /// </summary>
        internal TFontData CopyData()
        {
            return ((TFontData)wo).Clone();
        }

        /// <summary>
        /// Registers the data with the cache and raises Changed only when the cached entry actually
        /// differs; setting an equal value stays silent.
        /// </summary>
        internal void SetData(TFontData Info)
        {
            TResData Res = Unit.GFontList.EnterResource(Info);
            if (!object.Equals(Res, wo))
            {
                wo = Res;
                Changed();
            }
        }

        /// <exclude/>
        protected internal override void Changed()
        {
            // Base listeners are notified first, then the FontAdapter, so both see the new data.
            base.Changed();
            if (wn != null)
                wn.Changed();
        }

        /// <exclude/>
        [return: Windows.HFONT]
        protected internal uint /*HFONT*/ GetHandle()
        {
            TFontData Info = (TFontData)wo;
            Windows.tagLOGFONT LogFont = new Windows.tagLOGFONT();
            // Checked twice: the first test skips the cache lock when a handle exists, the second
            // stops two threads that both saw zero from each creating a handle.
            if (Info.Handle == 0)
            {
                Unit.GFontList.Lock();
                try
                {
                    if (Info.Handle == 0)
                    {
                        // A negative height asks GDI to match character height, a positive one
                        // cell height; Size always produces the negative form.
                        LogFont.lfHeight = Info.Height;
                        LogFont.lfWidth = 0;
                        LogFont.lfEscapement = Info.Orientation;
                        LogFont.lfOrientation = Info.Orientation;
                        // 700 and 400 are the GDI bold and normal weights; other weights cannot be
                        // expressed through Style.
                        if ((Info.Style & TFontStyles.fsBold) != 0)
                            LogFont.lfWeight = 700;
                        else
                            LogFont.lfWeight = 400;
                        LogFont.lfItalic = (System.Byte)((Info.Style & TFontStyles.fsItalic) != 0 ? 1 : 0);
                        LogFont.lfUnderline = (System.Byte)((Info.Style & TFontStyles.fsUnderline) != 0 ? 1 : 0);
                        LogFont.lfStrikeOut = (System.Byte)((Info.Style & TFontStyles.fsStrikeOut) != 0 ? 1 : 0);
                        LogFont.lfCharSet = (System.Byte)Info.Charset;
                        // The name "Default", in any case, is replaced by the default font's face
                        // name when the handle is built; the stored name stays "Default".
                        if (Elrevia.Vcl.Units.SysUtils.SameText(Info.Name, "Default"))
                            LogFont.lfFaceName = Unit.DefFontData.Name;
                        else
                            LogFont.lfFaceName = Info.Name;
                        LogFont.lfQuality = 0;
                        // Rotated text uses a different output precision than unrotated text;
                        // escapement and orientation are both set so the whole string turns.
                        if (LogFont.lfOrientation != 0)
                            LogFont.lfOutPrecision = 7;
                        else
                            LogFont.lfOutPrecision = 0;
                        LogFont.lfClipPrecision = 0;
                        switch (Info.Pitch)
                        {
                            case TFontPitch.fpVariable:
                                LogFont.lfPitchAndFamily = 2;
                                break;
                            case TFontPitch.fpFixed:
                                LogFont.lfPitchAndFamily = 1;
                                break;
                            default:
                                LogFont.lfPitchAndFamily = 0;
                                break;
                        } //switch
                        // The handle is stored on the shared data, so every font sharing that
                        // entry reuses it.
                        Info.FontHandle = Windows.Unit.CreateFontIndirect(ref LogFont);
                    } //if (Info.Handle == 0) then
                } finally
                {
                    Unit.GFontList.Unlock();
                }
            } //if (Info.Handle == 0) then
            return (uint)Info.Handle;
        }

        /// <exclude/>
        protected internal int GetHeight()
        {
            return ((TFontData)wo).Height;
        }

        /// <exclude/>
        [return: TFontName]
        protected internal string GetName()
        {
            return ((TFontData)wo).Name;
        }

        /// <exclude/>
        protected internal int GetOrientation()
        {
            return ((TFontData)wo).Orientation;
        }

        /// <exclude/>
        protected internal TFontPitch GetPitch()
        {
            return ((TFontData)wo).Pitch;
        }

        /// <exclude/>
        protected internal int GetSize()
        {
            // Converts pixel height to points by rounding: height -13 at 96 pixels per inch gives
            // -(-13*72/96) = 10. A PixelsPerInch of zero makes the divisor zero.
            return -Windows.Unit.MulDiv(Height, 72, wm);
        }

        /// <exclude/>
        protected internal TFontStyles GetStyle()
        {
            return ((TFontData)wo).Style;
        }

        /// <exclude/>
        protected internal TFontCharset GetCharset()
        {
            return ((TFontData)wo).Charset;
        }

        /// <exclude/>
        protected internal void SetColor([In] TColor Value)
        {
            if (wl != Value)
            {
                wl = Value;
                Changed();
            }
        }

        /// <exclude/>
        protected internal void SetHandle([In] [Windows.HFONT] uint /*HFONT*/ Value)
        {
            // Assigning the current handle again is ignored; otherwise the font data is rebuilt
            // from the given handle and cached.
            if (Handle != Value)
            {
                TFontData NewInfo = Unit.GetFontData(Value);
                SetData(NewInfo);
            }
        }

        /// <exclude/>
        protected internal void SetHeight([In] int Value)
        {
            TFontData NewInfo = CopyData();
            NewInfo.Height = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        protected internal void SetOrientation([In] int Value)
        {
            TFontData NewInfo = CopyData();
            NewInfo.Orientation = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        protected internal void SetName([In]
        [TFontName] string Value)
        {
            // An empty name is ignored, leaving the current name in place.
            if (Elrevia.Delphi.Units.System.CompareStr(Value, "") != 0)
            {
                TFontData NewInfo = CopyData();
                NewInfo.Name = Value;
                SetData(NewInfo);
            }
        }

        /// <exclude/>
        protected internal void SetPitch([In] TFontPitch Value)
        {
            TFontData NewInfo = CopyData();
            NewInfo.Pitch = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        protected internal void SetSize([In] int Value)
        {
            // Points to pixels, stored negative: 10 pt at 96 pixels per inch gives -(10*96/72) =
            // -13.
            Height = -Windows.Unit.MulDiv(Value, wm, 72);
        }

        /// <exclude/>
        protected internal void SetStyle([In] TFontStyles Value)
        {
            TFontData NewInfo = CopyData();
            NewInfo.Style = Value;
            SetData(NewInfo);
        }

        /// <exclude/>
        protected internal void SetCharset([In] TFontCharset Value)
        {
            TFontData NewInfo = CopyData();
            NewInfo.Charset = Value;
            SetData(NewInfo);
        }
    } //class TFont
} // namespace
