/*
 * Wraps the Windows common-controls image-list drag calls around an image list so one image can be
 * dragged across windows. SetDragImage arms the native drag with an index and hotspot and sets
 * Dragging. BeginDrag re-arms with the stored index and hotspot when not already dragging, then
 * locks the drag to a window and switches the screen cursor. DragMove and DragLock convert client
 * coordinates before the native call. EndDrag unlocks, ends the native drag and resets the state.
 * Each drag operation returns false or does nothing until the image list's handle is allocated.
 */
using System;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using System.ComponentModel;
namespace Elrevia.Vcl.Controls
{

    public partial class TDragImageList : TCustomImageList
    {
        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class DragImageListMeta : TCustomImageList.gl
        {
            public DragImageListMeta() : base()
            {
                // Ties this metaclass to TDragImageList and to its parent metaclass, so creation
                // through the metaclass yields this type.
                FInstanceTypeHandle = typeof(TDragImageList).TypeHandle;
                FClassParent = TCustomImageList.gl.cll;
            }

            static DragImageListMeta()
            {
                coa = new Elrevia.Vcl.Controls.TDragImageList.DragImageListMeta();
                // Forces TDragImageList's static constructor to run as soon as the metaclass is
                // first touched.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.TDragImageList).TypeHandle);
            }

            /// <summary>
            /// Metaclass factory that builds the list from an owner component; the next override
            /// builds it from a size and an image type.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return (object)( new Elrevia.Vcl.Controls.TDragImageList(AOwner));
            }

            public override object __nac2c6e581de7d46666fbfc87(int AWidth, int AHeight, Elrevia.Vcl.ImgList.TImageType ADraw = default(Elrevia.Vcl.ImgList.TImageType))
            {
                return (object)( new Elrevia.Vcl.Controls.TDragImageList(AWidth, AHeight, ADraw));
            }
        }

        /// <summary>
        /// Only a changed value is stored, and only during a drag is it pushed straight to the
        /// screen cursor, so a change mid-drag shows at once.
        /// </summary>
        internal void SetDragCursor(TCursor value)
        {
        	if (value != DragCursor) {
        		arv = value;
        		if (Dragging)
        			Elrevia.Vcl.Forms.Unit.Screen.Cursor = DragCursor;
        	}
        }

        public TDragImageList(Component AOwner) : 
                base(AOwner)
        {
        }

        public TDragImageList(int AWidth, int AHeight, Elrevia.Vcl.ImgList.TImageType ADraw = default(Elrevia.Vcl.ImgList.TImageType)) : 
                base(AWidth, AHeight, ADraw)
        {
        }

        protected internal override void Initialize()
        {
            base.Initialize();
            DragCursor = TCursor.crNone;
        }

        /// <summary>
        /// If BeginDrag is called twice with the same window, the second DragLock returns false, so
        /// the result is false and the cursor is not swapped again.
        /// </summary>
        public bool BeginDrag([HWND] uint Window, int X, int Y)
        {
            bool result = false;
            if (HandleAllocated()) {
            	// When a drag is already armed, the current native drag image is kept rather than
            	// restarted.
            	if (!Dragging)
            		SetDragImage(arz, ary.X, ary.Y);
            	result = DragLock(Window, X, Y);
            	if (result) {
            		b = Elrevia.Vcl.Forms.Unit.Screen.Cursor;
            		Elrevia.Vcl.Forms.Unit.Screen.Cursor = DragCursor;
            	}
            }
            return result;
        }

        public bool DragLock([HWND] uint Window, int XPos, int YPos)
        {
            bool result = false;
            if (HandleAllocated()) {
            	// Locking the window that is already locked does nothing and returns false; a
            	// different window first leaves the old one.
            	if (Window != arx) {
            		DragUnlock();
            		arx = Window;
            		// ImageList_DragEnter takes coordinates relative to the window's upper-left
            		// corner, not its client area.
            		TPoint P = Elrevia.Vcl.Controls.Unit.ClientToWindowPoint(arx, XPos, YPos);
            		result = (int)Elrevia.Vcl.CommCtrl.Unit.ImageList_DragEnter(arx, P.X, P.Y) != 0;
            	}
            }
            return result;
        }

        public bool DragMove(int X, int Y)
        {
            if (HandleAllocated()) {
            	TPoint P = Elrevia.Vcl.Controls.Unit.ClientToWindowPoint(arx, X, Y);
            	return (int)Elrevia.Vcl.CommCtrl.Unit.ImageList_DragMove(P.X, P.Y) != 0;
            } else
            	return false;
        }

        public void DragUnlock()
        {
            if (HandleAllocated()) {
            	// Zero marks that no window is locked, which keeps ImageList_DragLeave from
            	// running twice.
            	if (arx != 0) {
            		Elrevia.Vcl.CommCtrl.Unit.ImageList_DragLeave(arx);
            		arx = 0;
            	}
            }
        }

        public bool EndDrag()
        {
            bool result;
            // Without an active drag, EndDrag returns false and leaves the screen cursor alone.
            if (HandleAllocated() && Dragging) {
            	DragUnlock();
            	result = (int)Elrevia.Vcl.CommCtrl.Unit.ImageList_EndDrag() != 0;
            	// Dragging is cleared before DragCursor is reset, so the setter does not also push
            	// crNone to the screen cursor.
            	arw = false;
            	DragCursor = TCursor.crNone;
            	Elrevia.Vcl.Forms.Unit.Screen.Cursor = b;
            } else
            	result = false;
            return result;
        }

        public override TPoint GetHotSpot()
        {
            // Outside a drag the base hotspot is returned; during one, the native drag image's
            // hotspot replaces it and the drag position in P1 is discarded.
            TPoint result = base.GetHotSpot();
            if (HandleAllocated() && Dragging) {
            	TPoint P1;
            	Elrevia.Vcl.CommCtrl.Unit.ImageList_GetDragImage(out P1, out result);
            }
            return result;
        }

        public void HideDragImage()
        {
            // False hides the drag image and -1 (true) shows it, without locking any window.
            if (HandleAllocated())
            	Elrevia.Vcl.CommCtrl.Unit.ImageList_DragShowNolock(default(LongBool));
        }

        public bool SetDragImage(int Index, int HotSpotX, int HotSpotY)
        {
            bool result;
            if (HandleAllocated()) {
            	// The index and hotspot are kept so a later BeginDrag, called when no drag is
            	// active, arms the same image again.
            	arz = Index;
            	ary.X = HotSpotX;
            	ary.Y = HotSpotY;
            	Elrevia.Vcl.CommCtrl.Unit.ImageList_BeginDrag(Handle, Index, HotSpotX, HotSpotY);
            	result = true;
            	arw = result;
            } else
            	result = false;
            return result;
        }

        public void ShowDragImage()
        {
            if (HandleAllocated())
            	Elrevia.Vcl.CommCtrl.Unit.ImageList_DragShowNolock(unchecked((LongBool)(-1)));
        }

        [Browsable(false)]
        public TCursor DragCursor {
            get { return arv; }
            set { SetDragCursor(value); }
        }

        [Browsable(false)]
        public TPoint DragHotspot {
            get { return ary; }
            // Setting the hotspot only changes the stored value; it takes effect the next time the
            // drag is armed.
            set { ary = value; }
        }

        [Browsable(false)]
        public bool Dragging {
            get { return arw; }
        }

        static TDragImageList()
        {
            // Ensures the unit's class constructor runs before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
        }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
    internal struct TSiteInfoRec
    {

        static TSiteInfoRec()
        {
            // Same as in TDragImageList: the unit's class constructor runs before this record is
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
        }
    }

}
