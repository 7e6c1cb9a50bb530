/*
 * Implements the editing behaviour of a masked edit control on top of a plain edit control. Every
 * keystroke, deletion, cut, mouse click and focus change is mapped onto an edit mask whose
 * positions are either literals or input slots. Keyboard input flows from KeyPress and KeyDown
 * into CharKeys, DeleteKeys, ArrowKeys and HomeEndKeys. These check characters with InputChar and
 * DoInputChar and write through selection-replacing messages so literals stay in place. The caret
 * is a one-character selection that SetCursor establishes and CheckCursor restores, with FCaretPos
 * tracking the active end of a selection. Text and EditText convert between the stripped value and
 * the formatted display, sharing FMaxChars, FMaskBlank and FMaskSave derived from the mask.
 */
using System;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    [Elrevia.Delphi.TUnitName("Elrevia.Vcl.Mask")]
    public partial class TCustomMaskEdit : TCustomEdit
    {
        /// <summary>
        /// Checks one typed character against the mask character at the 1-based MaskOffset, hence
        /// EditMask[MaskOffset - 1], and may rewrite it through NewChar. The result is true unless
        /// a case below rejects it, and mask characters with no case here are accepted unchanged.
        /// Example: mask character 'L' under the uppercase directive turns 'b' into 'B' and returns
        /// true, while '5' is rejected.
        /// </summary>
        internal bool DoInputChar(ref char NewChar, int MaskOffset)
        {
            TMaskCharType InCharType;
            bool DoInputChar = true;
            InCharType = Units.MaskUtils.MaskGetCharType(EditMask, MaskOffset);
            // At a literal position the typed character does not matter: it is replaced by the
            // literal itself, passed through MaskIntlLiteralToChar, and accepted. InputString
            // relies on this to notice input that differs from a literal.
            if ((InCharType == TMaskCharType.mcLiteralChar) || (InCharType == TMaskCharType.mcIntlLiteralChar))
            {
                NewChar = Units.MaskUtils.MaskIntlLiteralToChar((char)EditMask[MaskOffset - 1]);
            }
            else
            {
                TMaskDirectives CurDirective = Units.MaskUtils.MaskGetCurrentDirectives(EditMask, MaskOffset);
                string TempStr;
                switch (EditMask[MaskOffset - 1])
                {
                    // Digit slots accept only '0' to '9'.
                    case '0':
                    case '9':
                        if ((NewChar < '0') || (NewChar > '9'))
                        {
                            DoInputChar = false;
                        }
                        break;
                    // '#' accepts a space, '+' or '-' besides digits.
                    case '#':
                        if ((NewChar < '0') || (NewChar > '9'))
                        {
                            if ((NewChar != ' ') && (NewChar != '+') && (NewChar != '-'))
                            {
                                DoInputChar = false;
                            }
                        }
                        break;
                    // Letter slots put the character in a one-character string so WideUpperCase or
                    // WideLowerCase can apply the current case directive. A non-letter is
                    // rejected, except that 'A' and 'a' slots also accept digits, which pass
                    // unchanged because case conversion runs only for letters.
                    case 'L':
                    case 'l':
                    case 'A':
                    case 'a':
                        TempStr = " " ;
                        Elrevia.Delphi.Units.System.SetStringChar(ref TempStr, 0, NewChar);
                        if (Units.Windows.IsCharAlpha(NewChar) == false)
                        {
                            DoInputChar = false;
                            if (EditMask[MaskOffset - 1] == 'A' || EditMask[MaskOffset - 1] == 'a')
                            {
                                if (Units.Windows.IsCharAlphaNumeric(NewChar) == true)
                                {
                                    DoInputChar = true;
                                }
                            }
                        }
                        else
                        {
                            // Uppercase wins when both directive flags are set, because lowercase
                            // is only tested in the else branch.
                            if ((CurDirective & TMaskDirectives.mdUppercase) != 0)
                            {
                                TempStr = Units.SysUtils.WideUpperCase(TempStr);
                            }
                            else if ((CurDirective & TMaskDirectives.mdLowerCase) != 0)
                            {
                                TempStr = Units.SysUtils.WideLowerCase(TempStr);
                            }
                        }
                        // For a rejected character TempStr still holds the original, so NewChar is
                        // unchanged.
                        NewChar = TempStr[0];
                        break;
                    // 'C' and 'c' slots accept any character and only convert letters according to
                    // the case directive.
                    case 'C':
                    case 'c':
                        if (Units.Windows.IsCharAlpha(NewChar) == true)
                        {
                            TempStr = " " ;
                            Elrevia.Delphi.Units.System.SetStringChar(ref TempStr, 0, NewChar);
                            if ((CurDirective & TMaskDirectives.mdUppercase) != 0)
                            {
                                TempStr = Units.SysUtils.WideUpperCase(TempStr);
                            }
                            else if ((CurDirective & TMaskDirectives.mdLowerCase) != 0)
                            {
                                TempStr = Units.SysUtils.WideLowerCase(TempStr);
                            }
                            NewChar = TempStr[0];
                        }
                        break;
                }
            }
            return DoInputChar;
        }

        /// <summary>
        /// Decides whether a typed character may go in at text Offset; with no mask everything is
        /// accepted. Otherwise the offset is mapped to a mask offset and checked by DoInputChar. A
        /// character rejected at an input slot can still match the next literal: the caret then
        /// jumps to that literal and false is returned, so nothing is written. Every other
        /// rejection beeps.
        /// </summary>
        internal bool InputChar(ref char NewChar, int Offset)
        {
            bool InputChar = true;
            if (Elrevia.Delphi.Units.System.CompareStr(EditMask, ""  ) != 0)
            {
                InputChar = false;

                // Get mask offset
                int MaskOffset = Units.MaskUtils.OffsetToMaskOffset(EditMask, Offset);
                if (MaskOffset >= 0)
                {
                    // If input char is valid input for mask then we are finished.
                    TMaskCharType CharType = Units.MaskUtils.MaskGetCharType(EditMask, MaskOffset);
                    // Keeps the character as typed, because DoInputChar may rewrite NewChar before
                    // the literal search needs it.
                    char MaskChar = NewChar;
                    InputChar = DoInputChar(ref NewChar, MaskOffset);
                    if (!InputChar)
                    {
                        // Check for literal character and position cursor
                        if ((CharType == TMaskCharType.mcMaskChar) || (CharType == TMaskCharType.mcIntlMaskChar))
                        {
                            // Example: typing '-' on a digit slot whose next literal is '-' moves
                            // the caret onto that literal instead of beeping.
                            MaskOffset = FindLiteralChar(MaskOffset, MaskChar);
                            if (MaskOffset > 0)
                            {
                                Offset = Units.MaskUtils.MaskOffsetToOffset(EditMask, MaskOffset);
                                SetCursor(Offset);
                            }
                            else if (!InputChar)
                            {
                                Units.Windows.MessageBeep(0);
                            }
                        }
                        else if (!InputChar)
                        {
                            Units.Windows.MessageBeep(0);
                        }
                    }
                }
                else if (!InputChar)
                {
                    Units.Windows.MessageBeep(0);
                }
            }
            return InputChar;
        }

        /// <summary>
        /// Blanks the Len characters starting at text Offset inside Value, leaving literal
        /// positions untouched so the formatted text keeps its shape. DestIndex is a 1-based text
        /// index advanced once for each literal or input slot, starting at the mask position that
        /// matches Offset. Positions of any other type move neither. A zero Len leaves Value as it
        /// is, and the result is true in every path.
        /// </summary>
        internal bool DeleteSelection(ref string Value, int Offset, int Len)
        {
            int DestIndex, I, Cnt;
            TMaskCharType CharType;

            bool DeleteSelection = true;
            if (Len != 0)
            {
                DestIndex = Offset + 1;
                int EndIndex = DestIndex + Len;

                // Get mask offset
                int MaskOffset = Units.MaskUtils.OffsetToMaskOffset(EditMask, Offset);
                if (MaskOffset >= 0)
                {
                    for (I = MaskOffset, Cnt = (EditMask?.Length ?? 0) + 1; I < Cnt; I++)
                    {
                        CharType = Units.MaskUtils.MaskGetCharType(EditMask, I);
                        if ((CharType == TMaskCharType.mcLiteralChar) || (CharType == TMaskCharType.mcIntlLiteralChar))
                        {
                            DestIndex++;
                        }
                        else if ((CharType == TMaskCharType.mcMaskChar) || (CharType == TMaskCharType.mcIntlMaskChar))
                        {
                            Elrevia.Delphi.Units.System.SetStringChar(ref Value, DestIndex - 1, FMaskBlank);
                            DestIndex++;
                        }
                        if (DestIndex >= EndIndex)
                        {
                            break;
                        }
                    }
                }
            }
            return DeleteSelection;
        }

        /// <summary>
        /// Writes NewValue into Value at text Offset, fitted to the mask, and returns the offset
        /// just past the last character written. An empty NewValue returns Offset unchanged.
        /// MaskInput is walked with the 1-based Incr and the mask from the position matching
        /// Offset. Characters failing DoInputChar become blanks. At a literal whose character
        /// differs from the input, the literal is spliced into MaskInput, shifting the input right
        /// instead of losing it.
        /// </summary>
        internal int InputString(ref string Value, [System.Runtime.InteropServices.In] string NewValue, int Offset)
        {
            int Incr, MaskOffset;
            TMaskCharType InCharType;
            char UpdateChar;

            int InputString = Offset;
            if (Elrevia.Delphi.Units.System.CompareStr(NewValue, ""  ) != 0)
            {
                Incr = 1;
                string MaskInput = NewValue;
                // Get mask offset
                int I = Units.MaskUtils.OffsetToMaskOffset(EditMask, Offset);
                if (I >= 0)
                {
                    MaskOffset = I;
                    // Example: mask "00-00" with '-' a literal, Offset 0, NewValue "1234". '1' and
                    // '2' fill positions 1 and 2, at position 3 the '-' is inserted giving
                    // "12-34", then '3' and '4' fill positions 4 and 5, and Incr 6 passes the
                    // input length.
                    for (; ; MaskOffset++)
                    {
                        // Mask offsets are 1-based, so the walk ends after the position equal to
                        // the mask length.
                        if (MaskOffset > (EditMask?.Length ?? 0))
                        {
                            break;
                        }
                        InCharType = Units.MaskUtils.MaskGetCharType(EditMask, MaskOffset);
                        if ((InCharType == TMaskCharType.mcMaskChar) || (InCharType == TMaskCharType.mcIntlMaskChar) || (InCharType == TMaskCharType.mcLiteralChar) || (InCharType == TMaskCharType.mcIntlLiteralChar))
                        {
                            UpdateChar = MaskInput[Incr - 1];
                            if (DoInputChar(ref UpdateChar, MaskOffset) == false)
                            {
                                UpdateChar = FMaskBlank;
                            }
                            if (((InCharType == TMaskCharType.mcLiteralChar) || (InCharType == TMaskCharType.mcIntlLiteralChar)) && UpdateChar != MaskInput[Incr - 1])
                            {
                                MaskInput = Elrevia.Delphi.Units.System.Copy(MaskInput, 1, Incr - 1) + Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(UpdateChar) + Elrevia.Delphi.Units.System.Copy(MaskInput, Incr, MaskInput?.Length ?? 0);
                            }
                            else
                            {
                                Elrevia.Delphi.Units.System.SetStringChar(ref MaskInput, Incr - 1, UpdateChar);
                            }
                            Incr++;
                        }
                        // Stops once the written text would pass FMaxChars or the input is used
                        // up.
                        if (((Incr + Offset) > FMaxChars) || (Incr > (MaskInput?.Length ?? 0)))
                        {
                            break;
                        }
                    }
                    // If the input ends before FMaxChars, the old Value after the overwritten span
                    // is kept. Otherwise Value is cut at FMaxChars. In the example with FMaxChars
                    // 5, 0 + 5 is not below 5, so Value becomes "12-34" and the method returns 6 +
                    // 0 - 1 = 5.
                    if ((Offset + (MaskInput?.Length ?? 0)) < FMaxChars)
                    {
                        Value = Elrevia.Delphi.Units.System.Copy(Value, 1, Offset) + MaskInput + Elrevia.Delphi.Units.System.Copy(Value, Offset + (MaskInput?.Length ?? 0) + 1, FMaxChars - (Offset + (MaskInput?.Length ?? 0)));
                    }
                    else
                    {
                        MaskOffset = Offset;
                        Value = Elrevia.Delphi.Units.System.Copy(Value, 1, Offset) + Elrevia.Delphi.Units.System.Copy(MaskInput, 1, FMaxChars - MaskOffset);
                    }
                    InputString = Incr + Offset - 1;
                }
            }
            return InputString;
        }

        /// <summary>
        /// Formats the stripped Value with the mask's literals. While Active, empty slots show
        /// FMaskBlank; otherwise they show spaces, which is the form GetText hands out when the
        /// mask saves literals.
        /// </summary>
        internal string AddEditFormat([System.Runtime.InteropServices.In] string Value, bool Active)
        {
            string AddEditFormat;
            if (!Active)
            {
                AddEditFormat = Units.MaskUtils.MaskDoFormatText(EditMask, Value, ' ');
            }
            else
            {
                AddEditFormat = Units.MaskUtils.MaskDoFormatText(EditMask, Value, FMaskBlank);
            }
            return AddEditFormat;
        }

        /// <summary>
        /// Turns the displayed text back into the value. Literal characters are dropped, blanks are
        /// trimmed on the side chosen by the justification directive, and remaining FMaskBlank
        /// characters become spaces. Example: mask "00-00", blank '_', text "1_-3_" loses '-' to
        /// give "1_3_". The trailing blank is then trimmed to "1_3", and the inner blank becomes a
        /// space, returning "1 3".
        /// </summary>
        internal string RemoveEditFormat([System.Runtime.InteropServices.In] string Value)
        {
            int I;
            TMaskCharType CharType;

            int Incr = 1;
            // Incr is the 1-based position in the shrinking Value that matches mask position I. A
            // literal is deleted in place so Incr stays, while an input slot moves Incr past the
            // kept character; other mask positions move neither.
            for (int I_ = 1, I__ = EditMask?.Length ?? 0; I_ <= I__; I_++)
            {
                I = I_;
                CharType = Units.MaskUtils.MaskGetCharType(EditMask, I);
                if ((CharType == TMaskCharType.mcLiteralChar) || (CharType == TMaskCharType.mcIntlLiteralChar))
                {
                    Value = Elrevia.Delphi.Units.System.Copy(Value, 1, Incr - 1) + Elrevia.Delphi.Units.System.Copy(Value, Incr + 1, (Value?.Length ?? 0) - Incr);
                }
                if ((CharType == TMaskCharType.mcMaskChar) || (CharType == TMaskCharType.mcIntlMaskChar))
                {
                    Incr++;
                }
            }
            // The justification is read from the directives in effect at the first mask position.
            TMaskDirectives CurDirective = Units.MaskUtils.MaskGetCurrentDirectives(EditMask, 1);
            if ((CurDirective & TMaskDirectives.mdRightJust) != 0)
            {
                // remove leading blanks for right justifying text in the mask
                Incr = 1;
                // Counts leading blanks, with Incr ending one past them, so "__12" gives Incr 3
                // and becomes "12".
                for (int I_ = 1, I__ = Value?.Length ?? 0; I_ <= I__; I_++)
                {
                    I = I_;
                    if (Value[I - 1] == FMaskBlank)
                    {
                        Incr++;
                    }   
                    else
                    {
                        break;
                    }
                }
                if (Incr != 1)
                {
                    Value = Elrevia.Delphi.Units.System.Copy(Value, Incr, (Value?.Length ?? 0) - Incr + 1);
                }
            }
            else
            {
                // remove trailing blanks for left justified text in the mask
                int CharCount = Value?.Length ?? 0;
                for (int I_ = 1, I__ = CharCount; I_ <= I__; I_++)
                {
                    I = I_;
                    if (Value[CharCount - I + 1 - 1] == FMaskBlank)
                    {
                        if (Value == null)
                            Value = string.Empty;
                        int endIndex = Value.Length  - 1;
                        if (endIndex > Value.Length )
                            Value = Value.PadRight(endIndex);
                        else
                            Value = Value.Substring(0, endIndex);
                    }   
                    else
                    {
                        break;
                    }
                }
            }
            if (FMaskBlank != ' ')
            {
                // if editor sets blank to other than space then
                // convert those blanks to spaces when saving
                int CharCount = Value?.Length ?? 0;
                for (int I_ = 1, I__ = CharCount; I_ <= I__; I_++)
                {
                    I = I_;
                    if (Value[I - 1] == FMaskBlank)
                    {
                        Elrevia.Delphi.Units.System.SetStringChar(ref Value, I - 1, ' ');
                    }
                    if (I > CharCount)
                    {
                        break;
                    }
                }
            }
            return Value;
        }

        /// <summary>
        /// Looks only at the first literal after MaskOffset. It returns that literal's 1-based mask
        /// offset if its character, after international translation, equals InChar, and -1 if it
        /// differs or no literal follows. Input slots in between are skipped, so the caret can jump
        /// over unfilled slots.
        /// </summary>
        internal int FindLiteralChar(int MaskOffset, char InChar)
        {
            char MaskChar;

            int FindLiteralChar = -1;
            while (MaskOffset < (EditMask?.Length ?? 0))
            {
                MaskOffset++;
                TMaskCharType CharType = Units.MaskUtils.MaskGetCharType(EditMask, MaskOffset);
                if ((CharType == TMaskCharType.mcLiteralChar) || (CharType == TMaskCharType.mcIntlLiteralChar))
                {
                    MaskChar = EditMask[MaskOffset - 1];
                    if (CharType == TMaskCharType.mcIntlLiteralChar)
                    {
                        MaskChar = Units.MaskUtils.MaskIntlLiteralToChar(MaskChar);
                    }
                    if (MaskChar == InChar)
                    {
                        FindLiteralChar = MaskOffset;
                    }
                    break;
                }
            }
            return FindLiteralChar;
        }

        /// <summary>
        /// Raw control text, including literals and blanks.
        /// </summary>
        internal string GetEditText()
        {
            string GetEditText = base.Text;
            return GetEditText;
        }

        /// <summary>
        /// The control counts as masked whenever EditMask is not empty.
        /// </summary>
        internal bool GetMasked()
        {
            bool GetMasked = Elrevia.Delphi.Units.System.CompareStr(EditMask, ""  ) != 0;
            return GetMasked;
        }

        /// <summary>
        /// Unmasked, the plain text is returned. Masked, the value is stripped of formatting; when
        /// the mask saves literals it is formatted again with spaces in place of FMaskBlank.
        /// </summary>
        [return: TMaskedText]
        internal string GetText()
        {
            string GetText;
            if (!IsMasked)
            {
                GetText = base.Text;
            }
            else
            {
                GetText = RemoveEditFormat(EditText);
                if (FMaskSave)
                {
                    GetText = AddEditFormat(GetText, false);
                }
            }
            return GetText;
        }

        /// <summary>
        /// Reads the underlying limit; SetMaxLength is what ties it to FMaxChars while masked.
        /// </summary>
        internal int GetMaxLength()
        {
            int GetMaxLength = base.MaxLength;
            return GetMaxLength;
        }

        /// <summary>
        /// Handles one typed character on the masked path. Character 27 (Escape) restores the old
        /// text through Reset. Backspace (8) is left to DeleteKeys, which KeyDown calls, and
        /// carriage return runs ValidateEdit. Any other character is checked by InputChar at the
        /// selection start; if accepted, it replaces the one-character selection that stands for
        /// the caret. Returns whether the character was written.
        /// </summary>
        internal bool CharKeys(ref char CharCode)
        {
            int iTemp1 = default(int), iTemp2 = default(int);
            bool CharKeys = false;
            if (CharCode == 27)
            {
                Reset();
            }
            else if (EditCanModify() && !ReadOnly)
            {
                if (CharCode != 8)
                {
                    if (CharCode == '\r')
                    {
                        ValidateEdit();
                    }
                    else
                    {
                        GetSel(ref iTemp1, ref iTemp2);
                        // A selection wider than one character is a real selection. It is blanked
                        // first, as Delete would do, and the caret is placed on the first input
                        // slot at or after its start.
                        if ((iTemp2 - iTemp1) > 1)
                        {
                            DeleteKeys(46);
                            iTemp1 = GetNextEditChar(iTemp1);
                            SetCursor(iTemp1);
                        }
                        CharKeys = InputChar(ref CharCode, iTemp1);
                        if (CharKeys)
                        {
                            string POSTempString = Elrevia.Delphi.Units.System.__n52585a4b315c98648166f32b(CharCode);
                            // Message 194 is EM_REPLACESEL, which overwrites the one-character
                            // caret selection with the character instead of inserting it.
                            Units.Messages.SendTextMessage(Handle, 194, IntPtr.Zero, POSTempString);
                            GetSel(ref iTemp1, ref iTemp2);
                            // GetSel now reports the position after the written character.
                            // CursorInc with no extra step moves from there to the next input
                            // slot, or stays if none is left.
                            CursorInc(iTemp1, 0);
                        }
                    }
                }
            }
            return CharKeys;
        }

        /// <summary>
        /// Writes the raw text only when it differs, then reasserts the one-character caret
        /// selection.
        /// </summary>
        internal void SetEditText([System.Runtime.InteropServices.In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(GetEditText(), Value) != 0)
            {
                SetTextBuf(Value);
                CheckCursor();
            }
        }

        /// <summary>
        /// With a mask, Value is ignored and the limit is forced to FMaxChars, the length of the
        /// formatted text.
        /// </summary>
        internal void SetMaxLength(int Value)
        {
            if (!IsMasked)
            {
                base.MaxLength = Value;
            }
            else
            {
                base.MaxLength = FMaxChars;
            }
        }

        /// <summary>
        /// Accepts a value in the form GetText produces. With literal saving it already carries
        /// literals and goes to PadInputLiterals with FMaskBlank; otherwise AddEditFormat inserts
        /// the literals. An exception is raised only at design time outside loading while
        /// msDBSetText is clear and Validate fails. In every other case the formatted text is
        /// assigned.
        /// </summary>
        internal void SetText([System.Runtime.InteropServices.In] [TMaskedText] string Value)
        {
            string TempValue;
            int pos = default(int);
            if (!IsMasked)
            {
                base.Text = Value;
            }
            else
            {
                TempValue = Value;
                if (FMaskSave)
                {
                    TempValue = Units.MaskUtils.PadInputLiterals(EditMask, TempValue, FMaskBlank);
                }
                else
                {
                    TempValue = AddEditFormat(TempValue, true);
                }
                if (((FMaskState & TMaskedState.msDBSetText) == 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && !Validate(TempValue, ref pos))
                {
                    throw EDBEditError.CreateRes(EDBEditError.aah.bhc, Elrevia.Delphi.Units.System.LoadResString(typeof(Units.Consts), "Elrevia.Vcl.Consts:SMaskErr"));
                }
                else
                {
                    EditText = TempValue;
                }
            }
        }

        /// <summary>
        /// Handles Delete and Backspace without changing the text length: selected input slots are
        /// blanked and the blanked span is written back over the selection, so literals stay put.
        /// For Backspace with only the caret selected, the caret first steps back to the previous
        /// input slot. If it cannot move, nothing is deleted.
        /// </summary>
        internal void DeleteKeys(ushort CharCode)
        {
            int iTemp1 = default(int), iTemp2 = default(int), iTemp3;
            if (!ReadOnly)
            {
                GetSel(ref iTemp1, ref iTemp2);
                if ((iTemp2 - iTemp1) <= 1 && CharCode == 8)
                {
                    iTemp3 = iTemp1;
                    CursorDec(iTemp1);
                    GetSel(ref iTemp1, ref iTemp2);
                    if (iTemp1 == iTemp3)
                    {
                        return;
                    }
                }
                if ((iTemp2 - iTemp1) >= 1)
                {
                    string TempStr = EditText;
                    DeleteSelection(ref TempStr, iTemp1, iTemp2 - iTemp1);
                    // Takes exactly the edited span, so replacing the selection with it keeps the
                    // length. Example: selection 0..3 of "12-34" yields "__-", and the text reads
                    // "__-34".
                    TempStr = Elrevia.Delphi.Units.System.Copy(TempStr, iTemp1 + 1, iTemp2 - iTemp1);
                    Units.Messages.SendTextMessage(Handle, 194, IntPtr.Zero, TempStr);
                    // After a multi-character deletion the caret goes to the first input slot at
                    // or after the start. After a single one it goes back onto the character just
                    // blanked, since the replacement left the caret after it.
                    if (iTemp2 - iTemp1 != 1)
                    {
                        iTemp1 = GetNextEditChar(iTemp1);
                        SetCursor(iTemp1);
                    }
                    else
                    {
                        GetSel(ref iTemp1, ref iTemp2);
                        SetCursor(iTemp1 - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Code 36 (Home) moves to the start and any other code here to FMaxChars, with FCaretPos
        /// recording the new active end. With Shift, the selection is extended from its anchor. If
        /// the caret was not at the selection start and more than one character is selected, the
        /// far end is first cut back to one past the start, so the start character stays selected;
        /// End mirrors this at the other side.
        /// </summary>
        internal void HomeEndKeys(ushort CharCode, TShiftState Shift)
        {
            int iTemp1 = default(int), iTemp2 = default(int);
            GetSel(ref iTemp1, ref iTemp2);
            if (CharCode == 36)
            {
                if ((Shift & TShiftState.ssShift) != 0)
                {
                    if ((iTemp1 != FCaretPos) && (iTemp2 != iTemp1 + 1))
                    {
                        iTemp2 = iTemp1 + 1;
                    }
                    SetSel(0, iTemp2);
                    CheckCursor();
                }
                else
                {
                    SetCursor(0);
                }
                FCaretPos = 0;
            }
            else
            {
                if ((Shift & TShiftState.ssShift) != 0)
                {
                    if ((iTemp2 != FCaretPos) && (iTemp2 != iTemp1 + 1))
                    {
                        iTemp1 = iTemp2 - 1;
                    }
                    SetSel(iTemp1, FMaxChars);
                    CheckCursor();
                }
                else
                {
                    SetCursor(FMaxChars);
                }
                FCaretPos = FMaxChars;
            }
        }

        /// <summary>
        /// Moves Incr characters on and then over any literals. If the position reached is still a
        /// literal, which can only happen once the scan stopped at FMaxChars, the caret stays at
        /// CursorPos.
        /// </summary>
        internal void CursorInc(int CursorPos, int Incr)
        {
            int TempPos =  CursorPos + Incr;
            TempPos = GetNextEditChar(TempPos);
            if (Units.MaskUtils.IsLiteralChar(EditMask, TempPos))
            {
                TempPos = CursorPos;
            }
            SetCursor(TempPos);
        }

        /// <summary>
        /// Steps one back and then back over literals; GetPriorEditChar handles running off the
        /// front.
        /// </summary>
        internal void CursorDec(int CursorPos)
        {
            int TempPos = CursorPos;
            TempPos--;
            TempPos = GetPriorEditChar(TempPos);
            SetCursor(TempPos);
        }

        /// <summary>
        /// Adjusts caret state for the left (37) and right (39) arrow keys before KeyDown decides
        /// whether the control's own handling also runs; Ctrl combinations are left to the control.
        /// With Shift, FCaretPos is moved and clamped to 0..FMaxChars while the control extends the
        /// selection. Without Shift, a real selection collapses to a caret at its active end, left
        /// moves to the previous input slot, an empty selection becomes a one-character caret
        /// again, and right moves to the next slot.
        /// </summary>
        internal void ArrowKeys(ushort CharCode, TShiftState Shift)
        {
            int iTemp1 = default(int), iTemp2 = default(int);
            if ((Shift & TShiftState.ssCtrl) == 0)
            {
                GetSel(ref iTemp1, ref iTemp2);
                if ((Shift & TShiftState.ssShift) != 0)
                {
                    if (CharCode == 39)
                    {
                        FCaretPos++;
                        if (iTemp2 == iTemp1 + 1)
                        {
                            SetSel(iTemp1, iTemp2);
                            FCaretPos++;
                        }
                        if (FCaretPos > FMaxChars)
                        {
                            FCaretPos = FMaxChars;
                        }
                    }
                    else
                    {
                        FCaretPos--;
                        if (iTemp2 == iTemp1 + 2 && FCaretPos > iTemp1)
                        {
                            SetSel(iTemp1 + 1, iTemp1 + 1);
                            FCaretPos--;
                        }
                        if (FCaretPos < 0)
                        {
                            FCaretPos = 0;
                        }
                    }
                }
                else if ((iTemp2 - iTemp1) > 1)
                {
                    // When the active end is the selection's end, the caret goes onto the last
                    // selected character, one before FCaretPos.
                    if (iTemp2 == FCaretPos)
                    {
                        FCaretPos--;
                    }
                    SetCursor(FCaretPos);
                }
                else if (CharCode == 37)
                {
                    CursorDec(iTemp1);
                }
                else if (iTemp2 == iTemp1)
                {
                    SetCursor(iTemp1);
                }
                else
                {
                    CursorInc(iTemp1, 1);
                }
            }
            return;
        }
        /// <summary>
        /// Remembers where the left button went down so the button-up handler can tell the drag
        /// direction.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(513)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
        {
            base.WMLButtonDown(ref Message);
            FBtnDownX = ((TWMPosition)Message).XPos;
        }
        /// <summary>
        /// After a click or drag the active end is the selection start. If a selection exists and
        /// the mouse was released to the right of where it went down, the active end is the
        /// selection end instead. CheckCursor then turns a bare caret into the one-character
        /// selection.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(514)]
		public virtual void WMLButtonUp(ref TWMMouse Message)
        {
            base.WMLButtonUp(ref Message);
            int iTemp1 = default(int), iTemp2 = default(int);
            if (IsMasked)
            {
                GetSel(ref iTemp1, ref iTemp2);
                FCaretPos = iTemp1;
                if ((iTemp1 != iTemp2) && (((TWMPosition)Message).XPos > FBtnDownX))
                {
                    FCaretPos = iTemp2;
                }
                CheckCursor();
            }
        }
        /// <summary>
        /// Focus can arrive with a bare caret, so the one-character caret selection is restored.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(7)]
		public virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            base.WMSetFocus(ref Message);
            if (IsMasked)
            {
                CheckCursor();
            }
        }
        /// <summary>
        /// With a mask, cut copies the selection and then blanks it through DeleteKeys with the
        /// Delete code, keeping literals and text length; without a mask the default handling runs.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(768)]
		public virtual void WMCut(ref TMessage Message)
        {
            if (!IsMasked)
            {
                object MessageObject = Message;
                DefaultHandler(ref MessageObject);
                Message = MessageObject as TMessage;
            }
            else
            {
                CopyToClipboard();
                DeleteKeys(46);
            }
        }
        /// <summary>
        /// On leaving the control at run time the masked text is validated and the caret fixed up
        /// before the inherited handling runs.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45083)]
		public virtual void CMExit(ref TWMNoParams Message)
        {
            if (IsMasked && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
            {
                ValidateEdit();
                CheckCursor();
            }
            base.CMExit(ref Message);
        }
        /// <summary>
        /// Each text change records FOldValue as the value Escape restores through Reset, and moves
        /// the caret off a literal if it landed on one.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45074)]
		public virtual void CMTextChanged(ref TMessage Message)
        {
            base.CMTextChanged(ref Message);
            FOldValue = EditText;
            int iTemp1 = default(int), iTemp2 = default(int);
            if (HandleAllocated())
            {
                GetSel(ref iTemp1, ref iTemp2);
                int CaretPos = GetNextEditChar(iTemp1);
                if (CaretPos != iTemp1)
                {
                    SetCursor(CaretPos);
                }
            }
        }
        /// <summary>
        /// Escape is claimed for the control by setting the result to 1, but only when masked and
        /// modified, so CharKeys receives it and can undo the edits.
        /// </summary>
        [Elrevia.Delphi.MessageMethod(45086)]
		public virtual void CMWantSpecialKey(ref TWMKey Message)
        {
            object MessageObject = Message;
            DefaultHandler(ref MessageObject);
            Message = MessageObject as TWMKey;
            if ((((int)(Message.CharCode)) == 27 && IsMasked && Modified))
            {
                ((TWMNoParams)Message).Result = (IntPtr)(byte)(1);
            }
        }
        /// <summary>
        /// Switches to NewMask while keeping the entered value. The text is stripped with the old
        /// mask and old blank before FEditMask changes, then the derived fields are recomputed and
        /// the value formatted again. Stripping after the assignment would use the wrong mask.
        /// </summary>
        protected internal void ReformatText([System.Runtime.InteropServices.In] string NewMask)
        {
            string TempText = RemoveEditFormat(EditText);
            FEditMask = NewMask;
            // EditMask already returns NewMask here; FMaxChars is the text offset that maps to the
            // mask's last offset, the whole formatted length.
            FMaxChars = Units.MaskUtils.MaskOffsetToOffset(EditMask, NewMask?.Length ?? 0);
            FMaskSave = Units.MaskUtils.MaskGetMaskSave(NewMask);
            FMaskBlank = Units.MaskUtils.MaskGetMaskBlank(NewMask);
            TempText = AddEditFormat(TempText, true);
            EditText = TempText;
        }

        protected internal void GetSel(ref int SelStart, ref int SelStop)
        {
            SendGetSel(ref SelStart, ref SelStop);
        }

        /// <summary>
        /// Message 177 is EM_SETSEL, selecting from SelStart to SelStop.
        /// </summary>
        protected internal void SetSel(int SelStart, int SelStop)
        {
            Units.Windows.SendMessage(Handle, 177, ((IntPtr)(SelStart)), (IntPtr)(SelStop));
        }

        /// <summary>
        /// With a mask the caret is a one-character selection over the character at Pos. The
        /// selection is collapsed just after that character, and a simulated Shift+arrow press
        /// under a forged keyboard state extends it over the character; the real keyboard state is
        /// restored afterwards. Pos is clamped to 0..FMaxChars, and at FMaxChars the caret stays
        /// bare. Example: FMaxChars 5, Pos 3 ends as selection 3..4, while Pos 7 ends as a bare
        /// caret at 5.
        /// </summary>
        protected internal void SetCursor(int Pos)
        {
            int TempPos, I, EditEnd;

            byte[] EditState = new byte[256];
            byte[] TempState = new byte[256];
            TempPos = Pos;
            if (IsMasked)
            {
                if (TempPos < 0)
                {
                    TempPos = 0;
                }
                EditEnd = TempPos + 1;
                if (TempPos >= FMaxChars)
                {
                    TempPos = FMaxChars;
                    EditEnd = TempPos;
                }
                SetSel(EditEnd, EditEnd);
                if (TempPos != EditEnd)
                {
                    Units.Windows.GetKeyboardState(EditState);
                    I = 0;
                    do
                    {
                        TempState[I] = 0;
                        I = I + 1;
                    }
                    while (I != 256);
                    // Shift key is down
                    TempState[16] = 129;

                    // Arrow key is down
                    TempState[(int)iu.ArrowKey[UseRightToLeftAlignment() ? 1 : 0]] = 129;

                    Units.Windows.SetKeyboardState(TempState);
                    // Messages 256 and 257 are WM_KEYDOWN and WM_KEYUP. FSettingCursor makes
                    // KeyDown and KeyUp skip their inherited handlers for these simulated keys,
                    // and finally clears it even if sending throws.
                    FSettingCursor = true;
                    try
                    {
                        Units.Windows.SendMessage(Handle, 256, ((IntPtr)(iu.ArrowKey[UseRightToLeftAlignment() ? 1 : 0])), ((IntPtr)(1)));
                        Units.Windows.SendMessage(Handle, 257, ((IntPtr)(iu.ArrowKey[UseRightToLeftAlignment() ? 1 : 0])), ((IntPtr)(1)));
                    }
                    finally
                    {
                        FSettingCursor = false;
                    }
                    Units.Windows.SetKeyboardState(EditState);
                }
                FCaretPos = TempPos;
            }
            else
            {
                // Without a mask the caret is a plain insertion point clamped to the text length.
                if (TempPos < 0)
                {
                    TempPos = 0;
                }
                if (!(TempPos < (EditText?.Length ?? 0)))
                {
                    TempPos = EditText?.Length ?? 0;
                }
                SetSel(TempPos, TempPos);
            }
            return;
        }
        /// <summary>
        /// Takes over navigation and deletion keys on the masked path, setting Key to 0 for those
        /// the control must not also process. Left and right reach the control only with Shift or
        /// Ctrl, up and down are dropped, and Home and End are handled here. Delete without Shift,
        /// or Backspace, goes to DeleteKeys when EditCanModify allows. Other keys just reassert the
        /// caret selection, and Alt combinations are not touched.
        /// </summary>
        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (!FSettingCursor)
            {
                base.KeyDown(ref Key, Shift);
            }
            if (IsMasked && Key != 0 && ((Shift & TShiftState.ssAlt) == 0))
            {
                if (Key == 37 || Key == 39)
                {
                    ArrowKeys(Key, Shift);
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
                    HomeEndKeys(Key, Shift);
                    Key = 0;
                }
                else if ((Key == 46 && ((Shift & TShiftState.ssShift) == 0) || Key == 8))
                {
                    if (EditCanModify())
                    {
                        DeleteKeys(Key);
                    }
                    Key = 0;
                }
                else
                {
                    CheckCursor();
                }
            }
            return;
        }
        /// <summary>
        /// Ctrl+left or right is left to the control, which may leave a bare caret, so the
        /// one-character selection is restored on key release.
        /// </summary>
        protected internal override void KeyUp(ref ushort Key, TShiftState Shift)
        {
            if (!FSettingCursor)
            {
                base.KeyUp(ref Key, Shift);
            }
            if (IsMasked && Key != 0)
            {
                if (Key == 37 || Key == 39)
                {
                    if ((Shift & TShiftState.ssCtrl) != 0)
                    {
                        CheckCursor();
                    }
                }
            }
        }
        /// <summary>
        /// Characters 3, 22 and 24, produced by Ctrl+C, Ctrl+V and Ctrl+X, pass through to the
        /// control. Every other character goes to CharKeys and is then cleared, so the control
        /// never inserts it itself.
        /// </summary>
        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (IsMasked && Key != 0)
            {
                if (!
                    (
                    (Key == 3) ||
                    (Key == 22) ||
                    (Key == 24)
                    ))
                {
                    CharKeys(ref Key);
                    Key = '\0' ;
                }
            }
        }
        /// <summary>
        /// Hook consulted before typing or deleting; this class allows every change.
        /// </summary>
        protected internal virtual bool EditCanModify()
        {
            bool EditCanModify = true;
            return EditCanModify;
        }
        /// <summary>
        /// Restores the text captured at the last text change, only if modified, and clears
        /// Modified.
        /// </summary>
        protected internal virtual void Reset()
        {
            if (Modified)
            {
                EditText = FOldValue;
                Modified = false;
            }
            return;
        }
        /// <summary>
        /// Offset of the first input slot, or 0 without a mask.
        /// </summary>
        protected internal int GetFirstEditChar()
        {
            int GetFirstEditChar = 0;
            if (IsMasked)
            {
                GetFirstEditChar = GetNextEditChar(0);
            }
            return GetFirstEditChar;
        }
        /// <summary>
        /// Offset of the last input slot, found by scanning back from the last character; without a
        /// mask it is the text length.
        /// </summary>
        protected internal int GetLastEditChar()
        {
            int GetLastEditChar = GetMaxChars();
            if (IsMasked)
            {
                GetLastEditChar = GetPriorEditChar(GetLastEditChar - 1);
            }
            return GetLastEditChar;
        }
        /// <summary>
        /// Skips forward over literals, stopping at FMaxChars at the latest. Example: mask "00-00"
        /// from offset 2 returns 3.
        /// </summary>
        protected internal int GetNextEditChar(int Offset)
        {
            int GetNextEditChar = Offset;
            while (
                (GetNextEditChar < FMaxChars) &&
                (Units.MaskUtils.IsLiteralChar(EditMask, GetNextEditChar))
                )
            {
                GetNextEditChar++;
            }
            return GetNextEditChar;
        }

        /// <summary>
        /// Skips backwards over literals. If it runs past the front, the negative offset is handed
        /// to GetNextEditChar to search forwards.
        /// </summary>
        protected internal int GetPriorEditChar(int Offset)
        {
            int GetPriorEditChar = Offset;
            while (
                (GetPriorEditChar >= 0) &&
                (Units.MaskUtils.IsLiteralChar(EditMask, GetPriorEditChar))
                )
            {
                GetPriorEditChar--;
            }
            if (GetPriorEditChar < 0)
            {
                GetPriorEditChar = GetNextEditChar(GetPriorEditChar);
            }
            return GetPriorEditChar;
        }

        /// <summary>
        /// Masked, the formatted length FMaxChars; otherwise the current text length.
        /// </summary>
        protected internal int GetMaxChars()
        {
            int GetMaxChars;
            if (IsMasked)
            {
                GetMaxChars = FMaxChars;
            }
            else
            {
                GetMaxChars = base.GetTextLen();
            }
            return GetMaxChars;
        }

        protected internal virtual bool Validate([System.Runtime.InteropServices.In] string Value, ref int Pos)
        {
            TMaskCharType CharType;
            int I, CurPos;

            I = 1;
            bool Validate = true;
            for (int I_ = 1, I__ = EditMask?.Length ?? 0; I_ <= I__; I_++)
            {
                CurPos = I_;
                CharType = Units.MaskUtils.MaskGetCharType(EditMask, CurPos);
                if ((CharType == TMaskCharType.mcLiteralChar) || (CharType == TMaskCharType.mcIntlLiteralChar) || (CharType == TMaskCharType.mcIntlMaskChar))
                {
                    I++;
                    continue;
                }
                if (CharType == TMaskCharType.mcMaskChar && Elrevia.Delphi.Units.System.CompareStr(Value, ""  ) != 0)
                {
                    if ((Value[I - 1] == FMaskBlank) || (Value[I - 1] == ' ' && EditMask[CurPos - 1] != 'C'))
                    {
                        Validate = false;
                        Pos = I - 1;
                        break;
                    }
                    I++;
                }
            }
            return Validate;
        }

        /// <summary>
        /// Beeps and then throws with the mask formatted into the error text; it does not return
        /// normally.
        /// </summary>
        protected internal virtual void ValidateError()
        {
            Units.Windows.MessageBeep(0);
            EDBEditError.aah ErrorCode = EDBEditError.aah.bhc;
            string ErrorFormat = Elrevia.Delphi.Units.System.LoadResString(typeof(Units.Consts), "Elrevia.Vcl.Consts:SMaskEditErr");
            object[] ErrorArgs = new object[1];
            ErrorArgs[0] = EditMask;
            throw EDBEditError.CreateResFmt(ErrorCode, ErrorFormat, ErrorArgs);
        }

        /// <summary>
        /// Only a collapsed selection is treated as a lost caret, and a real selection is left
        /// alone; a window handle must exist.
        /// </summary>
        protected internal void CheckCursor()
        {
            int iTemp1 = default(int), iTemp2 = default(int);
            if (HandleAllocated() && IsMasked)
            {
                GetSel(ref iTemp1, ref iTemp2);
                if (iTemp1 == iTemp2)
                {
                    SetCursor(iTemp1);
                }
            }
        }
        /// <summary>
        /// Setting the mask goes through SetEditMask.
        /// </summary>
        [TEditMask]
        protected internal string EditMask
        {
            [return: TEditMask]
            get
            {
                string Result = FEditMask;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            [param: TEditMask]
            set
            {
                SetEditMask(value);
            }
        }
        protected internal TMaskedState MaskState
        {
            get
            {
                TMaskedState Result = FMaskState;
                return Result;
            }
            set
            {
                FMaskState = value;
            }
        }
        protected internal int MaxLength
        {
            get
            {
                int Result = GetMaxLength();
                return Result;
            }
            set
            {
                SetMaxLength(value);
            }
        }
        /// <summary>
        /// Starts with no mask state flags and the default blank character.
        /// </summary>
        public TCustomMaskEdit(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            FMaskState = 0;
            FMaskBlank = Units.MaskUtils.DefaultBlank;
        }
        /// <summary>
        /// Goes through Text, so a masked control receives the formatted form of an empty value.
        /// </summary>
        public override void Clear()
        {
            Text = "";
        }
        /// <summary>
        /// Length of Text, which for a masked control is the unformatted value. GetMaxChars instead
        /// measures the control's text with base.GetTextLen.
        /// </summary>
        public int GetTextLen()
        {
            int Result;
            string POSTempString = Text;
            Result = POSTempString?.Length ?? 0;
            return Result;
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsMasked
        {
            get
            {
                bool Result = GetMasked();
                return Result;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string EditText
        {
            get
            {
                string Result = GetEditText();
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                string ValueLocal = value;
                SetEditText( ValueLocal);
                value = ValueLocal;
            }
        }
        
        /// <summary>
        /// Unformatted value: reads strip the mask formatting and writes apply it, through GetText
        /// and SetText.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [TMaskedText]
        public string Text
        {
            [return: TMaskedText]
            get
            {
                string Result = GetText();
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            [param: TMaskedText]
            set
            {
                string ValueLocal = value;
                SetText( ValueLocal);
                value = ValueLocal;
            }
        }
    }
}
