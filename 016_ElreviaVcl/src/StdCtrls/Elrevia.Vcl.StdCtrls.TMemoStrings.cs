/*
 * Exposes text as a TStrings list by passing a.Handle with numbered codes to Unit.a and the
 * Messages helpers, working on the character offsets they return. Whole-text reads and writes go
 * through a.Text and code 12 instead of line by line.
 */
using System;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi;
using Elrevia.Vcl.Consts;

namespace Elrevia.Vcl.StdCtrls {
    internal partial class TMemoStrings : TStrings {
        public override String Get(int Index) {
            String Result = null;
            // Unlike the rich edit list, the line is returned as fetched, with no final character
            // removed.
            Elrevia.Vcl.Messages.Unit.SendGetTextMessage(a.Handle, 196, Index, ref Result, 8192, true);
            return Result;
        }
        public override int Count { get { return GetCount(); } }
        protected internal int GetCount() {
            int LBuffer;
            int Result = 0;
            // a.Handle is used only when the handle is already allocated or a.WindowText is
            // non-empty. Otherwise the count is 0.
            if (a.HandleAllocated() || Elrevia.Delphi.Units.System.CompareStr(a.WindowText, "") != 0) {
                LBuffer = Unit.a(a.Handle, 186, 0, 0);
                // As in the rich edit list, one is subtracted when code 193 gives zero for the
                // offset of the last index, so 3 becomes 2.
                if (Unit.a(a.Handle, 193, Unit.a(a.Handle, 187, LBuffer - 1, 0), 0) == 0) Result = LBuffer - 1; else Result = LBuffer;
                return Result;
            }
            Result = 0;
            return Result;
        }
        public override String GetText() { return GetTextStr(); }
        protected internal String GetTextStr() {
            return a.Text;
        }
        public override void Put(int Index, String S) {
            int LStart;
            LStart = Unit.a(a.Handle, 187, Index, 0);
            if (LStart >= 0) {
                // Code 177 is given the line's start and the start plus its code 193 value, and
                // code 194 then puts S there.
                Unit.a(a.Handle, 177, LStart, LStart + Unit.a(a.Handle, 193, LStart, 0));        
                Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 194, 0, S);
            }
        }
        public override void SetText(String Value) { SetTextStr(Value); }
        protected internal void SetTextStr(String Value) {
            // Line breaks are turned into CR LF first. Nothing is sent when the result already
            // matches a.Text in both length and content.
            string Value_0 = Elrevia.Vcl.Units.SysUtils.AdjustLineBreaks(Value, TTextLineBreakStyle.tlbsCRLF);
            if ((Value_0 == null? 0: Value_0.Length) != a.GetTextLen() || Elrevia.Delphi.Units.System.CompareStr(Value_0, a.Text) != 0) {
                // A zero result from code 12 raises EInvalidOperation with SInvalidMemoSize. 45074
                // is performed only after a change is made.
                if (Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 12, 0, Value_0) == 0) throw new EInvalidOperation(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInvalidMemoSize"));
                a.Perform(45074, 0, 0);
            }
        }
        protected override void SetUpdateState(bool Updating) {
            // Without an allocated handle, changes to the update state do nothing.
            if (a.HandleAllocated()) {
                Unit.a(a.Handle, 11, Updating? 0: 1, 0);
                if (!(Updating)) {
                    a.Perform(45081, 0, 0);
                    a.Refresh();
                }
            }
        }
        public override void Clear() {
            a.Clear();
        }
        public override void Delete(int Index) {
            int LStart;
            int LNext;
            LStart = Unit.a(a.Handle, 187, Index, 0);
            if (LStart >= 0) {
                LNext = Unit.a(a.Handle, 187, Index + 1, 0);
                // For the last line there is no next offset, so the span ends at its start plus
                // the code 193 value.
                if (LNext < 0) LNext = LStart + Unit.a(a.Handle, 193, LStart, 0);             
                Unit.a(a.Handle, 177, LStart, LNext);             
                Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 194, 0, "");
            }
        }
        public override void Insert(int Index, String S) {
            int LStart;
            String LS;
            if (Index >= 0) {
                // An existing line gets S plus CR LF inserted at its start. Past the end, the text
                // goes after line Index - 1 as CR LF plus S, and nothing happens if that line is
                // missing or its code 193 value is zero.
                LStart = Unit.a(a.Handle, 187, Index, 0);
                if (LStart >= 0) {
                    LS = S + "\r\n";
                } else {
                    LStart = Unit.a(a.Handle, 187, Index - 1, 0);
                    if (LStart < 0) {
                        return;
                    }
                    int LLength = Unit.a(a.Handle, 193, LStart, 0);
                    if (LLength == 0) {
                        return;
                    }
                    LStart += LLength;
                    LS = "\r\n" + S;
                }
                // Equal start and end give an empty span, so code 194 inserts without replacing
                // anything.
                Unit.a(a.Handle, 177, LStart, LStart);
                Elrevia.Vcl.Messages.Unit.SendTextMessage(a.Handle, 194, 0, LS);
            }
        }
        static TMemoStrings() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
