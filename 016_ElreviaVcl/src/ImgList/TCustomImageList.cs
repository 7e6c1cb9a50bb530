using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ImgList
{
    /// <summary>
    /// A list of same-sized images that actions, menus and controls draw by index, held in a
    /// Win32 image list (Handle, 0 until one is made). Only the members callers use are written.
    /// </summary>
    public partial class TCustomImageList : Component
    {
        internal int FWidth = 16, FHeight = 16;
        internal int FHandle;
        internal readonly List<TChangeLink> FClients = new List<TChangeLink>();

        public int Width { get { return FWidth; } set { SetSize(value, FHeight); } }
        public int Height { get { return FHeight; } set { SetSize(FWidth, value); } }
        public int Handle { get { return FHandle; } set { FHandle = value; Change(); } }

        /// <summary>The images in the native list; none while there is no list.</summary>
        public int Count
        {
            get { return FHandle == 0 ? 0 : Elrevia.Vcl.CommCtrl.Unit.ImageList_GetImageCount(FHandle); }
        }

        /// <summary>Draws image Index at X, Y; a disabled image is drawn blended.</summary>
        public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled)
        {
            if (FHandle != 0)
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Draw(FHandle, Index, Canvas.Handle, X, Y, Enabled ? 0u : 4u);
        }

        /// <summary>Draws image Index at X, Y in a drawing style (transparent, focus, selected) and as image or mask.</summary>
        public void Draw(TCanvas Canvas, int X, int Y, int Index, TDrawingStyle ADrawingStyle, TImageType AImageType, bool Enabled)
        {
            uint[] styles = { 2u, 4u, 0u, 1u };
            if (FHandle != 0)
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Draw(FHandle, Index, Canvas.Handle, X, Y,
                    styles[(int)ADrawingStyle] | (AImageType == TImageType.itMask ? 0x10u : 0u) | (Enabled ? 0u : 4u));
        }

        /// <summary>Value's handler is called, with this list, on each change of the list.</summary>
        public void RegisterChanges(TChangeLink Value)
        {
            Value.FSender = this;
            FClients.Add(Value);
        }

        public void UnRegisterChanges(TChangeLink Value)
        {
            if (FClients.Remove(Value))
                Value.FSender = null;
        }

        public void FreeNotification(Component AComponent)
        {
            Elrevia.Vcl.Classes.TComponentHelper.FreeNotification(this, AComponent);
        }

        /// <summary>Tells every registered link, then the OnChange handler, that the list changed.</summary>
        protected internal virtual void Change()
        {
            foreach (TChangeLink Link in FClients.ToArray())
                Link.Change();
            if (FOnChange != null)
                FOnChange(this);
        }
    }
}
