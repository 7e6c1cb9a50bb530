/*
 * Builds and runs modal message boxes, text-input prompts and file open/save prompts on VCL forms.
 * CreateMessageDialog measures the average character size of the form font, sizes the margins,
 * buttons, icon and wrapped text from it, and places one button for each flag in the requested
 * set. The MessageDlg, ShowMessage and InputBox entry points all create a form, show it modally
 * and free it in a finally block, returning the button's modal result or the edited text. The
 * static constructor runs the class constructors of the dependency units first, then registers the
 * common-dialog window messages and class groups through dbe.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Dlgs = Elrevia.Vcl.Units.Dlgs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Math;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Printers;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.WinUtils;

namespace Elrevia.Vcl.Dialogs
{
	public partial class Unit
	{
		/// <summary>
		/// Predefined button sets, each made by OR-ing the single-button flags, so they can be
		/// passed straight to MessageDlg.
		/// </summary>
		public const TMsgDlgButtons mbYesNo = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo;
		public const TMsgDlgButtons mbYesNoCancel = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel;
		public const TMsgDlgButtons mbYesAllNoAllCancel = TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo | TMsgDlgButtons.mbCancel | TMsgDlgButtons.mbNoToAll | TMsgDlgButtons.mbYesToAll;
		public const TMsgDlgButtons mbOKCancel = TMsgDlgButtons.mbOK | TMsgDlgButtons.mbCancel;
		public const TMsgDlgButtons mbAbortRetryIgnore = TMsgDlgButtons.mbAbort | TMsgDlgButtons.mbRetry | TMsgDlgButtons.mbIgnore;
		public const TMsgDlgButtons mbAbortIgnore = TMsgDlgButtons.mbAbort | TMsgDlgButtons.mbIgnore;
		
		/// <summary>
		/// The tables from here on are indexed by the ordinal of TMsgDlgType (first two) or
		/// TMsgDlgBtn (the rest), so their order must follow those enums; the fifth caption and
		/// icon entry belong to mtCustom, which gets no icon and uses the application title
		/// instead.
		/// </summary>
		internal static string[] MsgCaptions = new string[5] { LoadConst("SMsgDlgWarning"), LoadConst("SMsgDlgError"), LoadConst("SMsgDlgInformation"), LoadConst("SMsgDlgConfirm"), "" };
		internal static int[] IconIDs = new int[5] { 32515, 32513, 32516, 32514, -1 };
		internal static string[] ButtonNames = new string[11] { "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "NoToAll", "YesToAll", "Help" };
		internal static string[] ButtonCaptions = new string[11] { LoadConst("SMsgDlgYes"), LoadConst("SMsgDlgNo"), LoadConst("SMsgDlgOK"), LoadConst("SMsgDlgCancel"), LoadConst("SMsgDlgAbort"), LoadConst("SMsgDlgRetry"), LoadConst("SMsgDlgIgnore"), LoadConst("SMsgDlgAll"), LoadConst("SMsgDlgNoToAll"), LoadConst("SMsgDlgYesToAll"), LoadConst("SMsgDlgHelp") };
		/// <summary>
		/// Modal result returned by ShowModal for each button, in the same order as ButtonNames;
		/// the last entry, for Help, is zero.
		/// </summary>
		internal static int[] ModalResults = new int[11] { 6, 7, 1, 2, 3, 4, 5, 8, 9, 10, 0 };
		/// <summary>
		/// Measured caption widths, cached across calls; a zero entry means that caption has not
		/// been measured yet.
		/// </summary>
		internal static int[] ButtonWidths = new int[11];
		
		private static string LoadConst(string name)
		{
			// Looks up a localized string by prefixing the name with the Consts unit key and
			// resolving it against the Consts.Unit type.
			return global::Elrevia.Delphi.Units.System.LoadResString(typeof(Consts.Unit), "Elrevia.Vcl.Consts:" + name);
		}
		
		/// <summary>
		/// Returns the average width of the 52 letters A to Z and a to z, plus the text height, for
		/// the canvas font; for example, an extent of 416 by 16 gives (8, 16).
		/// </summary>
		internal static TPoint GetAveCharSize(TCanvas Canvas)
		{
			int index;
			TPoint result;
			TSize size;
			string buffer = new string(' ', 52);
			
			index = 0;
			
			do
			{
				// Stores 'A' + index at positions 0 to 25, and the next loop stores 'a' + index at
				// positions 26 to 51, filling all 52 spaces.
				global::Elrevia.Delphi.Units.System.SetStringChar(ref buffer, index + 1 - 1, (char)(index + 65));
				index = index + 1;
			} while (index != 26);
			
			index = 0;
			
			do
			{
				global::Elrevia.Delphi.Units.System.SetStringChar(ref buffer, ((index + 27)) - 1, (char)(index + 97));
				index = index + 1;
			} while (index != 26);
			
			Windows.Unit.GetTextExtentPoint(Canvas.Handle, buffer, 52, out size);
			// Integer division, so any fractional part of the average width is dropped.
			result.X = size.cx / 52;
			result.Y = size.cy;
			return result;
		}
		public static TForm CreateMessageDialog([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons)
		{
			int vertMargin;
			TMsgDlgBtn btn;
			TForm form;
			TButton button;
			TLabel label;
			TPoint dialogUnits;
			int horzMargin;
			int horzSpacing;
			int vertSpacing;
			int buttonWidth;
			int buttonHeight;
			int buttonSpacing;
			int buttonCount;
			int buttonGroupWidth;
			int iconTextWidth;
			int iconTextHeight;
			int buttonLeft;
			int labelLeft;
			TMsgDlgBtn defaultButton;
			TMsgDlgBtn cancelButton;
			int iconID;
			TRect textRect;
			// The form is cast to TMessageForm below to reach its key handler, label field and
			// help-click handler.
			form = new TMessageForm(Forms.Unit.Application, 0, default(vi));
			form.BiDiMode = Forms.Unit.Application.BiDiMode;
			form.BorderStyle = TFormBorderStyle.bsDialog;
			form.Canvas.Font = form.Font;
			form.KeyPreview = true;
			// The position is fixed so the Left and Top computed further down stay in effect;
			// MessageDlgPosHelp may later switch to screen centering.
			form.Position = TPosition.poDesigned;
			form.set_OnKeyDown(new TKeyEvent((form as TMessageForm).CustomKeyDown));
			dialogUnits = GetAveCharSize(form.Canvas);
			// Margins and sizes are scaled from the character size; with X = 8 and Y = 16 this
			// gives a horizontal margin of 16, a vertical margin of 16, horizontal spacing of 20,
			// vertical spacing of 20 and a minimum button width of 100.
			horzMargin = Windows.Unit.MulDiv(8, dialogUnits.X, 4);
			vertMargin = Windows.Unit.MulDiv(8, dialogUnits.Y, 8);
			horzSpacing = Windows.Unit.MulDiv(10, dialogUnits.X, 4);
			vertSpacing = Windows.Unit.MulDiv(10, dialogUnits.Y, 8);
			buttonWidth = Windows.Unit.MulDiv(50, dialogUnits.X, 4);
			btn = TMsgDlgBtn.mbYes;
			
			do
			{
				// A button is included when the bit at its ordinal is set in Buttons; the ordinal
				// must stay below 16 because the set is tested as a ushort.
				if (((byte)btn < 16) && ((ushort) Buttons & 1 << (byte)btn) != 0)
				{
					if (ButtonWidths[(int)btn] == 0)
					{
						textRect = Types.Unit.EmptyRect;
						Windows.Unit.DrawText(form.Canvas.Handle, ButtonCaptions[(int)btn], -1, ref textRect, (uint)(1056 | form.DrawTextBiDiModeFlagsReadingOnly()));
						// The width is the caption's drawn width plus 8, and every button then
						// takes the widest present caption width if that beats the default.
						ButtonWidths[(int)btn] = textRect.Right - textRect.Left + 8;
					}

					if (ButtonWidths[(int)btn] > buttonWidth)
						buttonWidth = ButtonWidths[(int)btn];
				}
				
				btn++;
			} while (btn <= TMsgDlgBtn.mbHelp);
			
			// With the same sample Y = 16 and X = 8, the buttons are 28 high with 8 pixels between
			// them.
			buttonHeight = Windows.Unit.MulDiv(14, dialogUnits.Y, 8);
			buttonSpacing = Windows.Unit.MulDiv(4, dialogUnits.X, 4);
			// The message may wrap at half the screen width; DrawText fills textRect's right and
			// bottom, which are then read as the text's width and height.
			Windows.Unit.SetRect(out textRect, 0, 0, Forms.Unit.Screen.Width / 2, 0);
			// A null message is given a length of 1 here.
			Windows.Unit.DrawText(form.Canvas.Handle, Msg, ((Msg?.Length ?? 0) + 1), ref textRect, (uint)(1104 | form.DrawTextBiDiModeFlagsReadingOnly()));
			iconID = IconIDs[(int)DlgType];
			iconTextWidth = textRect.Right;
			iconTextHeight = textRect.Bottom;
			
			if (DlgType != TMsgDlgType.mtCustom)
			{
				// Leaves room for a 32-pixel icon plus spacing, and makes the block at least 32
				// high so the icon fits.
				iconTextWidth += 32 + horzSpacing;
				
				if (iconTextHeight < 32)
					iconTextHeight = 32;
			}
			
			buttonCount = 0;
			btn = TMsgDlgBtn.mbYes;
			
			do
			{
				if (((byte)btn < 16) && ((ushort) Buttons & 1 << (byte)btn) != 0)
					buttonCount += 1;
				
				btn++;
			} while (btn <= TMsgDlgBtn.mbHelp);
			
			buttonGroupWidth = 0;

			// For example, three buttons 100 wide with 8 spacing make a group 316 wide; with no
			// buttons the group width stays 0.
			if (buttonCount != 0)
				buttonGroupWidth = buttonWidth * buttonCount + buttonSpacing * (buttonCount - 1);
			
			// The client area fits the wider of the text block and the button row, plus a margin
			// on both sides; the form is then centered on the screen by hand.
			form.ClientWidth = Math.Unit.Max(iconTextWidth, buttonGroupWidth) + (horzMargin << 1);
			form.ClientHeight = iconTextHeight + buttonHeight + vertSpacing + (vertMargin << 1);
			form.Left = Forms.Unit.Screen.Width / 2 - form.Width / 2;
			form.Top = Forms.Unit.Screen.Height / 2 - form.Height / 2;
			
			if (DlgType != TMsgDlgType.mtCustom)
				form.Caption = MsgCaptions[(int)DlgType];
			else
				form.Caption = Forms.Unit.Application.Title;
			
			if (DlgType != TMsgDlgType.mtCustom)
			{
				TImage image = new TImage(form);
				image.Name = "Image";
				image.Parent = form;
				image.Picture.Icon.Handle = Windows.Unit.LoadIcon(0, iconID);
				image.SetBounds(horzMargin, vertMargin, 32, 32);
			}
			
			(form as TMessageForm).TextLabel = new TLabel(form);
			label = (form as TMessageForm).TextLabel;
			label.Name = "Message";
			label.Parent = form;
			label.WordWrap = true;
			label.Caption = Msg;
			label.BoundsRect = textRect;
			label.BiDiMode = form.BiDiMode;
			// With an icon this puts the text at the margin plus 32 plus horizontal spacing, to
			// the right of the icon; for mtCustom it is just the margin, and right-to-left reading
			// mirrors it across the client width.
			labelLeft = iconTextWidth - textRect.Right + horzMargin;
			if (label.UseRightToLeftAlignment())
				labelLeft = form.ClientWidth - labelLeft - label.Width;
			
			label.SetBounds(labelLeft, vertMargin, textRect.Right, textRect.Bottom);
			
			// The default button is OK, else Yes, else Retry; if the chosen button is not in the
			// set, no button is marked default. The cancel choice below works the same way with
			// Cancel, No and OK.
			if ((uint)(Buttons & TMsgDlgButtons.mbOK) > 0U)
				defaultButton = TMsgDlgBtn.mbOK;
			else if ((uint)(Buttons & TMsgDlgButtons.mbYes) > 0U)
				defaultButton = TMsgDlgBtn.mbYes;
			else
				defaultButton = TMsgDlgBtn.mbRetry;
			
			if ((uint)(Buttons & TMsgDlgButtons.mbCancel) > 0U)
				cancelButton = TMsgDlgBtn.mbCancel;
			else if ((uint)(Buttons & TMsgDlgButtons.mbNo) > 0U)
				cancelButton = TMsgDlgBtn.mbNo;
			else
				cancelButton = TMsgDlgBtn.mbOK;
			
			// Buttons are laid out left to right in enum order, starting where the group is
			// centered, below the icon and text block.
			buttonLeft = (form.ClientWidth - buttonGroupWidth) / 2;
			btn = TMsgDlgBtn.mbYes;
			
			do
			{
				if (((byte)btn < 0x10) && ((ushort) Buttons & 1 << (byte)btn) != 0)
				{
					button = new TButton(form);
					button.Name = ButtonNames[(int)btn];
					button.Parent = form;
					button.Caption = ButtonCaptions[(int)btn];
					button.ModalResult = (TModalResult)ModalResults[(int)btn];
					
					if (btn == defaultButton)
						button.Default = true;
					
					if (btn == cancelButton)
						button.Cancel = true;
					
					button.SetBounds(buttonLeft, iconTextHeight + vertMargin + vertSpacing, buttonWidth, buttonHeight);
					buttonLeft += buttonWidth + buttonSpacing;
					
					// Only the Help button gets a click handler; it has no modal result, so
					// clicking it does not close the dialog.
					if (btn == TMsgDlgBtn.mbHelp)
						button.set_OnClick(new TNotifyEvent((form as TMessageForm).CustomButtonClick));
				}
				btn++;
			} while (btn <= TMsgDlgBtn.mbHelp);
			
			return form;
		}
		public static int MessageDlg([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
		{
			return MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, -1, -1, "");
		}
		public static int MessageDlgPos([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y)
		{
			return MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, X, Y, "");
		}
		/// <summary>
		/// Returns the modal result of the button pressed; the form is freed even if ShowModal
		/// throws.
		/// </summary>
		public static int MessageDlgPosHelp([In] string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx, int X, int Y, [In] string HelpFileName)
		{
			int result;
			TForm m;
			m = CreateMessageDialog(Msg, DlgType, Buttons);
			
			try
			{
				m.HelpContext = (THelpContext)HelpCtx;
				m.HelpFile = HelpFileName;
				
				// A non-negative coordinate overrides the centered position computed in
				// CreateMessageDialog; if only one is given, the other keeps that centered value.
				if (X >= 0)
					m.Left = X;
				
				if (Y >= 0)
					m.Top = Y;
				
				// When neither coordinate is given, centering is left to the form's Position
				// setting.
				if (Y < 0 && X < 0)
					m.Position = TPosition.poScreenCenter;

				result = m.ShowModal();
			}
			finally
			{
				m.Free();
			}
			
			return result;
		}
		
		public static void ShowMessage([In] string Msg)
		{
			ShowMessagePos(Msg, -1, -1);
		}
		
		/// <summary>
		/// The message is formatted with Params before being shown, so any format specifiers in Msg
		/// are expanded.
		/// </summary>
		public static void ShowMessageFmt([In] string Msg, params object[] Params)
		{
			ShowMessage(Elrevia.Vcl.Units.SysUtils.Format(Msg, Params));
		}
		
		public static void ShowMessagePos([In] string Msg, int X, int Y)
		{
			// Shown as a custom-type dialog, so it has no icon, is titled with the application
			// title and has a single OK button.
			MessageDlgPos(Msg, TMsgDlgType.mtCustom, TMsgDlgButtons.mbOK, 0, X, Y);
		}
		/// <summary>
		/// Returns true and writes the edited text to Value only when OK is pressed; on cancel,
		/// Value is left unchanged.
		/// </summary>
		public static bool InputQuery([In] string ACaption, [In] string APrompt, ref string Value)
		{
			TForm form;
			TEdit edit;
			TLabel label;
			TButton button;
			TPoint clientPoint;
			bool result;
			result = false;
			form = new TForm(Forms.Unit.Application);

			try
			{
				form.Canvas.Font = form.Font;
				clientPoint = GetAveCharSize(form.Canvas);
				form.BorderStyle = TFormBorderStyle.bsDialog;
				form.Caption = ACaption;
				// The layout uses the same character-size scaling as the message dialog: the
				// client is 180 units wide and the prompt and edit box are limited to 164 units.
				form.ClientWidth = Windows.Unit.MulDiv(180, clientPoint.X, 4);
				form.Position = TPosition.poScreenCenter;
				label = new TLabel(form);
				label.Parent = form;
				label.Caption = APrompt;
				label.Left = Windows.Unit.MulDiv(8, clientPoint.X, 4);
				label.Top = Windows.Unit.MulDiv(8, clientPoint.Y, 8);
				label.Constraints.MaxWidth = (TConstraintSize)(uint) Windows.Unit.MulDiv(164, clientPoint.X, 4);
				label.WordWrap = true;
				edit = new TEdit(form);
				edit.Parent = form;
				edit.Left = label.Left;
				// The label height is read after its caption and word wrap are set, so the edit
				// box sits 5 pixels below a prompt of any number of lines.
				edit.Top = label.Top + label.Height + 5;
				edit.Width = Windows.Unit.MulDiv(164, clientPoint.X, 4);
				edit.MaxLength = 255;
				edit.Text = Value;
				edit.SelectAll();
				int buttonTop = edit.Top + edit.Height + 15;
				int buttonWidth = Windows.Unit.MulDiv(50, clientPoint.X, 4);
				int buttonHeight = Windows.Unit.MulDiv(14, clientPoint.Y, 8);
				TButton okButton = new TButton(form);
				okButton.Parent = form;
				okButton.Caption = LoadConst("SMsgDlgOK");
				okButton.ModalResult = TModalResult.mrOk;
				okButton.Default = true;
				okButton.SetBounds(Windows.Unit.MulDiv(38, clientPoint.X, 4), buttonTop, buttonWidth, buttonHeight);
				button = new TButton(form);
				button.Parent = form;
				button.Caption = LoadConst("SMsgDlgCancel");
				button.ModalResult = TModalResult.mrCancel;
				button.Cancel = true;
				button.SetBounds(Windows.Unit.MulDiv(92, clientPoint.X, 4), edit.Top + edit.Height + 15, buttonWidth, buttonHeight);
				// The height is set only after the buttons are placed, so it follows the height of
				// the wrapped prompt.
				form.ClientHeight = button.Top + button.Height + 13;
				
				if (form.ShowModal() == (int)TModalResult.mrOk)
				{
					Value = edit.Text;
					result = true;
				}
			}
			finally
			{
				form.Free();
			}
			
			return result;
		}
		
		/// <summary>
		/// Returns ADefault when the user cancels, because InputQuery leaves the variable unchanged
		/// in that case.
		/// </summary>
		public static string InputBox([In] string ACaption, [In] string APrompt, [In] string ADefault)
		{
			string result;
			result = ADefault;
			InputQuery(ACaption, APrompt, ref result);
			return result;
		}
		/// <summary>
		/// Shows an open dialog, or a save dialog that prompts before overwriting, and writes the
		/// chosen name to AFileName only when Execute returns true.
		/// </summary>
		public static bool PromptForFileName(ref string AFileName, [In] [DefaultParameterValue("")] string AFilter, [In] [DefaultParameterValue("")] string ADefaultExt, [In] [DefaultParameterValue("")] string ATitle, [In] [DefaultParameterValue("")] string AInitialDir, [DefaultParameterValue(false)] bool SaveDialog)
		{
			bool result;
			TOpenDialog dialog;

			if (SaveDialog)
			{
				dialog = new TSaveDialog(null);
				dialog.Options = dialog.Options | TOpenOptions.ofOverwritePrompt;
			}
			else
				dialog = new TOpenDialog(null);

			try
			{
				dialog.Title = ATitle;
				dialog.DefaultExt = ADefaultExt;
				
				// An empty filter falls back to the localized default filter string.
				if (global::Elrevia.Delphi.Units.System.CompareStr(AFilter, "") == 0)
					dialog.Filter = LoadConst("SDefaultFilter");
				else
					dialog.Filter = AFilter;
				
				dialog.InitialDir = AInitialDir;
				dialog.FileName = AFileName;
				result = dialog.Execute();
				
				if (result)
					AFileName = dialog.FileName;
			}
			finally
			{
				dialog.Free();
			}
			
			return result;
		}
		
		internal static void InitGlobals()
		{
			// Registered message identifiers are stored in shared statics for the common dialogs
			// to use.
			TCommonDialog.HelpMsg = Windows.Unit.RegisterWindowMessage("commdlg_help");
			FindMsg = Windows.Unit.RegisterWindowMessage("commdlg_FindReplace");
		}
		
		public static void dbe()
		{
			InitGlobals();
			Classes.Unit.StartClassGroup(TControl.gb.clb);
			Classes.Unit.ActivateClassGroup(TControl.gb.clb);
			Classes.Unit.GroupDescendentsWith(TCommonDialog.iw.cnt, TControl.gb.clb);
		}
		/// <summary>
		/// Runs the class constructors of the dependency units in this order, so their statics are
		/// ready before dbe registers messages and class groups.
		/// </summary>
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WinUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommDlg.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Printers.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Units.Dlgs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Math.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts.Unit).TypeHandle);
			
			dbe();
		}
	}
}
