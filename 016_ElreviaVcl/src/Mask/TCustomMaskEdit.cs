/*
 * Implements an edit control that limits typing, deleting, cutting, pasting and caret movement to
 * the mask held in maskText. Keystrokes arrive through KeyDown, KeyPress and the window-message
 * handlers. Each character is checked against its mask position by AcceptInputChar and
 * CheckMaskChar, then sent to the native control, which replaces the current selection in place.
 * Display offsets and mask offsets are different numbers, so every lookup first converts between
 * them through MaskUtils. ReformatText derives maxChars, maskSave and maskBlank from the mask, and
 * every cursor and formatting method reads them, so all three must be refreshed whenever the mask
 * changes. Text gives the value with literals stripped (reformatted when maskSave is set), while
 * EditText gives the raw displayed string.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.MaskUtils;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using SystemUnit = Elrevia.Delphi.Units.System;
namespace Elrevia.Vcl.Mask;

public partial class TCustomMaskEdit : TCustomEdit
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public new partial class rk : TCustomEdit.ks
	{
		/// <summary>
		/// Creates the single cwc instance and forces TCustomMaskEdit's static constructor to run,
		/// so the unit initialisation chained from it is done before cwc is used.
		/// </summary>
		static rk()
		{
			cwc = new rk();
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMaskEdit).TypeHandle);
		}

		/// <summary>
		/// Records TCustomMaskEdit as the instance type and links this entry to TCustomEdit.ks.cpp
		/// as its parent, forming a class chain.
		/// </summary>
		public rk()
		{
			FInstanceTypeHandle = typeof(TCustomMaskEdit).TypeHandle;
			FClassParent = TCustomEdit.ks.cpp;
		}

		public override object __n44d8890f883820620ec58307(Component AOwner)
		{
			return new TCustomMaskEdit(AOwner);
		}
	}

	/// <summary>
	/// Flags field; the only flag read here is msDBSetText, which makes SetMaskedText skip its
	/// design-time validation.
	/// </summary>
	private TMaskedState maskState;

	/// <summary>
	/// Mask string returned by EditMask; an empty string means the control is unmasked, and every
	/// masked path checks this through IsMasked.
	/// </summary>
	private string maskText = "";

	/// <summary>
	/// Fill character for unfilled positions; the constructor sets DefaultBlank and ReformatText
	/// replaces it with the blank from the mask.
	/// </summary>
	private char maskBlank;

	/// <summary>
	/// Displayed length implied by the mask; it is the upper bound for caret positions and for text
	/// spliced in by InsertMaskedString.
	/// </summary>
	private int maxChars;

	/// <summary>
	/// When true, Text keeps the literals (via FormatMaskedText) and SetMaskedText pads literals in
	/// rather than reformatting.
	/// </summary>
	private bool maskSave;

	/// <summary>
	/// EditText snapshot taken on every text change; Reset writes it back on Escape.
	/// </summary>
	private string oldValue = "";

	/// <summary>
	/// Tracks which end of a selection the user is moving; updated by SetCursor, HomeEndKey,
	/// ArrowKey and mouse-up.
	/// </summary>
	private int caretPos;

	private int buttonDownX;

	/// <summary>
	/// True only while SetCursor sends its synthetic key messages, so KeyDown and KeyUp skip their
	/// base handlers for them.
	/// </summary>
	private bool ignoreKeys;

	static TCustomMaskEdit()
	{
		global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	/// <summary>
	/// maskOffset is 1-based (EditMask[maskOffset - 1]). A literal position always passes and
	/// rewrites key to the literal. Other mask characters test the key and may change its case.
	/// Mask characters not listed leave result true and key unchanged. Example: at a '#' position
	/// '+' passes, 'x' fails.
	/// </summary>
	internal bool CheckMaskChar(ref char key, int maskOffset)
	{
		TMaskCharType charType = MaskUtils.Unit.MaskGetCharType(EditMask, maskOffset);
		bool result = true;
		if (charType == TMaskCharType.mcLiteral || charType == TMaskCharType.mcIntlLiteral)
		{
			key = MaskUtils.Unit.MaskIntlLiteralToChar(EditMask[maskOffset - 1]);
		}
		else
		{
			TMaskDirectives directives = MaskUtils.Unit.MaskGetCurrentDirectives(EditMask, maskOffset);
			switch (EditMask[maskOffset - 1])
			{
			case '0':
			case '9':
				if (key < '0' || key > '9')
				{
					result = false;
				}
				break;
			case '#':
				if ((key < '0' || key > '9') && key != ' ' && key != '+' && key != '-')
				{
					result = false;
				}
				break;
			case 'L':
			case 'l':
			case 'A':
			case 'a':
			{
				// A one-character string lets AnsiUpperCase/AnsiLowerCase fold the key by locale
				// rules. A non-letter accepted at 'A'/'a' skips folding and comes back unchanged.
				string keyText = " ";
				SystemUnit.SetStringChar(ref keyText, 0, key);
				if (Windows.Unit.IsCharAlpha(key) == 0)
				{
					result = false;
					if ((EditMask[maskOffset - 1] == 'A' || EditMask[maskOffset - 1] == 'a') && Windows.Unit.IsCharAlphaNumeric(key) != 0)
					{
						result = true;
					}
				}
				else if ((directives & TMaskDirectives.mdUpperCase) != 0)
				{
					keyText = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(keyText);
				}
				else if ((directives & TMaskDirectives.mdLowerCase) != 0)
				{
					keyText = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(keyText);
				}
				key = keyText[0];
				break;
			}
			// 'C'/'c' accept any character; only letters are case-folded.
			case 'C':
			case 'c':
				if (Windows.Unit.IsCharAlpha(key) != 0)
				{
					string caseText = " ";
					SystemUnit.SetStringChar(ref caseText, 0, key);
					if ((directives & TMaskDirectives.mdUpperCase) != 0)
					{
						caseText = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(caseText);
					}
					else if ((directives & TMaskDirectives.mdLowerCase) != 0)
					{
						caseText = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(caseText);
					}
					key = caseText[0];
				}
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// offset is a 0-based display offset. Without a mask every key is accepted. An offset that
	/// maps outside the mask (negative) is rejected with a beep.
	/// </summary>
	internal bool AcceptInputChar(ref char key, int offset)
	{
		bool flag = true;
		if (SystemUnit.CompareStr(EditMask, "") != 0)
		{
			flag = false;
			int num = MaskUtils.Unit.OffsetToMaskOffset(EditMask, offset);
			if (num >= 0)
			{
				TMaskCharType tMaskCharType = MaskUtils.Unit.MaskGetCharType(EditMask, num);
				// Keeps the typed character, since CheckMaskChar may overwrite key with a literal
				// or a case-folded letter.
				char c = key;
				flag = CheckMaskChar(ref key, num);
				if (!flag && (tMaskCharType == TMaskCharType.mcMask || tMaskCharType == TMaskCharType.mcMaskOpt))
				{
					// A rejected key that equals the next literal ahead moves the caret to that
					// literal instead of beeping. It still returns false, so nothing is inserted.
					int num2 = FindLiteralChar(num, c);
					if (num2 > 0)
					{
						num = MaskUtils.Unit.MaskOffsetToOffset(EditMask, num2);
						SetCursor(num);
						return flag;
					}
				}
			}
		}
		if (!flag)
		{
			Windows.Unit.MessageBeep(0u);
		}
		return flag;
	}

	/// <summary>
	/// Writes maskBlank into value at every fillable position inside the selection and leaves
	/// literals alone. num is a 1-based text position, and num2 is the exclusive end. Example:
	/// selStart 1, selLength 2 gives num 2 and num2 4; the loop stops once two text positions have
	/// been passed. Mask characters of neither type advance the mask index only. Always returns
	/// true.
	/// </summary>
	internal bool BlankSelection(ref string value, int selStart, int selLength)
	{
		bool result = true;
		if (selLength != 0)
		{
			int num = selStart + 1;
			int num2 = num + selLength;
			int num3 = MaskUtils.Unit.OffsetToMaskOffset(EditMask, selStart);
			if (num3 >= 0)
			{
				for (int i = num3; i <= (EditMask?.Length ?? 0); i++)
				{
					TMaskCharType tMaskCharType = MaskUtils.Unit.MaskGetCharType(EditMask, i);
					if (tMaskCharType == TMaskCharType.mcLiteral || tMaskCharType == TMaskCharType.mcIntlLiteral)
					{
						num++;
					}
					else if (tMaskCharType == TMaskCharType.mcMask || tMaskCharType == TMaskCharType.mcMaskOpt)
					{
						SystemUnit.SetStringChar(ref value, num - 1, maskBlank);
						num++;
					}
					if (num >= num2)
					{
						break;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Fits value into target from offset onward, returning the caret offset after the last
	/// consumed character. Example: "12" at offset 0 over two digit positions ends with num2 = 3,
	/// so 0 + 3 - 1 = 2 is returned. An empty value or an unmappable offset returns offset
	/// unchanged.
	/// </summary>
	internal int InsertMaskedString(ref string target, [In] string value, int offset)
	{
		int num = offset;
		if (SystemUnit.CompareStr(value, "") != 0)
		{
			int num2 = 1;
			string text = value;
			int num3 = MaskUtils.Unit.OffsetToMaskOffset(EditMask, offset);
			if (num3 >= 0)
			{
				int num4 = num3;
				while (num4 <= (EditMask?.Length ?? 0))
				{
					TMaskCharType tMaskCharType = MaskUtils.Unit.MaskGetCharType(EditMask, num4);
					bool isLiteral = tMaskCharType == TMaskCharType.mcLiteral || tMaskCharType == TMaskCharType.mcIntlLiteral;
					if (isLiteral || tMaskCharType == TMaskCharType.mcMask || tMaskCharType == TMaskCharType.mcMaskOpt)
					{
						char c = text[num2 - 1];
						// A character that fails its mask position is kept as a blank rather than
						// dropped, so later characters stay aligned.
						if (!CheckMaskChar(ref c, num4))
						{
							c = maskBlank;
						}
						// At a literal position, c has become the literal. If the pasted text
						// already has it there, it is overwritten; otherwise the literal is
						// inserted and the rest of the pasted text shifts right.
						if (!isLiteral || c == text[num2 - 1])
						{
							SystemUnit.SetStringChar(ref text, num2 - 1, c);
						}
						else
						{
							text = SystemUnit.Copy(text, 1, num2 - 1) + SystemUnit.__n52585a4b315c98648166f32b(c) + SystemUnit.Copy(text, num2, text?.Length ?? 0);
						}
						num2++;
					}
					// Stops once the next position would pass maxChars or the (possibly
					// lengthened) text is used up.
					if (num2 + offset > maxChars || num2 > (text?.Length ?? 0))
					{
						break;
					}
					num4++;
				}
				// Copy takes a 1-based start. If the result fits, target's tail after the inserted
				// span is kept; otherwise the text is cut to maxChars - offset characters.
				if (offset + (text?.Length ?? 0) < maxChars)
				{
					target = SystemUnit.Copy(target, 1, offset) + text + SystemUnit.Copy(target, offset + (text?.Length ?? 0) + 1, maxChars - (offset + (text?.Length ?? 0)));
				}
				else
				{
					int num5 = offset;
					target = SystemUnit.Copy(target, 1, offset) + SystemUnit.Copy(text, 1, maxChars - num5);
				}
				num = num2 + offset - 1;
			}
		}
		return num;
	}

	/// <summary>
	/// useBlank picks maskBlank or a space as the fill for positions the value leaves empty.
	/// </summary>
	internal string FormatMaskedText([In] string value, bool useBlank)
	{
		if (useBlank)
		{
			return MaskUtils.Unit.MaskDoFormatText(EditMask, value, maskBlank);
		}
		return MaskUtils.Unit.MaskDoFormatText(EditMask, value, ' ');
	}

	/// <summary>
	/// Removes the characters at literal positions. A removed literal shifts the next character
	/// into num, so num advances only past fillable positions. Example: with blank '_' and a
	/// literal at the third of five positions, "12-3_" becomes "123_".
	/// </summary>
	internal string StripMaskLiterals([In] string value)
	{
		int num = 1;
		string text = value;
		for (int i = 1; i <= (EditMask?.Length ?? 0); i++)
		{
			TMaskCharType tMaskCharType = MaskUtils.Unit.MaskGetCharType(EditMask, i);
			if (tMaskCharType == TMaskCharType.mcLiteral || tMaskCharType == TMaskCharType.mcIntlLiteral)
			{
				text = SystemUnit.Copy(text, 1, num - 1) + SystemUnit.Copy(text, num + 1, (text?.Length ?? 0) - num);
			}
			if (tMaskCharType == TMaskCharType.mcMask || tMaskCharType == TMaskCharType.mcMaskOpt)
			{
				num++;
			}
		}
		TMaskDirectives tMaskDirectives = MaskUtils.Unit.MaskGetCurrentDirectives(EditMask, 1);
		// A mask whose leading directives include mdReverseDir is filled from the right, so
		// leading blanks are trimmed; otherwise trailing ones are, turning "123_" into "123".
		if ((tMaskDirectives & TMaskDirectives.mdReverseDir) != 0)
		{
			num = 1;
			for (int j = 1; j <= (text?.Length ?? 0); j++)
			{
				if (text[j - 1] != maskBlank)
				{
					break;
				}
				num++;
			}
			if (num != 1)
			{
				text = SystemUnit.Copy(text, num, (text?.Length ?? 0) - num + 1);
			}
		}
		else
		{
			int num2 = text?.Length ?? 0;
			for (int k = 1; k <= num2; k++)
			{
				if (text[num2 - k + 1 - 1] != maskBlank)
				{
					break;
				}
				// Drops one character per trailing blank; the loop stops at the first non-blank
				// from the end.
				int length = (text?.Length ?? 0) - 1;
				if (text == null)
				{
					text = string.Empty;
				}
				if (length > text.Length)
				{
					text = text.PadRight(length);
				}
				else
				{
					text = text.Substring(0, length);
				}
			}
		}
		// Any blanks still inside the value come back as spaces.
		if (maskBlank != ' ')
		{
			for (int l = 1; l <= (text?.Length ?? 0); l++)
			{
				if (text[l - 1] == maskBlank)
				{
					SystemUnit.SetStringChar(ref text, l - 1, ' ');
				}
			}
		}
		return text;
	}

	/// <summary>
	/// Inspects only the first literal after maskOffset. It returns that literal's 1-based mask
	/// offset if it equals value (international literals converted first), and -1 otherwise,
	/// including when the mask ends first.
	/// </summary>
	internal int FindLiteralChar(int maskOffset, char value)
	{
		int num = -1;
		while (maskOffset < (EditMask?.Length ?? 0))
		{
			maskOffset++;
			TMaskCharType tMaskCharType = MaskUtils.Unit.MaskGetCharType(EditMask, maskOffset);
			if (tMaskCharType == TMaskCharType.mcLiteral || tMaskCharType == TMaskCharType.mcIntlLiteral)
			{
				char c = EditMask[maskOffset - 1];
				if (tMaskCharType == TMaskCharType.mcIntlLiteral)
				{
					c = MaskUtils.Unit.MaskIntlLiteralToChar(c);
				}
				if (c == value)
				{
					num = maskOffset;
				}
				break;
			}
		}
		return num;
	}

	internal string GetEditTextValue()
	{
		return base.Text;
	}

	internal bool GetIsMasked()
	{
		if (SystemUnit.CompareStr(EditMask, "") != 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unmasked controls return the raw text. Masked ones strip literals and trailing or leading
	/// blanks, then re-add literals with space fill when maskSave is set.
	/// </summary>
	[return: TMaskedText]
	internal string GetMaskedText()
	{
		if (!IsMasked)
		{
			return base.Text;
		}
		string text = StripMaskLiterals(EditText);
		if (maskSave)
		{
			text = FormatMaskedText(text, useBlank: false);
		}
		return text;
	}

	internal int GetMaxLengthValue()
	{
		return base.MaxLength;
	}

	/// <summary>
	/// Escape undoes edits. Backspace is ignored here because KeyDown's DeleteKey handles it. Enter
	/// runs validation without inserting anything. Selections of more than one character are
	/// cleared first, because a one-character selection serves as the masked caret in this class.
	/// </summary>
	internal bool HandleCharKey(ref char key)
	{
		bool flag = false;
		int SelStart = 0;
		int SelStop = 0;
		if (key == '\u001b')
		{
			Reset();
		}
		else
		{
			if (!EditCanModify() || ReadOnly || key == '\b')
			{
				return flag;
			}
			if (key == '\r')
			{
				ValidateEdit();
				return flag;
			}
			GetSel(ref SelStart, ref SelStop);
			if (SelStop - SelStart > 1)
			{
				DeleteKey(46);
				SelStart = GetNextEditChar(SelStart);
				SetCursor(SelStart);
			}
			flag = AcceptInputChar(ref key, SelStart);
			if (flag)
			{
				// The accepted (possibly rewritten) character replaces the current selection
				// through a text message. CursorInc with increment 0 then moves the caret to the
				// next editable position.
				string s = SystemUnit.__n52585a4b315c98648166f32b(key);
				Messages.Unit.SendTextMessage(Handle, 194u, 0, s);
				GetSel(ref SelStart, ref SelStop);
				CursorInc(SelStart, 0);
			}
		}
		return flag;
	}

	internal void SetEditTextValue([In] string value)
	{
		// Writes only on a real change, then snaps the caret off any literal it now sits on.
		if (SystemUnit.CompareStr(GetEditTextValue(), value) != 0)
		{
			SetTextBuf(value);
			CheckCursor();
		}
	}

	internal void SetMaxLengthValue(int value)
	{
		// While masked, the native limit always equals maxChars and the requested value is
		// ignored.
		if (IsMasked)
		{
			base.MaxLength = maxChars;
		}
		else
		{
			base.MaxLength = value;
		}
	}

	internal void SetMaskedText([In][TMaskedText] string value)
	{
		if (!IsMasked)
		{
			base.Text = value;
			return;
		}
		string text = value;
		// A saved-literal value already has its literals, so they are only padded; otherwise
		// FormatMaskedText places the value into the mask.
		if (maskSave)
		{
			text = MaskUtils.Unit.PadInputLiterals(EditMask, text, maskBlank);
		}
		else
		{
			text = FormatMaskedText(text, useBlank: true);
		}
		int pos = 0;
		TComponentState componentState = TComponentHelper.get_ComponentState(this);
		// Raises the mask error only at design time outside loading, and never when msDBSetText is
		// set.
		if ((maskState & TMaskedState.msDBSetText) == 0 && (componentState & TComponentState.csDesigning) != 0 && (componentState & TComponentState.csLoading) == 0 && !Validate(text, ref pos))
		{
			throw new EDBEditError(SystemUnit.LoadResString(typeof(global::Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMaskErr"));
		}
		EditText = text;
	}

	/// <summary>
	/// Backspace with a caret first steps back to the prior editable position. If the caret cannot
	/// move (already at the first one), nothing is deleted.
	/// </summary>
	internal void DeleteKey(ushort key)
	{
		if (ReadOnly)
		{
			return;
		}
		int SelStart = 0;
		int SelStop = 0;
		GetSel(ref SelStart, ref SelStop);
		if (SelStop - SelStart <= 1 && key == 8)
		{
			int num = SelStart;
			CursorDec(SelStart);
			GetSel(ref SelStart, ref SelStop);
			if (SelStart == num)
			{
				return;
			}
		}
		if (SelStop - SelStart >= 1)
		{
			// Blanks a copy of the text and sends only the selected segment, so the native control
			// replaces just that range and literals survive.
			string text = EditText;
			BlankSelection(ref text, SelStart, SelStop - SelStart);
			text = SystemUnit.Copy(text, SelStart + 1, SelStop - SelStart);
			Messages.Unit.SendTextMessage(Handle, 194u, 0, text);
			// After a wide deletion the caret goes to the next editable position from its start.
			// After a single character it goes one position back from the reported selection.
			if (SelStop - SelStart != 1)
			{
				SelStart = GetNextEditChar(SelStart);
				SetCursor(SelStart);
			}
			else
			{
				GetSel(ref SelStart, ref SelStop);
				SetCursor(SelStart - 1);
			}
		}
	}

	/// <summary>
	/// Key 36 goes to offset 0 and any other key to maxChars. With Shift the selection is extended
	/// from the end that caretPos does not mark, and caretPos records the new moving end.
	/// </summary>
	internal void HomeEndKey(ushort key, TShiftState shift)
	{
		int SelStart = 0;
		int SelStop = 0;
		GetSel(ref SelStart, ref SelStop);
		if (key == 36)
		{
			if ((shift & TShiftState.ssShift) != 0)
			{
				if (SelStart != caretPos && SelStop != SelStart + 1)
				{
					SelStop = SelStart + 1;
				}
				SetSel(0, SelStop);
				CheckCursor();
			}
			else
			{
				SetCursor(0);
			}
			caretPos = 0;
			return;
		}
		if ((shift & TShiftState.ssShift) != 0)
		{
			if (SelStop != caretPos && SelStop != SelStart + 1)
			{
				SelStart = SelStop - 1;
			}
			SetSel(SelStart, maxChars);
			CheckCursor();
		}
		else
		{
			SetCursor(maxChars);
		}
		caretPos = maxChars;
	}

	/// <summary>
	/// If skipping literals ends on a literal (the search stops at maxChars), the caret stays at
	/// position.
	/// </summary>
	internal void CursorInc(int position, int increment)
	{
		int num = position + increment;
		num = GetNextEditChar(num);
		if (MaskUtils.Unit.IsLiteralChar(EditMask, num))
		{
			num = position;
		}
		SetCursor(num);
	}

	/// <summary>
	/// Steps back one position, then back past literals. With no editable position before it,
	/// GetPriorEditChar falls forward to the first one.
	/// </summary>
	internal void CursorDec(int position)
	{
		int num = position;
		num--;
		num = GetPriorEditChar(num);
		SetCursor(num);
	}

	/// <summary>
	/// Ctrl movement is left to base handling. With Shift only caretPos is adjusted, and one- or
	/// two-character selections are collapsed; KeyDown leaves the key for the native control to
	/// extend the selection.
	/// </summary>
	internal void ArrowKey(ushort key, TShiftState shift)
	{
		if ((shift & TShiftState.ssCtrl) != 0)
		{
			return;
		}
		int SelStart = 0;
		int SelStop = 0;
		GetSel(ref SelStart, ref SelStop);
		if ((shift & TShiftState.ssShift) != 0)
		{
			if (key == 39)
			{
				caretPos++;
				if (SelStop == SelStart + 1)
				{
					SetSel(SelStart, SelStop);
					caretPos++;
				}
				if (caretPos > maxChars)
				{
					caretPos = maxChars;
				}
			}
			else
			{
				caretPos--;
				if (SelStop == SelStart + 2 && caretPos > SelStart)
				{
					SetSel(SelStart + 1, SelStart + 1);
					caretPos--;
				}
				if (caretPos < 0)
				{
					caretPos = 0;
				}
			}
		}
		else if (SelStop - SelStart > 1)
		{
			// Without Shift a wide selection collapses to its caretPos end, pulled back one when
			// caretPos is the stop.
			if (SelStop == caretPos)
			{
				caretPos--;
			}
			SetCursor(caretPos);
		}
		else if (key == 37)
		{
			CursorDec(SelStart);
		}
		else if (SelStop == SelStart)
		{
			SetCursor(SelStart);
		}
		else
		{
			CursorInc(SelStart, 1);
		}
	}

	/// <summary>
	/// Saves the press X so button-up can tell which way the user dragged.
	/// </summary>
	[MessageMethod(513)]
	public virtual void WMLButtonDown(ref TWMMouse Message)
	{
		base.WMLButtonDown(ref Message);
		buttonDownX = Message.XPos;
	}

	[MessageMethod(514)]
	public virtual void WMLButtonUp(ref TWMMouse Message)
	{
		base.WMLButtonUp(ref Message);
		if (IsMasked)
		{
			int SelStart = 0;
			int SelStop = 0;
			GetSel(ref SelStart, ref SelStop);
			caretPos = SelStart;
			// A selection dragged rightwards puts caretPos on its stop; otherwise it stays on the
			// start.
			if (SelStart != SelStop && Message.XPos > buttonDownX)
			{
				caretPos = SelStop;
			}
			CheckCursor();
		}
	}

	[MessageMethod(7)]
	public virtual void WMSetFocus(ref TWMSetFocus Message)
	{
		base.WMSetFocus(ref Message);
		if (IsMasked)
		{
			CheckCursor();
		}
	}

	[MessageMethod(45083)]
	public virtual void CMExit(ref TWMNoParams Message)
	{
		// Validation and caret snapping happen before the base exit handler and are skipped at
		// design time.
		if (IsMasked && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
		{
			ValidateEdit();
			CheckCursor();
		}
		base.CMExit(ref Message);
	}

	[MessageMethod(45074)]
	public virtual void CMTextChanged(ref TMessage Message)
	{
		base.CMTextChanged(ref Message);
		// Every text change, including EditText assignments, becomes the new Reset target.
		oldValue = EditText;
		if (HandleAllocated())
		{
			int SelStart = 0;
			int SelStop = 0;
			GetSel(ref SelStart, ref SelStop);
			int num = GetNextEditChar(SelStart);
			if (num != SelStart)
			{
				SetCursor(num);
			}
		}
	}

	[MessageMethod(45086)]
	public virtual void CMWantSpecialKey(ref TWMKey Message)
	{
		object obj = Message;
		DefaultHandler(ref obj);
		Message = obj as TWMKey;
		// Escape is claimed only when masked and modified, so it reaches HandleCharKey's Reset.
		if (Message.CharCode == 27 && IsMasked && Modified)
		{
			Message.Result = 1;
		}
	}

	[MessageMethod(768)]
	public virtual void WMCut(ref TMessage Message)
	{
		if (!IsMasked)
		{
			object obj = Message;
			DefaultHandler(ref obj);
			Message = obj as TMessage;
			return;
		}
		// Cutting copies first, then deletes as a forward delete, which blanks fillable positions
		// and keeps literals.
		CopyToClipboard();
		DeleteKey(46);
	}

	[MessageMethod(770)]
	public virtual void WMPaste(ref TMessage Message)
	{
		if (!IsMasked || ReadOnly)
		{
			object obj = Message;
			DefaultHandler(ref obj);
			Message = obj as TMessage;
			return;
		}
		Windows.Unit.OpenClipboard(0u);
		string text;
		try
		{
			// The clipboard format depends on the system character size. The clipboard is always
			// closed in the finally block, even if reading fails.
			int num = ((Marshal.SystemDefaultCharSize <= 1) ? Windows.Unit.GetClipboardData(1u) : Windows.Unit.GetClipboardData(13u));
			if (num != 0)
			{
				IntPtr ptr = Windows.Unit.GlobalLock(num);
				try
				{
					text = Marshal.PtrToStringAuto(ptr);
				}
				finally
				{
					Windows.Unit.GlobalUnlock(num);
				}
			}
			else
			{
				text = "";
			}
		}
		finally
		{
			Windows.Unit.CloseClipboard();
		}
		int SelStart = 0;
		int SelStop = 0;
		GetSel(ref SelStart, ref SelStop);
		string text2 = EditText;
		// Blanks and stores the selection first, then fits the pasted text through the mask
		// starting there and moves the caret to the offset returned.
		BlankSelection(ref text2, SelStart, SelStop - SelStart);
		EditText = text2;
		SelStart = InsertMaskedString(ref text2, text, SelStart);
		EditText = text2;
		SetCursor(SelStart);
	}

	protected internal void ReformatText([In] string NewMask)
	{
		// Literals are stripped with the old mask before maskText changes; reversing these steps
		// would strip using the new mask. maxChars, maskSave and maskBlank are then recomputed
		// before reformatting.
		string value = StripMaskLiterals(EditText);
		maskText = NewMask;
		maxChars = MaskUtils.Unit.MaskOffsetToOffset(EditMask, NewMask?.Length ?? 0);
		maskSave = MaskUtils.Unit.MaskGetMaskSave(NewMask);
		maskBlank = MaskUtils.Unit.MaskGetMaskBlank(NewMask);
		value = FormatMaskedText(value, useBlank: true);
		EditText = value;
	}

	protected internal void GetSel(ref int SelStart, ref int SelStop)
	{
		SendGetSel(ref SelStart, ref SelStop);
	}

	protected internal void SetSel(int SelStart, int SelStop)
	{
		Windows.Unit.SendMessage(Handle, 177u, SelStart, SelStop);
	}

	/// <summary>
	/// Masked offsets are clamped to 0..maxChars. Away from the end, the caret is set at num + 1,
	/// then a key-down/key-up pair for the dd.a entry chosen by right-to-left alignment is sent
	/// under a temporary keyboard state with ignoreKeys set. The real keyboard state is restored
	/// afterwards. At maxChars no keys are sent.
	/// </summary>
	protected internal void SetCursor(int Pos)
	{
		int num = Pos;
		if (IsMasked)
		{
			if (num < 0)
			{
				num = 0;
			}
			int num2 = num + 1;
			if (num >= maxChars)
			{
				num = maxChars;
				num2 = num;
			}
			SetSel(num2, num2);
			if (num != num2)
			{
				byte[] array = new byte[256];
				Windows.Unit.GetKeyboardState(array);
				byte[] array2 = new byte[256];
				int num3 = 0;
				do
				{
					array2[num3] = 0;
					num3++;
				}
				while (num3 != 256);
				array2[16] = 129;
				array2[(int)dd.a[UseRightToLeftAlignment() ? 1 : 0]] = 129;
				Windows.Unit.SetKeyboardState(array2);
				ignoreKeys = true;
				try
				{
					Windows.Unit.SendMessage(Handle, 256u, (int)dd.a[UseRightToLeftAlignment() ? 1 : 0], 1);
					Windows.Unit.SendMessage(Handle, 257u, (int)dd.a[UseRightToLeftAlignment() ? 1 : 0], 1);
				}
				finally
				{
					ignoreKeys = false;
				}
				Windows.Unit.SetKeyboardState(array);
			}
			caretPos = num;
			return;
		}
		// Without a mask the offset is simply clamped to the text length.
		if (num < 0)
		{
			num = 0;
		}
		if (num >= (EditText?.Length ?? 0))
		{
			num = EditText?.Length ?? 0;
		}
		SetSel(num, num);
	}

	protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
	{
		if (!ignoreKeys)
		{
			base.KeyDown(ref Key, Shift);
		}
		if (!IsMasked || Key == 0 || (Shift & TShiftState.ssAlt) != 0)
		{
			return;
		}
		// Keys 37/39 are consumed unless Shift or Ctrl is held, so the native control still
		// extends selections and word-jumps. Keys 38 and 40 are swallowed. Other keys just snap
		// the caret.
		if (Key == 37 || Key == 39)
		{
			ArrowKey(Key, Shift);
			if ((Shift & TShiftState.ssShift) == 0 && (Shift & TShiftState.ssCtrl) == 0)
			{
				Key = 0;
			}
		}
		else if (Key == 38 || Key == 40)
		{
			Key = 0;
		}
		else if (Key == 36 || Key == 35)
		{
			HomeEndKey(Key, Shift);
			Key = 0;
		}
		else if ((Key == 46 && (Shift & TShiftState.ssShift) == 0) || Key == 8)
		{
			if (EditCanModify())
			{
				DeleteKey(Key);
			}
			Key = 0;
		}
		else
		{
			CheckCursor();
		}
	}

	protected internal override void KeyUp(ref ushort Key, TShiftState Shift)
	{
		if (!ignoreKeys)
		{
			base.KeyUp(ref Key, Shift);
		}
		// A Ctrl plus 37/39 move made natively can land on a literal, so the caret is snapped
		// afterwards.
		if (IsMasked && Key != 0 && (Key == 37 || Key == 39) && (Shift & TShiftState.ssCtrl) != 0)
		{
			CheckCursor();
		}
	}

	protected internal override void KeyPress(ref char Key)
	{
		base.KeyPress(ref Key);
		if (!IsMasked || Key == '\0')
		{
			return;
		}
		// Characters 3, 22 and 24 pass through untouched. Every other character is inserted by
		// HandleCharKey and zeroed so the native control does not insert it again.
		switch (Key)
		{
		case '\u0003':
		case '\u0016':
		case '\u0018':
			break;
		default:
			HandleCharKey(ref Key);
			Key = '\0';
			break;
		}
	}

	protected internal virtual bool EditCanModify()
	{
		return true;
	}

	protected internal virtual void Reset()
	{
		if (Modified)
		{
			EditText = oldValue;
			Modified = false;
		}
	}

	protected internal int GetFirstEditChar()
	{
		int result = 0;
		if (IsMasked)
		{
			result = GetNextEditChar(0);
		}
		return result;
	}

	/// <summary>
	/// The last editable offset is found backward from maxChars - 1; unmasked controls return the
	/// text length.
	/// </summary>
	protected internal int GetLastEditChar()
	{
		int num = GetMaxChars();
		if (IsMasked)
		{
			num = GetPriorEditChar(num - 1);
		}
		return num;
	}

	/// <summary>
	/// Skips literals forward but never past maxChars, so the result can still be a literal at the
	/// end.
	/// </summary>
	protected internal int GetNextEditChar(int Offset)
	{
		int i;
		for (i = Offset; i < maxChars && MaskUtils.Unit.IsLiteralChar(EditMask, i); i++)
		{
		}
		return i;
	}

	protected internal int GetPriorEditChar(int Offset)
	{
		int i;
		for (i = Offset; i >= 0 && MaskUtils.Unit.IsLiteralChar(EditMask, i); i--)
		{
		}
		if (i < 0)
		{
			i = GetNextEditChar(i);
		}
		return i;
	}

	protected internal int GetMaxChars()
	{
		if (IsMasked)
		{
			return maxChars;
		}
		return base.GetTextLen();
	}

	/// <summary>
	/// Fails at the first required (mcMask) position holding maskBlank, or a space where the mask
	/// character is not 'C'. Pos gets its 0-based offset. Literal and optional positions are
	/// skipped, and an empty Value always passes.
	/// </summary>
	protected internal virtual bool Validate([In] string Value, ref int Pos)
	{
		bool result = true;
		int num = 1;
		for (int i = 1; i <= (EditMask?.Length ?? 0); i++)
		{
			TMaskCharType tMaskCharType = MaskUtils.Unit.MaskGetCharType(EditMask, i);
			if (tMaskCharType == TMaskCharType.mcLiteral || tMaskCharType == TMaskCharType.mcIntlLiteral || tMaskCharType == TMaskCharType.mcMaskOpt)
			{
				num++;
			}
			else if (tMaskCharType == TMaskCharType.mcMask && SystemUnit.CompareStr(Value, "") != 0)
			{
				if (Value[num - 1] == maskBlank || (Value[num - 1] == ' ' && EditMask[i - 1] != 'C'))
				{
					result = false;
					Pos = num - 1;
					break;
				}
				num++;
			}
		}
		return result;
	}

	protected internal virtual void ValidateError()
	{
		// Beeps, then raises with EditMask formatted into the message.
		Windows.Unit.MessageBeep(0u);
		string text = SystemUnit.LoadResString(typeof(global::Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMaskEditErr");
		object[] obj = new object[1] { EditMask };
		throw new EDBEditError(Elrevia.Vcl.Units.SysUtils.Format(text, obj));
	}

	protected internal void CheckCursor()
	{
		// Only a collapsed selection is snapped, so user selections are never disturbed.
		if (HandleAllocated() && IsMasked)
		{
			int SelStart = 0;
			int SelStop = 0;
			GetSel(ref SelStart, ref SelStop);
			if (SelStart == SelStop)
			{
				SetCursor(SelStart);
			}
		}
	}

	protected internal string EditMask
	{
		[return: TEditMask]
		get
		{
			return maskText;
		}
		[param: In]
		[param: TEditMask]
		set
		{
			djs(value);
		}
	}

	protected internal TMaskedState MaskState
	{
		get
		{
			return maskState;
		}
		set
		{
			maskState = value;
		}
	}

	protected internal int MaxLength
	{
		get
		{
			return GetMaxLengthValue();
		}
		set
		{
			SetMaxLengthValue(value);
		}
	}

	public TCustomMaskEdit(Component AOwner)
		: base(AOwner)
	{
		maskState = default(TMaskedState);
		maskBlank = MaskUtils.Unit.DefaultBlank;
	}

	public override void Clear()
	{
		// Clearing goes through Text, so a masked control is refilled with blanks and literals
		// rather than left empty.
		Text = "";
	}

	/// <summary>
	/// Counts the stripped Text, not the displayed EditText.
	/// </summary>
	public int GetTextLen()
	{
		string text = Text;
		return text?.Length ?? 0;
	}

	[Browsable(false)]
	public bool IsMasked
	{
		get
		{
			return GetIsMasked();
		}
	}

	[Browsable(false)]
	public string EditText
	{
		get
		{
			return GetEditTextValue();
		}
		[param: In]
		set
		{
			SetEditTextValue(value);
		}
	}

	[Browsable(false)]
	public string Text
	{
		[return: TMaskedText]
		get
		{
			return GetMaskedText();
		}
		[param: In]
		[param: TMaskedText]
		set
		{
			SetMaskedText(value);
		}
	}
}
