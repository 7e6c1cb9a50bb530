/*
 * Shared design-time helpers centred on copying and pasting components through the clipboard. The
 * static constructor registers the two component clipboard formats, storing their ids in
 * CF_COMPONENTS and CF_COMPONENT, subscribes UnregisterActionGroup to group changes and queues
 * Finalization to drop that subscription. CopyStreamToClipboard stores a binary component stream
 * under CF_COMPONENTS plus its text form under CF_TEXT. GetClipboardStream reads either back,
 * converting text to binary and ending it with the vaNull marker that the copy loop stops at.
 * Other methods walk action categories, find owned components by class name, draw property text
 * and run edit commands on TCustomEdit controls.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System.Windows.Forms;


namespace Elrevia.Vcl.Design.Units
{
	public sealed partial class VCLEditors
	{
		// Messages
		public const ushort CM_FORMMODIFIED = 45156;

		public static bool FontNamePropertyDisplayFontNames = false;

		// Clipboard formats
		public const string cfDelphiComponents = "Delphi Components";
		/// <summary>
		/// These two names are what RegisterClipboardFormats registers; the ids it gets back land
		/// in the fields below.
		/// </summary>
		public const string cfDelphiComponent = "Delphi Component";
		/// <summary>
		/// Stays 0 until RegisterClipboardFormats runs from the static constructor; the copy and
		/// paste methods read CF_COMPONENTS, so they rely on that registration.
		/// </summary>
		public static ushort CF_COMPONENTS = 0;
		public static ushort CF_COMPONENT = 0;

		public static string BaseRegistryKey = "";

		public static TNotifyActionListChange NotifyActionListChange = null;

		// Resource Strings
		[TResourceKeyString]
		public const string SMPOpenFilter = "Elrevia.Vcl.Design.VCLEditors:SMPOpenFilter";
		/// <summary>
		/// Each resource key is the namespace-qualified class name and the string's name joined by
		/// a colon.
		/// </summary>
		[TResourceKeyString]
		public const string SCustomColors = "Elrevia.Vcl.Design.VCLEditors:SCustomColors";
		[TResourceKeyString]
		public const string srNone = "Elrevia.Vcl.Design.VCLEditors:srNone";


		internal static TList DesignersList = null;
		/// <summary>
		/// Category table walked by EnumActions; null means nothing is enumerated, and EnumActions
		/// may swap an entry's Actions for an empty array.
		/// </summary>
		internal static ActionCategory[] ActionClasses = null;
		/// <summary>
		/// Names in fixed order with index 0 as mrNone; readonly fixes only the array reference, so
		/// elements can still be overwritten.
		/// </summary>
		internal static readonly String[] ModalResults = {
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
		/// Fixed list of shortcut values whose first entry is 0; as with ModalResults, only the
		/// array reference is readonly.
		/// </summary>
		internal static readonly TShortCut[] ShortCuts = {
                                                      (TShortCut)0,
                                                      (TShortCut)16449,
                                                      (TShortCut)16450,
                                                      (TShortCut)16451,
                                                      (TShortCut)16452,
                                                      (TShortCut)16453,
                                                      (TShortCut)16454,
                                                      (TShortCut)16455,
                                                      (TShortCut)16456,
                                                      (TShortCut)16457,
                                                      (TShortCut)16458,
                                                      (TShortCut)16459,
                                                      (TShortCut)16460,
                                                      (TShortCut)16461,
                                                      (TShortCut)16462,
                                                      (TShortCut)16463,
                                                      (TShortCut)16464,
                                                      (TShortCut)16465,
                                                      (TShortCut)16466,
                                                      (TShortCut)16467,
                                                      (TShortCut)16468,
                                                      (TShortCut)16469,
                                                      (TShortCut)16470,
                                                      (TShortCut)16471,
                                                      (TShortCut)16472,
                                                      (TShortCut)16473,
                                                      (TShortCut)16474,
                                                      (TShortCut)49217,
                                                      (TShortCut)49218,
                                                      (TShortCut)49219,
                                                      (TShortCut)49220,
                                                      (TShortCut)49221,
                                                      (TShortCut)49222,
                                                      (TShortCut)49223,
                                                      (TShortCut)49224,
                                                      (TShortCut)49225,
                                                      (TShortCut)49226,
                                                      (TShortCut)49227,
                                                      (TShortCut)49228,
                                                      (TShortCut)49229,
                                                      (TShortCut)49230,
                                                      (TShortCut)49231,
                                                      (TShortCut)49232,
                                                      (TShortCut)49233,
                                                      (TShortCut)49234,
                                                      (TShortCut)49235,
                                                      (TShortCut)49236,
                                                      (TShortCut)49237,
                                                      (TShortCut)49238,
                                                      (TShortCut)49239,
                                                      (TShortCut)49240,
                                                      (TShortCut)49241,
                                                      (TShortCut)49242,
                                                      (TShortCut)112,
                                                      (TShortCut)113,
                                                      (TShortCut)114,
                                                      (TShortCut)115,
                                                      (TShortCut)116,
                                                      (TShortCut)117,
                                                      (TShortCut)118,
                                                      (TShortCut)119,
                                                      (TShortCut)120,
                                                      (TShortCut)121,
                                                      (TShortCut)122,
                                                      (TShortCut)123,
                                                      (TShortCut)16496,
                                                      (TShortCut)16497,
                                                      (TShortCut)16498,
                                                      (TShortCut)16499,
                                                      (TShortCut)16500,
                                                      (TShortCut)16501,
                                                      (TShortCut)16502,
                                                      (TShortCut)16503,
                                                      (TShortCut)16504,
                                                      (TShortCut)16505,
                                                      (TShortCut)16506,
                                                      (TShortCut)16507,
                                                      (TShortCut)8304,
                                                      (TShortCut)8305,
                                                      (TShortCut)8306,
                                                      (TShortCut)8307,
                                                      (TShortCut)8308,
                                                      (TShortCut)8309,
                                                      (TShortCut)8310,
                                                      (TShortCut)8311,
                                                      (TShortCut)8312,
                                                      (TShortCut)8313,
                                                      (TShortCut)8314,
                                                      (TShortCut)8315,
                                                      (TShortCut)24688,
                                                      (TShortCut)24689,
                                                      (TShortCut)24690,
                                                      (TShortCut)24691,
                                                      (TShortCut)24692,
                                                      (TShortCut)24693,
                                                      (TShortCut)24694,
                                                      (TShortCut)24695,
                                                      (TShortCut)24696,
                                                      (TShortCut)24697,
                                                      (TShortCut)24698,
                                                      (TShortCut)24699,
                                                      (TShortCut)45,
                                                      (TShortCut)8237,
                                                      (TShortCut)16429,
                                                      (TShortCut)46,
                                                      (TShortCut)8238,
                                                      (TShortCut)16430,
                                                      (TShortCut)32776,
                                                      (TShortCut)40968
                                                  };

		/// <summary>
		/// Finalization is queued first, so its unsubscribe is already pending when
		/// RegisterClipboardFormats subscribes; the static constructor runs once, before the
		/// class's first use.
		/// </summary>
		static VCLEditors()
		{
			Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
			RegisterClipboardFormats();
		}


		/// <summary>
		/// Calls Proc once per non-null action class, in category order and then action order,
		/// passing the category, the class and Info unchanged. Nothing happens while ActionClasses
		/// is null.
		/// </summary>
		public static void EnumActions(TEnumActionProc Proc, object Info)
		{
			if (!Object.ReferenceEquals(Elrevia.Vcl.Design.Units.VCLEditors.ActionClasses, null))
			{
				for (int I = 0; I <= Elrevia.Vcl.Design.Units.VCLEditors.ActionClasses.Length - 1; I++)
				{
					int Count = 0;
					ActionGroup[] Actions = Elrevia.Vcl.Design.Units.VCLEditors.ActionClasses[I].Actions;
					// A null Actions array counts as zero actions.
					int ActionCount = Object.ReferenceEquals(Actions, null) ? 0 : Actions.Length;
					for (int J = 0; J <= ActionCount - 1; J++)
					{
						var ClassRef = Elrevia.Vcl.Design.Units.VCLEditors.ActionClasses[I].Actions[J].ActionClass;
						// Null class slots are skipped and not counted, so a category whose slots
						// are all null also ends up with an empty array.
						if (!ReferenceEquals(ClassRef, null))
						{
							Proc(Elrevia.Vcl.Design.Units.VCLEditors.ActionClasses[I].Category, ClassRef, Info);
							Count++;
						}
					}
					// A category without any action class gets an empty action list
					if (Count == 0)
						Elrevia.Vcl.Design.Units.VCLEditors.ActionClasses[I].Actions = new ActionGroup[0];
				}
			}
		}

		/// <summary>
		/// Returns the first component, by index in AOwner's Components, whose class name matches
		/// AClassName by CompareText. Returns null when AClassName is null or empty, when the owner
		/// has no components, or when none matches.
		/// </summary>
		internal static Component FindComponentByClassName(Component AOwner, [In]string AClassName)
		{
			Component Result;
			if (!System.String.IsNullOrEmpty(AClassName) && (TComponentHelper.get_ComponentCount(AOwner) > 0))
			{
				int _val1 = 0;
				int _val2 = TComponentHelper.get_ComponentCount(AOwner) - 1;
				int I = _val1;
				if (I <= _val2)
				{
					int _val3 = _val2 + 1;
					do
					{
						Result = TComponentHelper.get_Components(AOwner, I);
						// A null component yields a null type for ClassName rather than a GetType
						// call on null.
						if (SysUtils.CompareText(TObjectHelper.ClassName(System.Object.ReferenceEquals(Result, null) ? null : Result.GetType()), AClassName) == 0)
							return Result;
						I++;
					} while (I != _val3);
				}
			}
			Result = null;
		return Result;
		}


		/// <summary>
		/// Creates both bitmaps sized to the image list and draws entry ImageIndex into each. On
		/// success the caller owns both; on any failure both are freed, set to null and the
		/// exception is rethrown.
		/// </summary>
		internal static void CreateImageAndMask(TCustomImageList ImageList, int ImageIndex, ref TBitmap Image, ref TBitmap Mask)
		{
			Image = new TBitmap();
			Mask = new TBitmap();
			try
			{
				Image.Height = ImageList.Height;
				Image.Width = ImageList.Width;
				// The mask is made monochrome before it is sized and drawn into.
				Mask.Monochrome = true;
				Mask.Height = ImageList.Height;
				Mask.Width = ImageList.Width;
				// Both draws target position 0,0 and differ only in the flag value, the second one
				// going into the monochrome mask canvas.
				CommCtrl.ImageList_Draw(ImageList.Handle, ImageIndex, Image.Canvas.Handle, 0, 0, 0u);
				CommCtrl.ImageList_Draw(ImageList.Handle, ImageIndex, Mask.Canvas.Handle, 0, 0, 16u);
			}
			// Drawing the image or the mask failed: release both and pass the error on
			catch
			{
				Image.Free();
				Mask.Free();
				Image = null;
				Mask = null;
				throw;
			}
		}

		/// <summary>
		/// Returns the property's value only when Prop is non-null and AllEqual is true; otherwise
		/// it returns the empty string.
		/// </summary>
		public static String GetDisplayValue([In]IProperty Prop)
		{
			String Result = "";
			if (!System.Object.ReferenceEquals(Prop, null) && Prop.AllEqual())
			{
				Result = Prop.GetValue();
			}
		return Result;
		}


		/// <summary>
		/// Draws the text one pixel right and down from the top-left corner of Rect; the two value
		/// helpers below use the same offset.
		/// </summary>
		public static void DefaultPropertyDrawName(TPropertyEditor Prop, TCanvas Canvas, [In]TRect Rect)
		{
			Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Prop.GetName());
		}


		public static void DefaultPropertyDrawValue(TPropertyEditor Prop, TCanvas Canvas, [In]TRect Rect)
		{
			Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Prop.GetVisualValue());
		}

		public static void DefaultPropertyListDrawValue([In]String Value, TCanvas Canvas, [In]TRect Rect, bool Selected)
		{
			Canvas.TextRect(Rect, Rect.Left + 1, Rect.Top + 1, Value);
		}

		// Calls clipboard.SetAsHandle (Format, hMem);
		internal static void SetClipboardFromStream(ushort Format, TMemoryStream S)
		{
			// Moveable, shareable global memory
			nint hMem = Windows.GlobalAlloc(0x2002u, (uint)S.Size);
			// Copies S.Size bytes from the start of S.Memory whatever S.Position is; the block is
			// unlocked in finally even if the copy throws.
			nint P = Windows.GlobalLock(hMem);
			try
			{
				System.Runtime.InteropServices.Marshal.Copy(S.Memory, 0, P, (int)S.Size);
			}
			finally
			{
				Windows.GlobalUnlock(hMem);
			}
			// Callers open the clipboard first, as CopyStreamToClipboard does around both of its
			// calls.
			Clipbrd.Clipboard().SetAsHandle(Format, hMem);
		}

		/// <summary>
		/// Writes S twice inside one Open/Close pair: raw under CF_COMPONENTS, then converted
		/// object by object to text under CF_TEXT. S is expected to hold consecutive binary objects
		/// ended by a vaNull byte, as GetClipboardStream builds it; S.Position is left at that
		/// vaNull byte.
		/// </summary>
		public static void CopyStreamToClipboard(TMemoryStream S)
		{
			Clipbrd.Clipboard().Open();
			try
			{
				SetClipboardFromStream(Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS, S);
				// Position is reset because the caller may hand S over at any position, and the
				// raw copy above ignores it.
				S.Position = 0;
				TMemoryStream T = new TMemoryStream();
				try
				{
					byte C = 0;
					while (true)
					{
						// Peeks one byte and steps back, so ObjectBinaryToText still sees the full
						// object header.
						S.Read(ref C);
						S.Seek(-1, TSeekOrigin.soCurrent);
						TValueType Header = (TValueType)C;
						if (Header == TValueType.vaNull)
							break;
						Classes.ObjectBinaryToText(S, T);
					}
					// A trailing zero byte ends the text for CF_TEXT.
					C = 0;
					T.Write(C);
					SetClipboardFromStream((ushort)StandardClipboardFormat.CF_TEXT, T);
				}
				finally
				{
					T.Free();
				}
			}
			finally
			{
				Clipbrd.Clipboard().Close();
			}
		}

		/// <summary>
		/// Reads up to 256 bytes ahead, restores Position, decodes the bytes with AnsiEncoding and
		/// lets PossibleStream judge the resulting text. A short stream leaves the rest of the
		/// buffer as zero bytes.
		/// </summary>
		internal static bool HasPossibleStreamHeader(TMemoryStream S)
		{
			int OldPosition = (int)S.Position;
			byte[] Data = new byte[256];
			S.Read(ref Data, 256);
			// Restoring Position lets the caller's ObjectTextToBinary start exactly where the
			// check began.
			S.Position = OldPosition;
			bool Result = DesignEditors.PossibleStream(System.Text.Encoding.Unicode.GetString(System.Text.Encoding.Convert (Elrevia.Delphi.Units.System.AnsiEncoding, System.Text.Encoding.Unicode, Data)));
			return Result;
		}

		/// <summary>
		/// Returns a new binary component stream positioned at 0 that the caller owns; on failure
		/// every stream created here is freed and the exception is rethrown.
		/// </summary>
		public static TMemoryStream GetClipboardStream()
		{
			TMemoryStream Result = new TMemoryStream();
			try
			{
				ushort Format;
				// Priority is CF_COMPONENTS, then CF_UNICODETEXT, then CF_TEXT as the fallback
				// without a HasFormat check.
				if (Clipbrd.Clipboard().HasFormat(Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS))
					Format = Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS;
				else
					if (Clipbrd.Clipboard().HasFormat((ushort)StandardClipboardFormat.CF_UNICODETEXT))
						Format = (ushort)StandardClipboardFormat.CF_UNICODETEXT;
					else
						Format = (ushort)StandardClipboardFormat.CF_TEXT;
				if (Format == (ushort)StandardClipboardFormat.CF_UNICODETEXT)	// Get it ourself if Unicode
				{
					// Unicode text is read through AsText and re-encoded with AnsiEncoding, so the
					// text parsing below works on single-byte text.
					byte[] B = Elrevia.Delphi.Units.System.AnsiEncoding.GetBytes (Clipbrd.Clipboard().AsText);
					Result.Write (B, B.Length);
				}
				else
				{
					Clipbrd.Clipboard().Open();
					try
					{
						nint hMem = Clipbrd.Clipboard().GetAsHandle(Format);
						nint P = Windows.GlobalLock(hMem);
						try
						{
							// The stream is sized to the whole global block as GlobalSize reports
							// it and filled with a straight copy.
							Result.SetSize((long)Windows.GlobalSize(hMem));
							System.Runtime.InteropServices.Marshal.Copy(P, Result.Memory, 0, (int)Windows.GlobalSize(hMem));
						}
						finally
						{
							Windows.GlobalUnlock(hMem);
						}
					}
					finally
					{
						Clipbrd.Clipboard().Close();
					}
				}
				Result.Position = 0;
				// Text formats are parsed back into binary: each chunk that passes
				// HasPossibleStreamHeader is converted, then a vaNull byte is appended, giving the
				// layout CopyStreamToClipboard expects.
				if (Format == (ushort)StandardClipboardFormat.CF_TEXT || Format == (ushort)StandardClipboardFormat.CF_UNICODETEXT)
				{
					TMemoryStream NewS = new TMemoryStream();
					try
					{
						while (HasPossibleStreamHeader(Result))
							Classes.ObjectTextToBinary(Result, NewS);
						TValueType N = TValueType.vaNull; ;
						NewS.Write((sbyte)N, 1);

						// Result is cleared before the text stream is freed, so it no longer names
						// the freed object.
						TMemoryStream Tmp = Result;
						Result = null;
						Tmp.Free();
					}
					catch
					{
						// On a conversion error only NewS is freed here; the rethrow reaches the
						// outer catch, which frees the text stream still held in Result.
						NewS.Free();
						throw;
					}
					Result = NewS;
					Result.Position = 0;
				}
			}
			catch
			{
				Result.Free();
				throw;
			}

		return Result;
		}


		// Returns a type-safe IList containing the given IList's ISelectionMessage interfaces
		public static ISelectionMessageList SelectionMessageListOf([In]ISelectionEditorList SelectionEditorList)
		{
			int I;
			bool SupportsResult;
			ISelectionMessageList Result;
			SelectionMessageList _efTempList = new SelectionMessageList();
			int _val1 = 0;
			// Editors that don't support ISelectionMessage are left out, so the list can be
			// shorter than the input and is empty for an empty input. A null SelectionEditorList
			// throws when Count is read.
			int _val2 = SelectionEditorList.Count - 1;
			I = _val1;
			if (I <= _val2)
			{
				int _val3 = _val2 + 1;
				do
				{
					ISelectionEditor se = (ISelectionEditor)SelectionEditorList[I];
					ISelectionMessage sem;
					if (SupportsResult = Elrevia.Vcl.Units.SysUtils.Supports(se, typeof(ISelectionMessage).TypeHandle, out object _tempObject))
						sem = (ISelectionMessage)_tempObject;
					else
						sem = (ISelectionMessage)null;
					if (SupportsResult)
					{
						_efTempList.Add(sem);
					}
					I++;
				} while (I != _val3);
			}
			Result = _efTempList;
		return Result;
		}


		/// <summary>
		/// Runs the matching TCustomEdit command and returns true; for an action outside the six
		/// handled cases it does nothing and returns false.
		/// </summary>
		public static bool EditActionFor(TCustomEdit AEditControl, TEditAction Action)
		{
			bool Result = true;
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
					Result = false;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Builds flags from the control: undo from CanUndo; cut, copy and delete when text is
		/// selected; paste when the clipboard has CF_TEXT; select-all when not everything is
		/// selected.
		/// </summary>
		public static TEditState GetEditStateFor(TCustomEdit AEditControl)
		{
			TEditState Result = 0;
			if (AEditControl.CanUndo)
				Result |= TEditState.esCanUndo;
			if (AEditControl.SelLength > 0)
			{
				Result |= TEditState.esCanCut;
				Result |= TEditState.esCanCopy;
				Result |= TEditState.esCanDelete;
			}
			if (Clipbrd.Clipboard().HasFormat((ushort)StandardClipboardFormat.CF_TEXT))
				Result |= TEditState.esCanPaste;
			// For example, with Text "abcd" and SelLength 2, 2 < 4 adds esCanSelectAll; with
			// SelLength 4 it is left out. Null Text counts as length 0.
			if (AEditControl.SelLength < (AEditControl.Text == null ? 0 : AEditControl.Text.Length))
				Result |= TEditState.esCanSelectAll;
		return Result;
		}

		/// <summary>
		/// Removes the UnregisterActionGroup subscription that RegisterClipboardFormats added; the
		/// static constructor queues this method to run at unit finalization.
		/// </summary>
		public static void Finalization()
		{
			DesignEditors.UnnotifyGroupChange(new TGroupChangeProc(UnregisterActionGroup));
		}

		/// <summary>
		/// Fills CF_COMPONENTS and CF_COMPONENT with the ids Windows assigns to the two names, cast
		/// to ushort, then subscribes UnregisterActionGroup to group changes.
		/// </summary>
		public static void RegisterClipboardFormats()
		{
			Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENTS = (ushort)Windows.RegisterClipboardFormat(cfDelphiComponents);
			Elrevia.Vcl.Design.Units.VCLEditors.CF_COMPONENT = (ushort)Windows.RegisterClipboardFormat(cfDelphiComponent);
			DesignEditors.NotifyGroupChange(new TGroupChangeProc(UnregisterActionGroup));
		}


	}  // end VCLEditors
}  // End of namespace Elrevia.Vcl.Design.Units
