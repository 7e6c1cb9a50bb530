using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Graphics
{
    /// <summary>
    /// The members of TGraphic that its own code and its descendants (TBitmap ...) use and no file
    /// declares: its state, the size, stream, drawing and clipboard members each kind of graphic
    /// implements, and the shared class reference.
    /// </summary>
    public abstract partial class TGraphic
    {
        /// <summary>Set when the image changed since it was last loaded or saved.</summary>
        internal bool wa;
        internal TNotifyEvent vy;
        internal TProgressEvent vz;
        internal bool b;
        internal bool c;

        /// <summary>The filer that DefineProperties hands on to ShouldStoreData.</summary>
        internal struct ae
        {
            public TFiler Filer;
        }

        protected internal abstract bool GetEmpty();
        protected internal abstract int GetHeight();
        protected internal abstract int GetWidth();
        protected internal abstract void SetHeight(int Value);
        protected internal abstract void SetWidth(int Value);
        public abstract void LoadFromStream(TStream Stream);
        public abstract void SaveToStream(TStream Stream);
        protected internal abstract void Draw(TCanvas ACanvas, Elrevia.Vcl.Types.TRect Rect);
        public abstract void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [Elrevia.Vcl.Windows.HPALETTE] ref uint APalette);
        /// <summary>A graphic class that reads no clipboard format refuses every one.</summary>
        public virtual void LoadFromClipboardFormat(ushort AFormat, int AData, [Elrevia.Vcl.Windows.HPALETTE] uint APalette) { Elrevia.Vcl.Graphics.Unit.GraphicError(Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), Consts.Unit.SUnknownClipboardFormat)); }

        public partial class MetaTGraphic
        {
            public static MetaTGraphic cjp;
        }
    }

    public class TGraphicClass : TAliasTypeBase
    {
        public TGraphicClass()
        {
        }

        public Type GetOriginalType()
        {
            return typeof(TGraphic.MetaTGraphic);
        }
    }
}
