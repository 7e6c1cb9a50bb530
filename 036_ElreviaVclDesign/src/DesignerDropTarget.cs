/*
 * Serves as the OLE drop target for a design surface, held in FSurface. Data in either component
 * clipboard format is handled here: a dropped palette class name creates a new component, and
 * streamed components are pasted into the container under the cursor. Other data is offered to the
 * handlers in VCLSurface.FDropTargets, from the end of the list backwards, stopping at the first
 * that gives a nonzero result or effect. FCustomDropTarget, when set, is told of each step.
 * DragEnter stores the data object in FDataObject through CanAcceptData, DragOver reuses it, and
 * DragLeave and Drop clear both fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using Microsoft.Win32;

namespace Elrevia.Vcl.Design
{
    internal partial class DesignerDropTarget : TDesignerOleDropTarget, IDragDropTarget, Elrevia.Studio.ToolsAPI.IOTAPaletteDragAcceptor, Elrevia.Studio.ToolsAPI.IOTADesignerDragAcceptor
    {
        /// <summary>
        /// Fills in the request for CF_COMPONENT, then copies it to ALastValue with only cfFormat
        /// changed to CF_COMPONENTS.
        /// </summary>
        internal void InitFormats(ref tagFORMATETC Value, ref tagFORMATETC ALastValue)
        {
            Value.cfFormat = VCLEditors.CF_COMPONENT;
            Value.dwAspect = 1;
            Value.lindex = 0;
            Value.tymed = 1;
            Value.ptd = IntPtr.Zero;
            ALastValue = Value;
            ALastValue.cfFormat = VCLEditors.CF_COMPONENTS;
        }

        /// <summary>
        /// A WinForms DataObject is tested first and wrapped in a ComponentDataObject. Any other
        /// IDataObject is used as it is, and anything else, null included, gives null.
        /// </summary>
        internal IDataObject ToDataObject([In] object Value)
        {
            IDataObject LResult = null;
            if (Value is System.Windows.Forms.DataObject)
            {
                LResult = new ComponentDataObject((System.Windows.Forms.DataObject)(Value as System.Windows.Forms.DataObject));
            }
            else
            if (Value is IDataObject)
            {
                LResult = ((IDataObject)Value);
            }
            return LResult;
        }

        /// <summary>
        /// Also stores Value in FDataObject, which is how DragOver gets the object seen in
        /// DragEnter. QueryGetData returns zero when a format is offered, so the data is accepted
        /// if either component format is present; null is refused.
        /// </summary>
        internal bool CanAcceptData([In] IDataObject Value)
        {
            FDataObject = Value;
            bool LResult;
            tagFORMATETC LFormatEtc = new tagFORMATETC(), LLastFormatEtc = new tagFORMATETC();
            InitFormats(ref LFormatEtc, ref LLastFormatEtc);
            if (Value == null || ((Value.QueryGetData(ref LFormatEtc) != 0) && (Value.QueryGetData(ref LLastFormatEtc) != 0)))
            {
                LResult = false;
            }
            else
            {
                LResult = true;
            }
            return LResult;
        }

        /// <summary>
        /// APoint is converted to surface client coordinates for hit-testing and for placing a
        /// palette item. LPoint keeps the screen point so it can later be mapped into the target
        /// container. The single-component format is tried before the multi-component one, and if
        /// neither yields data nothing happens.
        /// </summary>
        internal void PasteData([In] IDataObject Value, TPoint APoint)
        {
            TMemoryStream LMemoryStream;
            TWriter LWriter;
            bool LSupported;
            TMemoryStream LMemoryStream2;
            tagFORMATETC LFormatEtc = new tagFORMATETC(), LLastFormatEtc = new tagFORMATETC();
            tagSTGMEDIUM LSTGMedium = new tagSTGMEDIUM();
            IntPtr LHandle;
            string LClassName;
            byte[] LData;
            TMemoryStream LMemoryStream3;
            IInternalPaletteItem LPaletteItem;
            IItem LItem;
            TPoint LPoint = APoint;
            IntPtr LHandle2 = get_Handle();
            Windows.ScreenToClient(THandleHelper.op_Implicit(LHandle2.ToInt32()), ref APoint);
            InitFormats(ref LFormatEtc, ref LLastFormatEtc);
            // The global block is read as an ANSI class name and looked up in the palette. A
            // component is created at the client point only if the palette entry supports
            // IInternalPaletteItem; otherwise the drop creates nothing.
            if (Value.GetData(ref LFormatEtc, out LSTGMedium) == 0)
            {
                LHandle = Windows.GlobalLock(LSTGMedium.hGlobal);
                try
                {
                    LClassName = Marshal.PtrToStringAnsi(LHandle);
                    IInteropComponentPaletteItem LInteropItem = ((IInteropDotNetComponentPaletteManager)Interop.ComponentPaletteManager).FindPaletteItem(LClassName);
                    object LSupportedItem;
                    LSupported = SysUtils.Supports((object)LInteropItem, typeof(IInternalPaletteItem).TypeHandle, out LSupportedItem);
                    LPaletteItem = LSupportedItem as IInternalPaletteItem;
                    if (LSupported)
                    {
                        ((IRoot)FSurface.Host).CreateComponentPos(LPaletteItem, APoint.X, APoint.Y);
                    }
                }
                finally
                {
                    // Unlocking and releasing in finally frees the storage medium even when the
                    // lookup or the creation throws.
                    Windows.GlobalUnlock(LSTGMedium.hGlobal);
                    ActiveX.ReleaseStgMedium(ref LSTGMedium);
                }
                ((IInternalRoot)FSurface.Host).Designer.Environment.ResetCompClass();
            }
            else
            if (Value.GetData(ref LLastFormatEtc, out LSTGMedium) == 0)
            {
                LMemoryStream = new TMemoryStream();
                try
                {
                    LHandle = Windows.GlobalLock(LSTGMedium.hGlobal);
                    try
                    {
                        // The whole global block is copied, with its length taken from GlobalSize;
                        // Math.Max keeps a negative int from becoming the array length.
                        LData = new byte[Math.Max((int)Windows.GlobalSize(LSTGMedium.hGlobal), 0)];
                        Marshal.Copy(LHandle, LData, 0, LData.Length);
                        LMemoryStream.Write(LData, LData.Length);
                        LMemoryStream.Position = 0;
                        // Component data in text form is converted to binary form; binary data is
                        // used as copied.
                        if (Classes.TestStreamFormat(LMemoryStream) == TStreamOriginalFormat.sofText)
                        {
                            LMemoryStream2 = new TMemoryStream();
                            try
                            {
                                LWriter = new TWriter(LMemoryStream2, 1024);
                                try
                                {
                                    // FlushBuffer moves the four integers into LMemoryStream2
                                    // before ObjectTextToBinary writes to that stream, so they
                                    // come ahead of the converted components; the list end is
                                    // written after them.
                                    LWriter.WriteInteger(0);
                                    LWriter.WriteInteger(0);
                                    LWriter.WriteInteger(1);
                                    LWriter.WriteInteger(1);
                                    LWriter.FlushBuffer();
                                    Classes.ObjectTextToBinary(LMemoryStream, LMemoryStream2);
                                    LWriter.WriteListEnd();
                                }
                                finally
                                {
                                    LWriter.Free();
                                }
                                // Rewinds the binary stream and swaps the two variables. The
                                // finally just below then frees the text stream, and the outer
                                // finally frees the binary stream that is pasted.
                                LMemoryStream2.Position = 0;
                                LMemoryStream3 = LMemoryStream;
                                LMemoryStream = LMemoryStream2;
                                LMemoryStream2 = LMemoryStream3;
                            }
                            finally
                            {
                                LMemoryStream2.Free();
                            }
                        }
                        // Walks up from the hit item until a container is found, and falls back to
                        // the surface root if there is none. The screen point is then made local
                        // to that container and passed as a 1 by 1 rectangle; for example, local
                        // (40,25) becomes Rect(40,25,41,26).
                        LItem = FSurface.ItemAt(APoint.X, APoint.Y);
                        while ((LItem != null) && !LItem.IsContainer())
                        {
                            LItem = LItem.Parent;
                        }
                        if (LItem == null)
                        {
                            LItem = FSurface.ItemFor(FSurface.Root);
                        }
                        APoint = LItem.GlobalToLocal(LPoint);
                        ((IInternalRoot)FSurface.Host).PasteSelectionFromStream(LMemoryStream, Elrevia.Vcl.Design.Units.Designer.ExtractComponent(LItem), Types.Rect(APoint.X, APoint.Y, APoint.X + 1, APoint.Y + 1));
                    }
                    finally
                    {
                        Windows.GlobalUnlock(LSTGMedium.hGlobal);
                        ActiveX.ReleaseStgMedium(ref LSTGMedium);
                    }
                }
                finally
                {
                    LMemoryStream.Free();
                }
                ((IInternalRoot)FSurface.Host).Designer.Environment.ResetCompClass();
            }
        }

        /// <summary>
        /// Every drag starts with effect 0. Accepted component data sets effect 1 and returns 0
        /// without asking any handler. An empty or missing handler list leaves both the result and
        /// the effect at 0.
        /// </summary>
        [return: HRESULT]
        protected internal int DragEnter(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            int i;
            int LResult = 0;
            dwEffect = 0;
            DropTargetHandler LTarget;
            IDataObject LDataObject = ToDataObject(dataObj);
            try
            {
                if (CanAcceptData(LDataObject))
                {
                    dwEffect = 1;
                }
                else
                {
                    if (VCLSurface.FDropTargets != null)
                    {
                        for (i = VCLSurface.FDropTargets.Count - 1; i >= 0 ? true : false; i--)
                        {
                            LTarget = VCLSurface.FDropTargets[i] as DropTargetHandler;
                            LResult = LTarget.DropTarget.DragEnter(LDataObject, grfKeyState, pt, ref dwEffect);
                            if (LResult != 0 || dwEffect != 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs in finally, so the custom target hears of the enter even if a handler
                // throws; it gets the surface control's handle and the final effect.
                if (FCustomDropTarget != null)
                {
                    FCustomDropTarget.DragEnter(FSurface.Control.Handle, (object)LDataObject, ref pt, (uint)dwEffect);
                }
            }
            return LResult;
        }

        int IDragDropTarget.DragEnter(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            return this.DragEnter(dataObj, grfKeyState, pt, ref dwEffect);
        }

        /// <summary>
        /// Makes the same decision as DragEnter, using the data object stored there, because
        /// DragOver is not given one of its own.
        /// </summary>
        [return: HRESULT]
        protected internal int DragOver(int grfKeyState, TPoint pt, ref int dwEffect)
        {
            int i;
            int LResult = 0;
            dwEffect = 0;
            try
            {
                if (CanAcceptData(FDataObject))
                {
                    dwEffect = 1;
                }
                else
                {
                    if (VCLSurface.FDropTargets != null)
                    {
                        for (i = VCLSurface.FDropTargets.Count - 1; i >= 0 ? true : false; i--)
                        {
                            DropTargetHandler LTarget = VCLSurface.FDropTargets[i] as DropTargetHandler;
                            LResult = LTarget.DropTarget.DragOver(grfKeyState, pt, ref dwEffect);
                            if (LResult != 0 || dwEffect != 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (FCustomDropTarget != null)
                {
                    FCustomDropTarget.DragOver(ref pt, (uint)dwEffect);
                }
            }
            return LResult;
        }

        int IDragDropTarget.DragOver(int grfKeyState, TPoint pt, ref int dwEffect)
        {
            return this.DragOver(grfKeyState, pt, ref dwEffect);
        }

        /// <summary>
        /// Handlers are told of the leave until one returns a nonzero result; the effect plays no
        /// part here.
        /// </summary>
        [return: HRESULT]
        protected internal int DragLeave()
        {
            int i;
            int LResult = 0;
            try
            {
                if (VCLSurface.FDropTargets != null)
                {
                    for (i = VCLSurface.FDropTargets.Count - 1; i >= 0 ? true : false; i--)
                    {
                        DropTargetHandler LTarget = VCLSurface.FDropTargets[i] as DropTargetHandler;
                        LResult = LTarget.DropTarget.DragLeave();
                        if (LResult != 0)
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (FCustomDropTarget != null)
                {
                    FCustomDropTarget.DragLeave();
                }
                // Clearing both fields in finally ends the drag state even if a handler threw, so
                // the next DragEnter starts fresh.
                FDataObject = null;
                FCustomDropTarget = null;
            }
            return LResult;
        }

        int IDragDropTarget.DragLeave()
        {
            return this.DragLeave();
        }

        /// <summary>
        /// Accepted component data is pasted at the drop point and reported with effect 1; other
        /// data goes to the handlers as in DragEnter. The inner finally tells the custom target the
        /// final effect. The outer finally clears FDataObject and FCustomDropTarget even if the
        /// paste or that notification throws.
        /// </summary>
        [return: HRESULT]
        protected internal int Drop(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            int i;
            int LResult = 0;
            DropTargetHandler LTarget;
            IDataObject LDataObject = default(IDataObject);
            try
            {
                dwEffect = 0;
                try
                {
                    LDataObject = ToDataObject(dataObj);
                    if (CanAcceptData(LDataObject))
                    {
                        PasteData(LDataObject, pt);
                        dwEffect = 1;
                    }
                    else
                    {
                        if (VCLSurface.FDropTargets != null)
                        {
                            for (i = VCLSurface.FDropTargets.Count - 1; i >= 0 ? true : false; i--)
                            {
                                LTarget = VCLSurface.FDropTargets[i] as DropTargetHandler;
                                LResult = LTarget.DropTarget.Drop(LDataObject, grfKeyState, pt, ref dwEffect);
                                if (LResult != 0 || dwEffect != 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    if (FCustomDropTarget != null)
                    {
                        FCustomDropTarget.Drop((object)LDataObject, ref pt, (uint)dwEffect);
                    }
                }
            }
            finally
            {
                FDataObject = null;
                FCustomDropTarget = null;
            }
            return LResult;
        }

        int IDragDropTarget.Drop(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            return this.Drop(dataObj, grfKeyState, pt, ref dwEffect);
        }

        /// <summary>
        /// Returns the surface's window handle, which PasteData uses to map the screen drop point
        /// into client coordinates.
        /// </summary>
        protected internal nint get_Handle()
        {
            nint LResult = FSurface.get_Handle();
            return LResult;
        }

        /// <summary>
        /// Passes no inner drop target to the base and keeps only the surface.
        /// </summary>
        public DesignerDropTarget(DesignSurface2 AVCLDesignSurface) : base((IDropTarget)null)
        {
            FSurface = AVCLDesignSurface;
        }

        /// <summary>
        /// Forces VCLSurface's static constructor to run first, because the drag methods read
        /// VCLSurface.FDropTargets.
        /// </summary>
        static DesignerDropTarget()
        {
            RuntimeHelpers.RunClassConstructor(typeof(VCLSurface).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DesignerDropTargetFactory : TDesignerOleDropTarget.DropTargetClass
        {
            /// <summary>
            /// Records DesignerDropTarget as the type this factory builds and links it to the base
            /// drop-target factory as its parent entry.
            /// </summary>
            public DesignerDropTargetFactory()
            {
                this.FInstanceTypeHandle = typeof(DesignerDropTarget).TypeHandle;
                this.FClassParent = TDesignerOleDropTarget.DropTargetClass.DropTargetClassInstance;
            }

            /// <summary>
            /// Creates the shared factory instance, then forces DesignerDropTarget's static
            /// constructor, and through it VCLSurface's, to run.
            /// </summary>
            static DesignerDropTargetFactory()
            {
                DesignerDropTargetFactoryInstance = (DesignerDropTarget.DesignerDropTargetFactory)new DesignerDropTarget.DesignerDropTargetFactory();
                RuntimeHelpers.RunClassConstructor(typeof(DesignerDropTarget).TypeHandle);
            }

            /// <summary>
            /// Each call returns a new drop target for the given surface, typed as object.
            /// </summary>
            public virtual object CreateInstance(DesignSurface2 AVCLDesignSurface)
            {
                object LResult = (object)new DesignerDropTarget(AVCLDesignSurface);
                return LResult;
            }

        }
    }
}
