/*
 * Supports the form designer's property editors with clipboard transfer of components, a registry
 * of action classes grouped by category, and small helpers that draw property rows and run edit
 * commands on a text control. Components go to the clipboard as a binary stream ended by a vaNull
 * byte, under a registered format, along with a text copy under CF_TEXT. GetClipboardStream reads
 * either form back and rebuilds the same binary layout. ActionClasses is shared by om_GroupChange,
 * which clears classes whose group is freed, and EnumActions, which skips and compacts them. The
 * static constructor registers Finalization and then runs Initialization, which registers the
 * format and installs the group-change hook that Finalization removes.
 */
using System;
using System.Text;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Registry;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignMenus;
using Elrevia.Vcl.Clipbrd;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.RTLConsts;
namespace Elrevia.Vcl.Design.VCLEditors
{
    public partial class Unit
    {
        /* unit consts */
        public const ushort CM_FORMMODIFIED = (ushort)45156U;
        [TResourceKeyStringAttribute()]
        public const string SMPOpenFilter = "Elrevia.Vcl.Design.VCLEditors:SMPOpenFilter";
        [TResourceKeyStringAttribute()]
        public const string SCustomColors = "Elrevia.Vcl.Design.VCLEditors:SCustomColors";
        [TResourceKeyStringAttribute()]
        public const string srNone = "Elrevia.Vcl.Design.VCLEditors:srNone";

        /// <summary>
        /// These are the standard Windows clipboard format ids for ANSI text and UTF-16 text.
        /// </summary>
        private const ushort CF_TEXT = 1;
        private const ushort CF_UNICODETEXT = 13;
        /// <summary>
        /// These are GlobalAlloc flags. A movable block has to be locked to get a pointer, which is
        /// why SetClipboardMem and GetClipboardStream wrap their copies in GlobalLock and
        /// GlobalUnlock.
        /// </summary>
        private const uint GMEM_MOVEABLE = 0x0002;
        private const uint GMEM_SHARE = 0x2000;
        /// <summary>
        /// These are ImageList_Draw styles: normal draws the image itself, and mask draws only its
        /// mask.
        /// </summary>
        private const uint ILD_NORMAL = 0x0000;
        private const uint ILD_MASK = 0x0010;

        /* unit vars */
        public static bool FontNamePropertyDisplayFontNames = false;
        /// <summary>
        /// Initialization, which the static constructor runs, sets this to the id Windows returns
        /// for the registered format name. The components are written and read under this id.
        /// </summary>
        public static ushort CF_COMPONENTS = (ushort)0U;
        public static string BaseRegistryKey = "";
        public static TNotifyActionListChange NotifyActionListChange = null;
        internal static TList RegisteredItems = null;
        /// <summary>
        /// Each entry pairs a Category with an array of records holding a Group and an ActionClass.
        /// A null ActionClass marks a class whose group was freed, and a null array means nothing
        /// is listed for that entry.
        /// </summary>
        internal static TActionClassesEntry[] ActionClasses = null;
        /// <summary>
        /// Identifier names of the modal result values, in a fixed order starting with mrNone.
        /// </summary>
        internal static readonly string[] ModalResults = new string[]
            {
                  "mrNone",
                  "mrOk",
                  "mrCancel",
                  "mrAbort",
                  "mrRetry",
                  "mrIgnore",
                  "mrYes",
                  "mrNo",
                  "mrAll",
                  "mrNoToAll",
                  "mrYesToAll"
            };
        /// <summary>
        /// A fixed table of TShortCut values in a set order, starting with 0.
        /// </summary>
        internal static readonly TShortCut[] ShortCuts = new TShortCut[]
            {
                  (TShortCut)(0),
                  (TShortCut)(16449),
                  (TShortCut)(16450),
                  (TShortCut)(16451),
                  (TShortCut)(16452),
                  (TShortCut)(16453),
                  (TShortCut)(16454),
                  (TShortCut)(16455),
                  (TShortCut)(16456),
                  (TShortCut)(16457),
                  (TShortCut)(16458),
                  (TShortCut)(16459),
                  (TShortCut)(16460),
                  (TShortCut)(16461),
                  (TShortCut)(16462),
                  (TShortCut)(16463),
                  (TShortCut)(16464),
                  (TShortCut)(16465),
                  (TShortCut)(16466),
                  (TShortCut)(16467),
                  (TShortCut)(16468),
                  (TShortCut)(16469),
                  (TShortCut)(16470),
                  (TShortCut)(16471),
                  (TShortCut)(16472),
                  (TShortCut)(16473),
                  (TShortCut)(16474),
                  (TShortCut)(49217),
                  (TShortCut)(49218),
                  (TShortCut)(49219),
                  (TShortCut)(49220),
                  (TShortCut)(49221),
                  (TShortCut)(49222),
                  (TShortCut)(49223),
                  (TShortCut)(49224),
                  (TShortCut)(49225),
                  (TShortCut)(49226),
                  (TShortCut)(49227),
                  (TShortCut)(49228),
                  (TShortCut)(49229),
                  (TShortCut)(49230),
                  (TShortCut)(49231),
                  (TShortCut)(49232),
                  (TShortCut)(49233),
                  (TShortCut)(49234),
                  (TShortCut)(49235),
                  (TShortCut)(49236),
                  (TShortCut)(49237),
                  (TShortCut)(49238),
                  (TShortCut)(49239),
                  (TShortCut)(49240),
                  (TShortCut)(49241),
                  (TShortCut)(49242),
                  (TShortCut)(112),
                  (TShortCut)(113),
                  (TShortCut)(114),
                  (TShortCut)(115),
                  (TShortCut)(116),
                  (TShortCut)(117),
                  (TShortCut)(118),
                  (TShortCut)(119),
                  (TShortCut)(120),
                  (TShortCut)(121),
                  (TShortCut)(122),
                  (TShortCut)(123),
                  (TShortCut)(16496),
                  (TShortCut)(16497),
                  (TShortCut)(16498),
                  (TShortCut)(16499),
                  (TShortCut)(16500),
                  (TShortCut)(16501),
                  (TShortCut)(16502),
                  (TShortCut)(16503),
                  (TShortCut)(16504),
                  (TShortCut)(16505),
                  (TShortCut)(16506),
                  (TShortCut)(16507),
                  (TShortCut)(8304),
                  (TShortCut)(8305),
                  (TShortCut)(8306),
                  (TShortCut)(8307),
                  (TShortCut)(8308),
                  (TShortCut)(8309),
                  (TShortCut)(8310),
                  (TShortCut)(8311),
                  (TShortCut)(8312),
                  (TShortCut)(8313),
                  (TShortCut)(8314),
                  (TShortCut)(8315),
                  (TShortCut)(24688),
                  (TShortCut)(24689),
                  (TShortCut)(24690),
                  (TShortCut)(24691),
                  (TShortCut)(24692),
                  (TShortCut)(24693),
                  (TShortCut)(24694),
                  (TShortCut)(24695),
                  (TShortCut)(24696),
                  (TShortCut)(24697),
                  (TShortCut)(24698),
                  (TShortCut)(24699),
                  (TShortCut)(45),
                  (TShortCut)(8237),
                  (TShortCut)(16429),
                  (TShortCut)(46),
                  (TShortCut)(8238),
                  (TShortCut)(16430),
                  (TShortCut)(32776),
                  (TShortCut)(40968)
            };

        /* initialization section */
        static Unit()
        {
            // Finalization is registered first, so the group-change hook that Initialization
            // installs on the next line is always removed at shutdown.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            Initialization();
        }

        /// <summary>
        /// Told when a design package's editor group is freed: the action classes registered in
        /// that group are let go, so EnumActions no longer lists them.
        /// </summary>
        internal static void om_GroupChange(int AGroup)
        {
            // Records are not removed and array lengths stay the same; only ActionClass is set to
            // null. EnumActions skips those slots and empties a category once none of its classes
            // are left.
            if (ActionClasses != null)
                for (int I = 0; I < ActionClasses.Length; I++)
                    if (ActionClasses[I].Actions != null)
                        for (int J = 0; J < ActionClasses[I].Actions.Length; J++)
                            if (ActionClasses[I].Actions[J].Group == AGroup)
                                ActionClasses[I].Actions[J].ActionClass = null;
        }

        /* finalization section */
        public static void Finalization()
        {
            try
            {
                // Removes the om_GroupChange hook that Initialization installed, so freed groups
                // no longer call back into this unit.
                Elrevia.Vcl.Design.DesignEditors.Unit.UnnotifyGroupChange(new TGroupChangeProc(om_GroupChange));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Proc is called once for each action class that is still set, with its category, and Info
        /// is passed through unchanged. If ActionClasses is null, nothing is called.
        /// </summary>
        public static void EnumActions(TEnumActionProc Proc, object Info)
        {
            if (ActionClasses != null)
            {
                for (int I = 0; I < ActionClasses.Length; I++)
                {
                    int Count = 0;
                    TBasicActionRecord[] Actions = ActionClasses[I].Actions;
                    if (Actions != null)
                    {
                        for (int J = 0; J < Actions.Length; J++)
                        {
                            var ActionClass = ActionClasses[I].Actions[J].ActionClass;
                            if (ActionClass != null)
                            {
                                Proc(ActionClasses[I].Category, ActionClass, Info);
                                Count++;
                            }
                        }
                    }
                    // If every record in a category has been cleared, for example three records
                    // all nulled by om_GroupChange, the array is replaced by an empty one so later
                    // passes loop over nothing. A category with some live classes keeps its null
                    // slots.
                    if (Count == 0)
                        ActionClasses[I].Actions = new TBasicActionRecord[0];
                }
            }
        }

        /// <summary>
        /// Returns the first owned component whose class name matches AClassName, compared without
        /// regard to case by CompareText. It returns null when the name is empty, when AComponent
        /// owns no components, or when nothing matches.
        /// </summary>
        internal static System.ComponentModel.Component FindSelected(System.ComponentModel.Component AComponent,
          string AClassName)
        {
            if (!string.IsNullOrEmpty(AClassName) && (TComponentHelper.get_ComponentCount(AComponent) > 0))
            {
                for (int I = 0, Last = TComponentHelper.get_ComponentCount(AComponent) - 1; I <= Last; I++)
                {
                    System.ComponentModel.Component result = TComponentHelper.get_Components(AComponent, I);
                    if (Elrevia.Vcl.Units.SysUtils.CompareText(TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(result)), AClassName) == 0)
                        return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates two bitmaps the size of the image list and draws image AIndex into AImage and
        /// its mask into AMask. The caller owns both bitmaps on success. On any failure both are
        /// freed and both refs are set to null before the exception is rethrown, so the caller
        /// never gets half-built bitmaps.
        /// </summary>
        internal static void AddView(TCustomImageList AList, int AIndex,
          ref TBitmap AImage, ref TBitmap AMask)
        {
            AImage = new TBitmap();
            AMask = new TBitmap();
            try
            {
                ((TGraphic)AImage).Height = AList.Height;
                ((TGraphic)AImage).Width = AList.Width;
                // The mask bitmap is made monochrome so that drawing with ILD_MASK produces a
                // one-bit mask.
                AMask.Monochrome = true;
                ((TGraphic)AMask).Height = AList.Height;
                ((TGraphic)AMask).Width = AList.Width;
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Draw(AList.Handle, AIndex, AImage.Canvas.Handle, 0, 0, ILD_NORMAL);
                Elrevia.Vcl.CommCtrl.Unit.ImageList_Draw(AList.Handle, AIndex, AMask.Canvas.Handle, 0, 0, ILD_MASK);
            }
            catch
            {
                ((TGraphic)AImage).Free();
                ((TGraphic)AMask).Free();
                AImage = null;
                AMask = null;
                throw;
            }
        }

        /// <summary>
        /// Returns an empty string when Prop is null or when the selected components hold different
        /// values (AllEqual is false). Otherwise it returns the shared value.
        /// </summary>
        public static string GetDisplayValue(IProperty Prop)
        {
            string result = "";
            if ((Prop is not null) && (Prop.AllEqual()))
                result = Prop.GetValue();
            return result;
        }

        public static void DefaultPropertyDrawName(TPropertyEditor Prop, TCanvas Canvas, TRect Rect)
        {
            // The text is drawn one pixel in from the top-left corner, and TextRect clips it to
            // Rect. The two drawing helpers below follow the same layout.
            Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Prop.GetName());
        }

        public static void DefaultPropertyDrawValue(TPropertyEditor Prop, TCanvas Canvas, TRect Rect)
        {
            Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Prop.GetVisualValue());
        }

        public static void DefaultPropertyListDrawValue(string Value, TCanvas Canvas, TRect Rect,
                                                               bool Selected)
        {
            Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Value);
        }

        /// <summary>
        /// Copies the whole stream from its first byte, reading Memory and not Position, into a
        /// newly allocated global block. The block is unlocked before its handle is given to the
        /// clipboard, and after that the clipboard owns the block.
        /// </summary>
        internal static void SetClipboardMem(ushort AFormat, TMemoryStream AStream)
        {
            int ClipMem = Elrevia.Vcl.Windows.Unit.GlobalAlloc(GMEM_SHARE | GMEM_MOVEABLE,
              (uint)AStream.Size);
            System.IntPtr Ptr = Elrevia.Vcl.Windows.Unit.GlobalLock(ClipMem);
            try
            {
                System.Runtime.InteropServices.Marshal.Copy(AStream.Memory, 0, Ptr, (int)AStream.Size);
            }
            finally
            {
                Elrevia.Vcl.Windows.Unit.GlobalUnlock(ClipMem);
            }
            Elrevia.Vcl.Clipbrd.Unit.Clipboard().SetAsHandle(AFormat, ClipMem);
        }

        /// <summary>
        /// S must hold component records written in binary and ended by a vaNull byte. The binary
        /// bytes go under CF_COMPONENTS and a text rendering goes under CF_TEXT. One Open and Close
        /// wraps both writes so they land in the same clipboard session.
        /// </summary>
        public static void CopyStreamToClipboard(TMemoryStream S)
        {
            Elrevia.Vcl.Clipbrd.Unit.Clipboard().Open();
            TMemoryStream TempStream = null;
            try
            {
                SetClipboardMem(CF_COMPONENTS, S);
                // SetClipboardMem ignores Position, so the stream is rewound here for the
                // record-by-record conversion that follows.
                S.Position = 0L;
                TempStream = new TMemoryStream();
                try
                {
                    byte Marker = 0;
                    while (true)
                    {
                        // Reads one byte to test for the vaNull end marker, then steps back so
                        // ObjectBinaryToText sees the record from its start.
                        S.Read(ref Marker, 1);
                        S.Seek((long)(-1), TSeekOrigin.soCurrent);
                        if ((TValueType)Marker == TValueType.vaNull)
                            break;
                        Elrevia.Vcl.Classes.Unit.ObjectBinaryToText(S, TempStream);
                    }
                    // A trailing zero byte ends the text, because CF_TEXT data is expected to be
                    // null-terminated.
                    Marker = 0;
                    TempStream.Write(Marker, 1);
                    SetClipboardMem(CF_TEXT, TempStream);
                }
                finally
                {
                    TempStream.Free();
                }
            }
            finally
            {
                Elrevia.Vcl.Clipbrd.Unit.Clipboard().Close();
            }
        }

        /// <summary>
        /// Reads up to 256 bytes and restores the position, so callers can test without consuming
        /// anything. If fewer bytes remain, the rest of the buffer stays zero. The bytes are
        /// decoded as ANSI text and passed to PossibleStream.
        /// </summary>
        internal static bool StreamCanRead(TMemoryStream Stream)
        {
            bool result;
            byte[] AsciiStr = new byte[256];
            int SavedPosition = (int)Stream.Position;
            Stream.Read(ref AsciiStr, 256);
            Stream.Position = SavedPosition;
            result = Elrevia.Vcl.Design.DesignEditors.Unit.PossibleStream(Encoding.Unicode.GetString(Encoding.Convert(Elrevia.Delphi.Units.System.AnsiEncoding, Encoding.Unicode, AsciiStr)));
            return result;
        }

        /// <summary>
        /// Returns a new stream, positioned at 0 and owned by the caller, in the binary layout that
        /// CopyStreamToClipboard writes. The formats are preferred in the order components, then
        /// Unicode text, then CF_TEXT. CF_TEXT is used as the fallback without checking it is
        /// present. On any failure the stream is freed and the exception is rethrown.
        /// </summary>
        public static TMemoryStream GetClipboardStream()
        {
            TMemoryStream result = new TMemoryStream();
            try
            {
                ushort format;
                if (Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(CF_COMPONENTS))
                    format = CF_COMPONENTS;
                else if (Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(CF_UNICODETEXT))
                    format = CF_UNICODETEXT;
                else
                    format = CF_TEXT;
                if (format == CF_UNICODETEXT)
                {
                    // Unicode text is read through AsText and converted to ANSI bytes, so the text
                    // parsing below handles both text formats the same way.
                    byte[] AsciiStr = Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes(Elrevia.Vcl.Clipbrd.Unit.Clipboard().AsText);
                    result.Write(AsciiStr, AsciiStr.Length);
                }
                else
                {
                    Elrevia.Vcl.Clipbrd.Unit.Clipboard().Open();
                    try
                    {
                        int ClipMem = Elrevia.Vcl.Clipbrd.Unit.Clipboard().GetAsHandle(format);
                        System.IntPtr Ptr = Elrevia.Vcl.Windows.Unit.GlobalLock(ClipMem);
                        try
                        {
                            // GlobalSize reports the size of the block, which can be larger than
                            // the data that was written. The whole block is copied as is.
                            result.Size = Elrevia.Vcl.Windows.Unit.GlobalSize(ClipMem);
                            System.Runtime.InteropServices.Marshal.Copy(Ptr, result.Memory, 0, (int)Elrevia.Vcl.Windows.Unit.GlobalSize(ClipMem));
                        }
                        finally
                        {
                            Elrevia.Vcl.Windows.Unit.GlobalUnlock(ClipMem);
                        }
                    }
                    finally
                    {
                        Elrevia.Vcl.Clipbrd.Unit.Clipboard().Close();
                    }
                }
                result.Position = 0L;
                // Text on the clipboard is converted back to binary one object at a time, as long
                // as the remaining bytes look like an object stream.
                if (format == CF_TEXT || format == CF_UNICODETEXT)
                {
                    TMemoryStream TempStream = new TMemoryStream();
                    try
                    {
                        while (StreamCanRead(result))
                            Elrevia.Vcl.Classes.Unit.ObjectTextToBinary(result, TempStream);
                        TValueType TempVal = TValueType.vaNull;
                        // Appends the vaNull end marker, so the result matches what
                        // CopyStreamToClipboard puts under CF_COMPONENTS.
                        TempStream.Write((sbyte)TempVal, 1);
                        // The text stream is no longer needed and is released here. Only
                        // TempStream is freed if the conversion above throws.
                        TMemoryStream Dummy = result;
                        result = null;
                        Dummy.Free();
                    }
                    catch
                    {
                        TempStream.Free();
                        throw;
                    }
                    result = TempStream;
                    result.Position = 0L;
                }
            }
            catch
            {
                result.Free();
                throw;
            }
            return result;
        }

        /// <summary>
        /// Collects, in list order, every selection editor that supports ISelectionMessage and
        /// skips the others. If none qualify, an empty list is returned.
        /// </summary>
        public static ISelectionMessageList SelectionMessageListOf(ISelectionEditorList SelectionEditorList)
        {
            TSelectionMessageList Messages = new TSelectionMessageList();
            for (int I = 0, Last = SelectionEditorList.Count - 1; I <= Last; I++)
            {
                object SelectionMessage;
                if (Elrevia.Vcl.Units.SysUtils.Supports(SelectionEditorList[I], typeof(ISelectionMessage).TypeHandle, out SelectionMessage))
                    Messages.Add(SelectionMessage as ISelectionMessage);
            }
            return Messages as ISelectionMessageList;
        }

        /// <summary>
        /// Returns true after running one of the six handled actions on the control. Any other
        /// action does nothing and returns false.
        /// </summary>
        public static bool EditActionFor(TCustomEdit AEditControl, TEditAction Action)
        {
            bool result = true;
            switch (Action)
            {
                case TEditAction.eaUndo:
                    AEditControl.Undo();
                    break;
                case TEditAction.eaCut:
                    AEditControl.CutToClipboard();
                    break;
                case TEditAction.eaCopy:
                    AEditControl.CopyToClipboard();
                    break;
                case TEditAction.eaDelete:
                    AEditControl.ClearSelection();
                    break;
                case TEditAction.eaPaste:
                    AEditControl.PasteFromClipboard();
                    break;
                case TEditAction.eaSelectAll:
                    AEditControl.SelectAll();
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Example: with Text "abc" and SelLength 3, cut, copy and delete are enabled but
        /// select-all is not. With SelLength 0, select-all is enabled only if the text is not
        /// empty. Paste depends only on CF_TEXT being on the clipboard.
        /// </summary>
        public static TEditState GetEditStateFor(TCustomEdit AEditControl)
        {
            TEditState result = 0;
            if (AEditControl.CanUndo)
                result |= TEditState.esCanUndo;
            if (AEditControl.SelLength > 0)
            {
                result |= TEditState.esCanCut;
                result |= TEditState.esCanCopy;
                result |= TEditState.esCanDelete;
            }
            if (Elrevia.Vcl.Clipbrd.Unit.Clipboard().HasFormat(CF_TEXT))
                result |= TEditState.esCanPaste;
            string Text = AEditControl.Text;
            if (AEditControl.SelLength < (Text != null ? Text.Length : 0))
                result |= TEditState.esCanSelectAll;
            return result;
        }

        public static void Initialization()
        {
            // Windows returns the same id for the same format name in every process, so component
            // data copied in one process can be read in another.
            CF_COMPONENTS = (ushort)Elrevia.Vcl.Windows.Unit.RegisterClipboardFormat("Delphi Components");
            // Installs the hook through which freed groups clear their entries in ActionClasses.
            Elrevia.Vcl.Design.DesignEditors.Unit.NotifyGroupChange(new TGroupChangeProc(om_GroupChange));
        }
    }
}
