/*
 * Accepts OLE drag-and-drop onto a design surface. Each drag callback first checks whether the
 * data carries either of two component clipboard formats. If it does, the callback claims the drag
 * itself. Otherwise it offers the call to the drop targets in VCLSurface.DropTargetList, from the
 * last entry to the first, and stops at the first one that returns nonzero or sets an effect. On
 * drop, a palette-item name creates one new component, while a streamed component set is pasted
 * into the container under the cursor. DragEnter's data object is kept in FLastDataObject for
 * DragOver, and it and FDropTargetHelper are cleared when the drag leaves or drops.
 */
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Units;
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
    internal partial class ComponentDropTarget : TDesignerOleDropTarget, IDragDropTarget, IOTAPaletteDragAcceptor, IOTADesignerDragAcceptor
    {
        /// <summary>
        /// Fills the descriptor for the single-component format, then copies it into the second
        /// descriptor, so the two differ only in clipboard format. Callers pass default-initialised
        /// structs and read both back.
        /// </summary>
        internal void GetDataFormat(ref tagFORMATETC FormatComponent, ref tagFORMATETC FormatComponents)
        {
            FormatComponent.cfFormat = Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENT;
            FormatComponent.dwAspect = 1;
            FormatComponent.lindex = 0;
            FormatComponent.tymed = 1;
            FormatComponent.ptd = IntPtr.Zero;
            // Struct assignment copies every field, so only cfFormat has to change afterwards.
            FormatComponents = FormatComponent;
            FormatComponents.cfFormat = Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS;
        }

        /// <summary>
        /// Normalises the drag data. A Windows Forms data object is wrapped in an adapter, an
        /// object that already implements IDataObject is used as is, and anything else yields null.
        /// </summary>
        internal IDataObject GetDataObject([In] object dataObj)
        {
            IDataObject result = default(IDataObject);
            if (dataObj is System.Windows.Forms.DataObject)
            {
                result = new DataObjectAdapter(dataObj as System.Windows.Forms.DataObject);
            }
            else if (dataObj is IDataObject)
            {
                result = dataObj as IDataObject;
            }
            return result;
        }

        /// <summary>
        /// Stores the data object before testing it, even when it is null, because DragOver has no
        /// data object of its own and re-tests this one. Returns true when either format is
        /// offered, which QueryGetData reports by returning 0.
        /// </summary>
        internal bool CheckForComponentStream([In] IDataObject dataObj)
        {
            FLastDataObject = dataObj;
            tagFORMATETC formatComponent = default(tagFORMATETC), formatComponents = default(tagFORMATETC);
            GetDataFormat(ref formatComponent, ref formatComponents);
            return dataObj != null && (dataObj.QueryGetData(ref formatComponent) == 0 || dataObj.QueryGetData(ref formatComponents) == 0);
        }

        /// <summary>
        /// Inserts components for a component drop. The single-component format is tried first, and
        /// the multi-component format is read only when that GetData call fails.
        /// </summary>
        internal void DropComponentStream([In] IDataObject dataObj, TPoint pt)
        {
            TMemoryStream stream;
            TWriter writer;
            bool supported;
            TMemoryStream binaryStream;
            tagFORMATETC formatComponent = default(tagFORMATETC), formatComponents = default(tagFORMATETC);
            tagSTGMEDIUM medium;
            IntPtr data;
            string itemName;
            byte[] buffer;
            TMemoryStream swap;
            IInternalPaletteItem paletteItem;
            IItem target;
            // pt arrives in screen coordinates. A copy is kept because pt is converted to
            // surface-client coordinates next, and the paste branch later needs the screen
            // position to map it into the target container.
            TPoint screenPoint = pt;
            IntPtr handle = get_Handle();
            Elrevia.Vcl.Units.Windows.ScreenToClient(THandleHelper.op_Implicit(handle.ToInt32()), ref pt);
            GetDataFormat(ref formatComponent, ref formatComponents);
            // The single-component payload is an ANSI string, held in global memory, that names a
            // palette item.
            if (dataObj.GetData(ref formatComponent, out medium) == 0)
            {
                data = Elrevia.Vcl.Units.Windows.GlobalLock(medium.hGlobal);
                try
                {
                    itemName = Marshal.PtrToStringAnsi(data);
                    IInteropComponentPaletteItem interopItem = ((IInteropDotNetComponentPaletteManager)(Elrevia.Vcl.Design.Units.Interop.ComponentPaletteManager)).FindPaletteItem(itemName);
                    object found;
                    // A component is created only when the palette item found supports
                    // IInternalPaletteItem. An unknown name creates no component and raises no
                    // error.
                    supported = Elrevia.Vcl.Units.SysUtils.Supports(interopItem, typeof(IInternalPaletteItem).TypeHandle, out found);
                    paletteItem = found as IInternalPaletteItem;
                    if (supported)
                    {
                        ((IRoot)FVCLDesignSurface.Host).CreateComponentPos(paletteItem, pt.X, pt.Y);
                    }
                }
                finally
                {
                    // Unlocks and then releases the medium even if creation throws, so the global
                    // block is neither left locked nor leaked.
                    Elrevia.Vcl.Units.Windows.GlobalUnlock(medium.hGlobal);
                    Elrevia.Vcl.Units.ActiveX.ReleaseStgMedium(ref medium);
                }
                ((IInternalRoot)FVCLDesignSurface.Host).Designer.Environment.ResetCompClass();
            }
            else
            {
                if (dataObj.GetData(ref formatComponents, out medium) == 0)
                {
                    stream = new TMemoryStream();
                    try
                    {
                        data = Elrevia.Vcl.Units.Windows.GlobalLock(medium.hGlobal);
                        try
                        {
                            // Copies the whole global block into a managed buffer and then into a
                            // memory stream. A size that turns negative when cast to int produces
                            // an empty buffer rather than an exception.
                            uint size = Elrevia.Vcl.Units.Windows.GlobalSize(medium.hGlobal);
                            buffer = new byte[(int)size < 0 ? 0 : (int)size];
                            Marshal.Copy(data, buffer, 0, buffer.Length);
                            stream.Write(buffer, buffer.Length);
                            // Rewinds so that both the format test and the paste read from the
                            // start.
                            stream.Position = 0;
                            // Text-form payloads are converted, so the stream handed to
                            // PasteSelectionFromStream always holds binary data.
                            if (Elrevia.Vcl.Units.Classes.TestStreamFormat(stream) == TStreamOriginalFormat.sofText)
                            {
                                binaryStream = new TMemoryStream();
                                try
                                {
                                    writer = new TWriter(binaryStream, 1024);
                                    try
                                    {
                                        // Four integers go ahead of the converted data and a
                                        // list-end marker goes after it. FlushBuffer pushes the
                                        // integers into binaryStream before ObjectTextToBinary
                                        // appends to the same stream, which keeps them in front.
                                        writer.WriteInteger(0);
                                        writer.WriteInteger(0);
                                        writer.WriteInteger(1);
                                        writer.WriteInteger(1);
                                        writer.FlushBuffer();
                                        Elrevia.Vcl.Units.Classes.ObjectTextToBinary(stream, binaryStream);
                                        writer.WriteListEnd();
                                    }
                                    finally
                                    {
                                        writer.Free();
                                    }
                                    // After the swap, stream holds the binary data for the paste
                                    // and binaryStream holds the original text stream, which the
                                    // finally below frees. The outer finally then frees the binary
                                    // stream, so each stream is freed exactly once.
                                    binaryStream.Position = 0;
                                    swap = stream;
                                    stream = binaryStream;
                                    binaryStream = swap;
                                }
                                finally
                                {
                                    binaryStream.Free();
                                }
                            }
                            // Walks up from the item under the cursor to the nearest container.
                            // When none is found, the paste goes into the root component's item.
                            target = FVCLDesignSurface.ItemAt(pt.X, pt.Y);
                            while (target != null && !target.IsContainer()) target = target.Parent;
                            if (target == null)
                            {
                                target = FVCLDesignSurface.ItemFor((MarshalByRefObject)FVCLDesignSurface.Root);
                            }
                            // Target-local coordinates come from the saved screen point, not from
                            // pt, which is relative to the surface. The paste rectangle is 1x1 at
                            // that spot: a local point (40, 25) gives Rect(40, 25, 41, 26).
                            pt = target.GlobalToLocal(screenPoint);
                            ((IInternalRoot)FVCLDesignSurface.Host).PasteSelectionFromStream(stream, Elrevia.Vcl.Design.Units.Designer.ExtractComponent(target), Elrevia.Vcl.Units.Types.Rect(pt.X, pt.Y, pt.X + 1, pt.Y + 1));
                        }
                        finally
                        {
                            Elrevia.Vcl.Units.Windows.GlobalUnlock(medium.hGlobal);
                            Elrevia.Vcl.Units.ActiveX.ReleaseStgMedium(ref medium);
                        }
                    }
                    finally
                    {
                        stream.Free();
                    }
                    ((IInternalRoot)FVCLDesignSurface.Host).Designer.Environment.ResetCompClass();
                }
            }
        }

        /// <summary>
        /// dwEffect is reset to 0 first, so a drag that nobody claims reports no effect. A
        /// component payload sets effect 1 and leaves result at 0 without consulting the other
        /// targets.
        /// </summary>
        [return: HRESULT]
        protected internal int DragEnter(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            int index;
            int result = 0;
            dwEffect = 0;
            IDataObject dataObject = GetDataObject(dataObj);
            try
            {
                if (CheckForComponentStream(dataObject))
                {
                    dwEffect = 1;
                }
                else
                {
                    // Other targets are asked from the last entry to the first, and the first one
                    // that returns nonzero or sets a nonzero effect ends the search with its
                    // result. A null or empty list leaves both result and effect at 0, as does a
                    // null data object that no target accepts.
                    if (Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList != null)
                    {
                        index = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList.Count - 1;
                        if (index >= 0)
                        {
                            do
                            {
                                DropTargetAdapter adapter = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList[index] as DropTargetAdapter;
                                result = adapter.DropTarget.DragEnter(dataObject, grfKeyState, pt, ref dwEffect);
                                if (result != 0 || dwEffect != 0) break;
                                index--;
                            }
                            while (index != -1);
                        }
                    }
                }
            }
            finally
            {
                // The helper is told in finally, so it receives the final effect even when a
                // target throws.
                if (FDropTargetHelper != null)
                {
                    FDropTargetHelper.DragEnter(FVCLDesignSurface.FContainer.Handle, dataObject, ref pt, (uint)dwEffect);
                }
            }
            return result;
        }

        int IDragDropTarget.DragEnter(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            return this.DragEnter(dataObj, grfKeyState, pt, ref dwEffect);
        }

        /// <summary>
        /// Makes the same decision as DragEnter, but the signature carries no data object, so it
        /// re-tests the FLastDataObject captured during DragEnter.
        /// </summary>
        [return: HRESULT]
        protected internal int DragOver(int grfKeyState, TPoint pt, ref int dwEffect)
        {
            int index;
            int result = 0;
            dwEffect = 0;
            try
            {
                if (CheckForComponentStream(FLastDataObject))
                {
                    dwEffect = 1;
                }
                else
                {
                    if (Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList != null)
                    {
                        index = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList.Count - 1;
                        if (index >= 0)
                        {
                            do
                            {
                                DropTargetAdapter adapter = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList[index] as DropTargetAdapter;
                                result = adapter.DropTarget.DragOver(grfKeyState, pt, ref dwEffect);
                                if (result != 0 || dwEffect != 0) break;
                                index--;
                            }
                            while (index != -1);
                        }
                    }
                }
            }
            finally
            {
                if (FDropTargetHelper != null)
                {
                    FDropTargetHelper.DragOver(ref pt, (uint)dwEffect);
                }
            }
            return result;
        }

        int IDragDropTarget.DragOver(int grfKeyState, TPoint pt, ref int dwEffect)
        {
            return this.DragOver(grfKeyState, pt, ref dwEffect);
        }

        /// <summary>
        /// Forwards the leave to each registered target from last to first until one returns
        /// nonzero. There is no effect to check here.
        /// </summary>
        [return: HRESULT]
        protected internal int DragLeave()
        {
            int index;
            int result = 0;
            try
            {
                if (Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList != null)
                {
                    index = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList.Count - 1;
                    if (index >= 0)
                    {
                        do
                        {
                            DropTargetAdapter adapter = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList[index] as DropTargetAdapter;
                            result = adapter.DropTarget.DragLeave();
                            if (result != 0) break;
                            index--;
                        }
                        while (index != -1);
                    }
                }
            }
            finally
            {
                if (FDropTargetHelper != null)
                {
                    FDropTargetHelper.DragLeave();
                }
                // Clears the drag state so DragOver cannot reuse this drag's data object. The
                // helper is skipped until it is assigned again.
                FLastDataObject = null;
                FDropTargetHelper = null;
            }
            return result;
        }

        int IDragDropTarget.DragLeave()
        {
            return this.DragLeave();
        }

        /// <summary>
        /// A component payload is inserted by DropComponentStream and reported with effect 1. Any
        /// other payload goes to the registered targets in the same order and with the same stop
        /// rule as DragEnter.
        /// </summary>
        [return: HRESULT]
        protected internal int Drop(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            int index;
            int result = 0;
            DropTargetAdapter adapter;
            IDataObject dataObject = default(IDataObject);
            try
            {
                dwEffect = 0;
                try
                {
                    dataObject = GetDataObject(dataObj);
                    if (CheckForComponentStream(dataObject))
                    {
                        DropComponentStream(dataObject, pt);
                        dwEffect = 1;
                    }
                    else
                    {
                        if (Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList != null)
                        {
                            index = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList.Count - 1;
                            if (index >= 0)
                            {
                                do
                                {
                                    adapter = Elrevia.Vcl.Design.Units.VCLSurface.DropTargetList[index] as DropTargetAdapter;
                                    result = adapter.DropTarget.Drop(dataObject, grfKeyState, pt, ref dwEffect);
                                    if (result != 0 || dwEffect != 0) break;
                                    index--;
                                }
                                while (index != -1);
                            }
                        }
                    }
                }
                finally
                {
                    // Tells the helper the effect chosen above, whether the drop succeeded or
                    // threw.
                    if (FDropTargetHelper != null)
                    {
                        FDropTargetHelper.Drop(dataObject, ref pt, (uint)dwEffect);
                    }
                }
            }
            finally
            {
                // The outer finally resets the drag state even if the helper call throws.
                FLastDataObject = null;
                FDropTargetHelper = null;
            }
            return result;
        }

        int IDragDropTarget.Drop(object dataObj, int grfKeyState, TPoint pt, ref int dwEffect)
        {
            return this.Drop(dataObj, grfKeyState, pt, ref dwEffect);
        }

        /// <summary>
        /// Returns the design surface's window handle, which DropComponentStream uses to map the
        /// drop point into client coordinates.
        /// </summary>
        protected internal IntPtr get_Handle()
        {
            return FVCLDesignSurface.get_Handle();
        }

        /// <summary>
        /// Keeps the surface that supplies the handle, host, item lookup and container used by
        /// every callback.
        /// </summary>
        public ComponentDropTarget(DesignSurface2 AVCLDesignSurface) : base((IDropTarget)null)
        {
            FVCLDesignSurface = AVCLDesignSurface;
        }

        /// <summary>
        /// Forces VCLSurface's static initialisation to run, since the callbacks read its static
        /// DropTargetList.
        /// </summary>
        static ComponentDropTarget()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.VCLSurface).TypeHandle);
        }

        /// <summary>
        /// The static constructor publishes one shared ClassInstance and then runs
        /// ComponentDropTarget's own static initialisation. CreateDropTarget builds a new target
        /// for a given surface.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ComponentDropTargetFactory : TDesignerOleDropTarget.OleDropTargetClass
        {
            internal static ComponentDropTargetFactory ClassInstance;

            public ComponentDropTargetFactory()
            {
                // Records the type this factory builds.
                FInstanceTypeHandle = typeof(ComponentDropTarget).TypeHandle;
                FClassParent = TDesignerOleDropTarget.OleDropTargetClass.zu;
            }

            static ComponentDropTargetFactory()
            {
                ClassInstance = new ComponentDropTarget.ComponentDropTargetFactory();
                RuntimeHelpers.RunClassConstructor(typeof(ComponentDropTarget).TypeHandle);
            }

            public virtual object CreateDropTarget(DesignSurface2 AVCLDesignSurface)
            {
                return new ComponentDropTarget(AVCLDesignSurface);
            }
        }
    }
}
