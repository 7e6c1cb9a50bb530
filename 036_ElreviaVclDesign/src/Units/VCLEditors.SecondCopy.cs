/*
 * Design-time editor support: moving component streams to and from the clipboard, enumerating
 * registered action classes, running edit commands on edit controls, and drawing property names
 * and values. The static constructor fills the lookup tables, registers Finalization, and then
 * calls InitializeClipboardFormats, which sets CF_COMPONENTS and CF_COMPONENT and passes a to
 * DesignEditors.NotifyGroupChange; Finalization passes the same method to UnnotifyGroupChange.
 * CopyStreamToClipboard writes through SetClipboardStream, and GetClipboardStream reads a handle
 * back; both rely on CF_COMPONENTS being set. The binary form is a sequence of objects ended by a
 * vaNull byte, and text is converted into and out of that form.
 */
namespace Elrevia.Vcl.Design.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using Elrevia.VCLActnBand.Units;
    using System.ComponentModel;

    public sealed partial class VCLEditors
    {
        public const ushort CM_FORMMODIFIED = 0xb064;
        public static bool FontNamePropertyDisplayFontNames;
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SMPOpenFilter = "Elrevia.Vcl.Design.VCLEditors:SMPOpenFilter";
        public const string cfDelphiComponents = "Delphi Components";
        public const string cfDelphiComponent = "Delphi Component";
        /// <summary>
        /// Holds zero until InitializeClipboardFormats sets it from the cfDelphiComponents name;
        /// CopyStreamToClipboard and GetClipboardStream use it as the binary format.
        /// </summary>
        public static ushort CF_COMPONENTS;
        /// <summary>
        /// Set together with CF_COMPONENTS, from the cfDelphiComponent name.
        /// </summary>
        public static ushort CF_COMPONENT;
        public static string BaseRegistryKey;
        public static TNotifyActionListChange NotifyActionListChange;
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string SCustomColors = "Elrevia.Vcl.Design.VCLEditors:SCustomColors";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string srNone = "Elrevia.Vcl.Design.VCLEditors:srNone";
        internal static TList ActionLists;
        /// <summary>
        /// Null until it is filled; while it is null, EnumActions does nothing.
        /// </summary>
        internal static ActionCategory[] ActionCategories;
        /// <summary>
        /// Eleven names, from mrNone to mrYesToAll, in this order.
        /// </summary>
        internal static readonly string[] ModalResultNames;
        /// <summary>
        /// Fixed shortcut values assigned once in the static constructor; the first entry is 0.
        /// </summary>
        internal static readonly TShortCut[] ShortCutTable;

        static VCLEditors()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLEditors).TypeHandle);
            VCLEditors.FontNamePropertyDisplayFontNames = false;
            VCLEditors.BaseRegistryKey = "";
            VCLEditors.NotifyActionListChange = null;
            VCLEditors.ActionLists = null;
            VCLEditors.ActionCategories = null;
            VCLEditors.ModalResultNames = new string[] { "mrNone", "mrOk", "mrCancel", "mrAbort", "mrRetry", "mrIgnore", "mrYes", "mrNo", "mrAll", "mrNoToAll", "mrYesToAll" };
            VCLEditors.ShortCutTable = new TShortCut[] { (TShortCut)0, (TShortCut)0x4041, (TShortCut)0x4042, (TShortCut)0x4043, (TShortCut)0x4044, (TShortCut)0x4045, (TShortCut)0x4046, (TShortCut)0x4047, (TShortCut)0x4048, (TShortCut)0x4049, (TShortCut)0x404a, (TShortCut)0x404b, (TShortCut)0x404c, (TShortCut)0x404d, (TShortCut)0x404e, (TShortCut)0x404f, (TShortCut)0x4050, (TShortCut)0x4051, (TShortCut)0x4052, (TShortCut)0x4053, (TShortCut)0x4054, (TShortCut)0x4055, (TShortCut)0x4056, (TShortCut)0x4057, (TShortCut)0x4058, (TShortCut)0x4059, (TShortCut)0x405a, (TShortCut)0xc041, (TShortCut)0xc042, (TShortCut)0xc043, (TShortCut)0xc044, (TShortCut)0xc045, (TShortCut)0xc046, (TShortCut)0xc047, (TShortCut)0xc048, (TShortCut)0xc049, (TShortCut)0xc04a, (TShortCut)0xc04b, (TShortCut)0xc04c, (TShortCut)0xc04d, (TShortCut)0xc04e, (TShortCut)0xc04f, (TShortCut)0xc050, (TShortCut)0xc051, (TShortCut)0xc052, (TShortCut)0xc053, (TShortCut)0xc054, (TShortCut)0xc055, (TShortCut)0xc056, (TShortCut)0xc057, (TShortCut)0xc058, (TShortCut)0xc059, (TShortCut)0xc05a, (TShortCut)0x70, (TShortCut)0x71, (TShortCut)0x72, (TShortCut)0x73, (TShortCut)0x74, (TShortCut)0x75, (TShortCut)0x76, (TShortCut)0x77, (TShortCut)0x78, (TShortCut)0x79, (TShortCut)0x7a, (TShortCut)0x7b, (TShortCut)0x4070, (TShortCut)0x4071, (TShortCut)0x4072, (TShortCut)0x4073, (TShortCut)0x4074, (TShortCut)0x4075, (TShortCut)0x4076, (TShortCut)0x4077, (TShortCut)0x4078, (TShortCut)0x4079, (TShortCut)0x407a, (TShortCut)0x407b, (TShortCut)0x2070, (TShortCut)0x2071, (TShortCut)0x2072, (TShortCut)0x2073, (TShortCut)0x2074, (TShortCut)0x2075, (TShortCut)0x2076, (TShortCut)0x2077, (TShortCut)0x2078, (TShortCut)0x2079, (TShortCut)0x207a, (TShortCut)0x207b, (TShortCut)0x6070, (TShortCut)0x6071, (TShortCut)0x6072, (TShortCut)0x6073, (TShortCut)0x6074, (TShortCut)0x6075, (TShortCut)0x6076, (TShortCut)0x6077, (TShortCut)0x6078, (TShortCut)0x6079, (TShortCut)0x607a, (TShortCut)0x607b, (TShortCut)0x2d, (TShortCut)0x202d, (TShortCut)0x402d, (TShortCut)0x2e, (TShortCut)0x202e, (TShortCut)0x402e, (TShortCut)0x8008, (TShortCut)0xa008 };
            // Registers Finalization so that the group-change registration made by
            // InitializeClipboardFormats has a matching removal.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            // Runs last, after every table and field above has been assigned.
            InitializeClipboardFormats();
        }

        /// <summary>
        /// Calls Proc once for each non-null action class, category by category, and passes the
        /// category name and Info through unchanged.
        /// </summary>
        public static void EnumActions(TEnumActionProc Proc, object Info)
        {
            if (ActionCategories != null)
            {
                int categoryCount = ActionCategories.Length;
                for (int categoryIndex = 0; categoryIndex < categoryCount; categoryIndex++)
                {
                    int enumerated = 0;
                    ActionEntry[] actions = ActionCategories[categoryIndex].Actions;
                    // A null Actions array counts as empty, so its category yields no calls.
                    int actionCount = actions != null ? actions.Length : 0;
                    for (int actionIndex = 0; actionIndex < actionCount; actionIndex++)
                    {
                        TBasicAction.MetaTBasicAction actionClass = ActionCategories[categoryIndex].Actions[actionIndex].ActionClass;
                        if ((object)actionClass != null)
                        {
                            Proc(ActionCategories[categoryIndex].Category, actionClass, Info);
                            enumerated++;
                        }
                    }
                    // A category with no non-null class gets an empty Actions array; e.g. [null,
                    // null] becomes [], while [X, null] calls Proc once and keeps both entries.
                    if (enumerated == 0)
                    {
                        ActionCategories[categoryIndex].Actions = new ActionEntry[0];
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first owned component, in component order, whose class name CompareText
        /// matches to className; an empty name or an owner without components gives null.
        /// </summary>
        internal static System.ComponentModel.Component FindComponentByClassName(System.ComponentModel.Component owner, [System.Runtime.InteropServices.In] string className)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(className, "") != 0 && TComponentHelper.get_ComponentCount(owner) > 0)
            {
                int count = TComponentHelper.get_ComponentCount(owner);
                for (int index = 0; index < count; index++)
                {
                    System.ComponentModel.Component component = TComponentHelper.get_Components(owner, index);
                    if (SysUtils.CompareText(Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject((object)component)), className) == 0)
                    {
                        return component;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// On success the caller owns two new bitmaps sized to the image list, the mask being
        /// monochrome, and CommCtrl.a draws imageIndex into each at 0,0 with a different final
        /// flag.
        /// </summary>
        internal static void CreateImageListBitmaps(TCustomImageList imageList, int imageIndex, ref TBitmap image, ref TBitmap mask)
        {
            image = new TBitmap();
            mask = new TBitmap();
            try
            {
                // The size is set before drawing, so the draw goes onto a canvas with the list's
                // dimensions.
                image.Height = imageList.Height;
                image.Width = imageList.Width;
                mask.Monochrome = true;
                mask.Height = imageList.Height;
                mask.Width = imageList.Width;
                CommCtrl.a(imageList.Handle, imageIndex, image.Canvas.Handle, 0, 0, 0u);
                CommCtrl.a(imageList.Handle, imageIndex, mask.Canvas.Handle, 0, 0, 16u);
            }
            catch (System.Exception exception)
            {
                // The thrown object, unwrapped from RuntimeWrappedException when it is not an
                // Exception, is recorded as CurrentException. Both bitmaps are then freed and the
                // ref parameters set to null before rethrowing, so the caller gets no bitmaps
                // back.
                object exceptionObject = (exception is System.Runtime.CompilerServices.RuntimeWrappedException) ? (exception as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : exception;
                Elrevia.Delphi.Units.System.CurrentException = exceptionObject;
                image.Free();
                mask.Free();
                image = null;
                mask = null;
                throw;
            }
        }

        /// <summary>
        /// Returns an empty string for a null property or when AllEqual reports differing values,
        /// so a mixed multi-selection shows blank.
        /// </summary>
        public static string GetDisplayValue([System.Runtime.InteropServices.In] IProperty Prop)
        {
            string result = "";
            if (Prop != null && Prop.AllEqual())
            {
                result = Prop.GetValue();
            }

            return result;
        }

        public static void DefaultPropertyDrawName(TPropertyEditor Prop, TCanvas Canvas, [System.Runtime.InteropServices.In] TRect Rect)
        {
            // Draws clipped to Rect, one pixel right of and below its top-left corner; the two
            // value drawers below use the same inset.
            Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Prop.GetName());
        }

        public static void DefaultPropertyDrawValue(TPropertyEditor Prop, TCanvas Canvas, [System.Runtime.InteropServices.In] TRect Rect)
        {
            Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Prop.GetVisualValue());
        }

        public static void DefaultPropertyListDrawValue([System.Runtime.InteropServices.In] string Value, TCanvas Canvas, [System.Runtime.InteropServices.In] TRect Rect, bool Selected)
        {
            Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Value);
        }

        /// <summary>
        /// Copies all of stream.Memory from offset 0, whatever Position is, into the block behind
        /// the handle from Windows.a, sized by stream.Size, and then gives that handle to the
        /// clipboard under format.
        /// </summary>
        internal static void SetClipboardStream(ushort format, TMemoryStream stream)
        {
            IntPtr handle = Windows.a(8194, (uint)stream.Size);
            IntPtr data = Windows.bmq(handle);
            try
            {
                Marshal.Copy(stream.Memory, 0, data, (int)stream.Size);
            }
            finally
            {
                // Runs in finally, so it follows Windows.bmq even when the copy throws.
                Windows.b(handle);
            }
            Clipbrd.Clipboard().SetAsHandle(format, handle);
        }

        /// <summary>
        /// Puts S on the clipboard twice: raw under CF_COMPONENTS, then as text under format 1. S
        /// must hold binary objects ended by a vaNull byte; each object is converted in turn, and
        /// the text ends with one zero byte.
        /// </summary>
        public static void CopyStreamToClipboard(TMemoryStream S)
        {
            // The clipboard stays open across both writes and is closed in finally, even when
            // conversion fails.
            Clipbrd.Clipboard().Open();
            try
            {
                SetClipboardStream(CF_COMPONENTS, S);
                // Rewinds so that the conversion loop starts at the first object.
                S.Position = 0L;
                TMemoryStream textStream = new TMemoryStream();
                try
                {
                    byte valueByte = 0;
                    byte terminator = 0;
                    while (true)
                    {
                        // Reads one byte and steps back, so ObjectBinaryToText still receives the
                        // whole object while the loop can stop at the vaNull end marker.
                        S.Read(ref valueByte);
                        S.Seek(-1L, TSeekOrigin.soCurrent);
                        TValueType valueType = (TValueType)valueByte;
                        if (valueType == TValueType.vaNull)
                        {
                            break;
                        }
                        Classes.ObjectBinaryToText(S, textStream);
                    }
                    terminator = 0;
                    textStream.Write(terminator);
                    VCLEditors.SetClipboardStream(1, textStream);
                }
                finally
                {
                    textStream.Free();
                }
            }
            finally
            {
                Clipbrd.Clipboard().Close();
            }
        }

        /// <summary>
        /// Looks at up to the next 256 bytes without moving the stream: Position is saved and
        /// restored, and the bytes are converted from AnsiEncoding to UTF-16 for PossibleStream to
        /// judge.
        /// </summary>
        internal static bool IsTextStream(TMemoryStream stream)
        {
            int position = (int)stream.Position;
            byte[] buffer = new byte[256];
            stream.Read(ref buffer, 256);
            stream.Position = position;
            string text = System.Text.Encoding.Unicode.GetString(System.Text.Encoding.Convert(Elrevia.Delphi.Units.System.AnsiEncoding, System.Text.Encoding.Unicode, buffer));
            return DesignEditors.PossibleStream(text);
        }

        /// <summary>
        /// Returns a new stream at position 0, which the caller owns. The format is chosen in the
        /// order CF_COMPONENTS, then 13, then 1. Bytes under CF_COMPONENTS come back as copied;
        /// text from format 13 or 1 is converted into binary objects followed by a vaNull byte.
        /// </summary>
        public static TMemoryStream GetClipboardStream()
        {
            TMemoryStream stream = new TMemoryStream();
            try
            {
                ushort format;
                if (Clipbrd.Clipboard().HasFormat(VCLEditors.CF_COMPONENTS))
                {
                    format = VCLEditors.CF_COMPONENTS;
                }
                else if (Clipbrd.Clipboard().HasFormat(13))
                {
                    format = 13;
                }
                else
                {
                    format = 1;
                }
                // Format 13 is read through AsText and re-encoded with AnsiEncoding instead of
                // being copied from a handle.
                if (format == 13)
                {
                    byte[] bytes = Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes(Clipbrd.Clipboard().AsText);
                    stream.Write(bytes, (bytes != null) ? bytes.Length : 0);
                }
                else
                {
                    Clipbrd.Clipboard().Open();
                    try
                    {
                        IntPtr handle = Clipbrd.Clipboard().GetAsHandle(format);
                        IntPtr data = Windows.bmq(handle);
                        try
                        {
                            // The stream is sized to the value Windows.bmr gives for the handle,
                            // and that many bytes are then copied in.
                            stream.SetSize((long)((ulong)Windows.bmr(handle)));
                            Marshal.Copy(data, stream.Memory, 0, (int)Windows.bmr(handle));
                        }
                        finally
                        {
                            Windows.b(handle);
                        }
                    }
                    finally
                    {
                        Clipbrd.Clipboard().Close();
                    }
                }
                stream.Position = 0L;
                if (format == 1 || format == 13)
                {
                    TMemoryStream binaryStream = new TMemoryStream();
                    try
                    {
                        // Converts for as long as the remaining text still looks like an object.
                        // Two pasted text objects therefore give two binary objects and then
                        // vaNull, the same layout CopyStreamToClipboard reads.
                        while (VCLEditors.IsTextStream(stream))
                        {
                            Classes.ObjectTextToBinary(stream, binaryStream);
                        }
                        TValueType valueType = TValueType.vaNull;
                        binaryStream.Write((sbyte)valueType, 1);
                        TMemoryStream textStream = stream;
                        // stream is cleared before the text stream is freed, so the outer handler
                        // does not free that stream a second time.
                        stream = null;
                        textStream.Free();
                    }
                    catch (System.Exception exception)
                    {
                        // When conversion fails, only binaryStream is freed here; the outer
                        // handler then frees the text stream and rethrows.
                        object exceptionObject = (exception is System.Runtime.CompilerServices.RuntimeWrappedException) ? (exception as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : exception;
                        Elrevia.Delphi.Units.System.CurrentException = exceptionObject;
                        binaryStream.Free();
                        throw;
                    }
                    // The binary stream takes the place of the text stream as the result.
                    stream = binaryStream;
                    stream.Position = 0L;
                }
            }
            catch (System.Exception exception)
            {
                // Any failure frees the stream held at that point, so the caller receives nothing
                // to release.
                object exceptionObject = (exception is System.Runtime.CompilerServices.RuntimeWrappedException) ? (exception as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : exception;
                Elrevia.Delphi.Units.System.CurrentException = exceptionObject;
                stream.Free();
                throw;
            }
            return stream;
        }

        /// <summary>
        /// Gathers, in list order, each editor that supports ISelectionMessage into a new
        /// collection; an empty list gives an empty collection.
        /// </summary>
        public static ISelectionMessageList SelectionMessageListOf([System.Runtime.InteropServices.In] ISelectionEditorList SelectionEditorList)
        {
            SelectionMessageCollection result = new SelectionMessageCollection();
            int count = SelectionEditorList.Count;
            for (int i = 0; i < count; i++)
            {
                ISelectionEditor editor = SelectionEditorList[i];
                object supported = null;
                bool isMessage = SysUtils.Supports((object)editor, typeof(ISelectionMessage).TypeHandle, out supported);
                ISelectionMessage value = supported as ISelectionMessage;
                if (isMessage)
                {
                    result.Add(value);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the matching TCustomEdit command and returns true; any other action leaves the
        /// control untouched and returns false.
        /// </summary>
        public static bool EditActionFor(TCustomEdit AEditControl, TEditAction Action)
        {
            bool result = true;
            switch (Action)
            {
                case TEditAction.eaUndo:
                    {
                        AEditControl.Undo();
                        break;
                    }

                case TEditAction.eaCut:
                    {
                        AEditControl.CutToClipboard();
                        break;
                    }

                case TEditAction.eaCopy:
                    {
                        AEditControl.CopyToClipboard();
                        break;
                    }

                case TEditAction.eaDelete:
                    {
                        AEditControl.ClearSelection();
                        break;
                    }

                case TEditAction.eaPaste:
                    {
                        AEditControl.PasteFromClipboard();
                        break;
                    }

                case TEditAction.eaSelectAll:
                    {
                        AEditControl.SelectAll();
                        break;
                    }

                default:
                    {
                        result = false;
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Builds the flags that EditActionFor can act on. E.g. text "abc" with SelLength 1 gives
        /// cut, copy, delete and select all, plus undo when CanUndo is set; SelLength 3 drops
        /// select all. Paste depends only on format 1 being on the clipboard.
        /// </summary>
        public static TEditState GetEditStateFor(TCustomEdit AEditControl)
        {
            TEditState editState = (TEditState)0;
            if (AEditControl.CanUndo)
            {
                editState |= TEditState.esCanUndo;
            }
            if (AEditControl.SelLength > 0)
            {
                editState |= TEditState.esCanCut;
                editState |= TEditState.esCanCopy;
                editState |= TEditState.esCanDelete;
            }
            if (Clipbrd.Clipboard().HasFormat(1))
            {
                editState |= TEditState.esCanPaste;
            }
            int selLength = AEditControl.SelLength;
            string text = AEditControl.Text;
            // Null text counts as length 0.
            int num = (text != null) ? text.Length : 0;
            if (selLength < num)
            {
                editState |= TEditState.esCanSelectAll;
            }
            return editState;
        }

        public static void Finalization()
        {
            // Removes the registration made in InitializeClipboardFormats by passing a newly
            // wrapped a to UnnotifyGroupChange.
            DesignEditors.UnnotifyGroupChange(new TGroupChangeProc(a));
        }

        public static void InitializeClipboardFormats()
        {
            // These literals equal cfDelphiComponents and cfDelphiComponent, so the constants and
            // these strings have to change together.
            CF_COMPONENTS = (ushort)Windows.bmp("Delphi Components");
            CF_COMPONENT = (ushort)Windows.bmp("Delphi Component");
            // Paired with the UnnotifyGroupChange call in Finalization.
            DesignEditors.NotifyGroupChange(new TGroupChangeProc(a));
        }
    }
}
