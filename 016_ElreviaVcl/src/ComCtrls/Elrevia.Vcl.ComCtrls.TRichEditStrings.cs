/*
 * Presents the lines of a rich edit reached through bob as a TStrings list. Reads, replacements,
 * deletions and insertions each pass bob.Handle and a numbered code to Unit.a or the Messages
 * helpers, working on the character offsets that come back. Loading and saving go through the
 * stream methods, which bundle the stream, a TConversion, the PlainText flag and an Encoding into
 * a TRichEditStreamInfo pinned by a GCHandle for one message. The file methods first pick a
 * converter from the file extension and keep it in FConverter, which the stream methods then
 * reuse, and Dispose frees it.
 */
using Elrevia.Vcl.RichEdit;
using Elrevia.Vcl.Messages;
using System;
using Elrevia.Vcl.Windows;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;
using System.Text;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Consts;

namespace Elrevia.Vcl.ComCtrls {
    internal partial class TRichEditStrings : TStrings, IDisposable {
        /// <summary>
        /// Backing field of PlainText. It is read at the start of each stream load or save to
        /// choose between codes 17 and 2.
        /// </summary>
        internal bool FPlainText;
        /// <summary>
        /// Converter kept across calls once a file load or save creates it. When it is null, the
        /// stream methods make a temporary one and free it themselves.
        /// </summary>
        internal TConversion FConverter;
        /// <summary>
        /// Set by Dispose so that FConverter is freed only once.
        /// </summary>
        protected internal bool Disposed_;
        /// <summary>
        /// Reads a value with code 1083, sets its lowest bit when Value is true or clears it when
        /// false, and writes it back with code 1093. The other bits are kept, so 6 becomes 7 or
        /// stays 6.
        /// </summary>
        internal void EnableChange([In] bool Value) {
            TCustomRichEdit LMask;
            int LOptions;
            LMask = bob;
            if (Value) LOptions = Unit.a(LMask.Handle, 1083, 0, 0) | 1; else LOptions = Unit.a(LMask.Handle, 1083, 0, 0) & -2;
            Unit.a(LMask.Handle, 1093, 0, LOptions);
        }
        public override String Get(int Index) {
            int   LLen;
            String Result = null;
            // Line Index is fetched into Result with a buffer size of 8192, and LLen is the count
            // of characters returned.
            LLen = Elrevia.Vcl.Messages.Unit.SendGetTextMessage(bob.Handle, 196, Index, ref Result, 8192, true);
            // A final character with code 13 is dropped, so with LLen 4 only the first 3
            // characters are kept.
            if (LLen >= 1 && Result[LLen - 1] == 13) {
                int StrLeng = LLen - 1;
                if (Result == null) Result = string.Empty;
                if (StrLeng > Result.Length) Result = Result.PadRight(StrLeng); else Result = Result.Substring(0, StrLeng);
            }
            return Result;
        }
        protected internal int GetCount() {
            // Starts from the value returned for code 186 and subtracts one when code 193, given
            // the offset code 187 returns for index Result - 1, yields zero. In that case 5
            // becomes 4.
            int Result = Unit.a(bob.Handle, 186, 0, 0);
            if (Unit.a(bob.Handle, 193, Unit.a(bob.Handle, 187, Result - 1, 0), 0) == 0) Result--;
            return Result;
        }
        public override void Put(int Index, String S) {
            int         LStart;
            _charrange  LRange = new _charrange();
            // Negative indexes are ignored, and so is an index for which code 187 returns -1.
            if (Index >= 0) {
                LStart = Unit.a(bob.Handle, 187, Index, 0);
                if (LStart != -1) {
                    LRange.cpMin = LStart;
                    // The span runs from the offset of line Index to that offset plus the value
                    // code 193 gives. Code 1079 selects exactly that span, and code 194 then puts
                    // S in its place.
                    LRange.cpMax = LStart + Unit.a(bob.Handle, 193, LStart, 0);
                    Elrevia.Vcl.Messages.Unit.SendStructMessage(bob.Handle, 1079, 0, LRange);
                    Elrevia.Vcl.Messages.Unit.SendTextMessage(bob.Handle, 194, 0, S);
                }
            }
        }
        protected override void SetUpdateState(bool Updating) {
            // Code 11 is sent only while bob is showing: 0 when updating starts and 1 when it
            // ends.
            if (bob.Showing) Unit.a(bob.Handle, 11, Updating? 0: 1, 0);
            // When updating ends, bob is refreshed and sent 45074 whether or not it is showing.
            if (!(Updating)) {
                bob.Refresh();
                bob.Perform(45074, 0, 0);
            }
        }
        public override void SetText(String Value) {
            // The bit is cleared around base.SetText and set again in finally. It therefore ends
            // set even if SetText throws, whatever its value was before.
            EnableChange(false);
            try {
                base.SetText(Value);
            } finally {
                EnableChange(true);
            }
        }
        public virtual void Dispose() {
            if (!(Disposed_)) {
                // Only the kept converter is freed here; temporary ones are freed by the stream
                // methods.
                if (FConverter != null) FConverter.Free();
                Disposed_ = true;
            }
        }
        public override void Clear() {
            // Clears through bob rather than deleting lines one by one.
            bob.Clear();
        }
        public override void AddStrings(TStrings Strings) {
            TNotifyEvent LSelChange;
            // The OnSelectionChange handler is detached while the strings are added and put back
            // in finally, so it is restored even when adding throws.
            LSelChange = bob.get_OnSelectionChange();
            bob.set_OnSelectionChange(null);
            try {
                base.AddStrings(Strings);
            } finally {
                bob.set_OnSelectionChange(LSelChange);
            }
        }
        public override void Delete(int Index) {
            int        LStart;
            _charrange LRange = new _charrange();
            if (Index >= 0) {
                LStart = Unit.a(bob.Handle, 187, Index, 0);
                if (LStart != -1) {
                    LRange.cpMin = LStart;
                    // Ending at the next line's offset takes the line break with it. For the last
                    // line there is no next offset, so the span ends at its start plus the code
                    // 193 value instead.
                    LRange.cpMax = Unit.a(bob.Handle, 187, Index + 1, 0);
                    if (LRange.cpMax == -1) LRange.cpMax = LStart + Unit.a(bob.Handle, 193, LStart, 0);
                    Elrevia.Vcl.Messages.Unit.SendStructMessage(bob.Handle, 1079, 0, LRange);
                    // Replacing the selected span with an empty string removes it.
                    Elrevia.Vcl.Messages.Unit.SendTextMessage(bob.Handle, 194, 0, "");
                }
            }
        }
        public override void Insert(int Index, String S) {
            _charrange LRange = new _charrange();
            if (Index >= 0) {
                // If line Index exists, S is inserted at its start followed by a carriage return,
                // which pushes the old line down.
                LRange.cpMin = Unit.a(bob.Handle, 187, Index, 0);
                String Value_1;
                int Value_2;
                if (LRange.cpMin >= 0) Value_1 = "%s\r"; else {
                    // Otherwise Index is treated as one past the end, and the insertion point
                    // moves to the end of line Index - 1. Nothing happens if that line is missing
                    // or its code 193 value is zero.
                    LRange.cpMin = Unit.a(bob.Handle, 187, Index - 1, 0);
                    if (LRange.cpMin < 0) {
                        return;
                    }
                    Value_2 = Unit.a(bob.Handle, 193, LRange.cpMin, 0);
                    if (Value_2 == 0) {
                        return;
                    }
                    // For example, a previous line at offset 20 with value 5 gives insertion point
                    // 25 and the text "\r" + S.
                    LRange.cpMin += Value_2;
                    Value_1 = "\r%s";
                }
                // An empty span at cpMin makes code 194 insert without replacing anything.
                LRange.cpMax = LRange.cpMin;
                Elrevia.Vcl.Messages.Unit.SendStructMessage(bob.Handle, 1079, 0, LRange);
                String Format = Value_1;
                String S2 = Elrevia.Vcl.Units.SysUtils.Format(Format, 
                                          new object[] {S});
                Elrevia.Vcl.Messages.Unit.SendTextMessage(bob.Handle, 194, 0, S2);
                // After the insert, SelStart must equal the insertion point plus the inserted
                // length. Inserting "abc\r" at 25 must leave it at 29; otherwise EOutOfResources
                // is thrown with sRichEditInsertError.
                if (bob.SelStart != LRange.cpMax + (S2 == null? 0 : S2.Length)) throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sRichEditInsertError"));
            }
        }
        public override void LoadFromFile(String FileName, Encoding Encoding) {
            int LMax, LNext;
            // The extension is lowered and its leading dot removed, so "Doc.RTF" gives "rtf".
            String LExt = Elrevia.Vcl.Units.SysUtils.WideLowerCase(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FileName));
            Elrevia.Delphi.Units.System.Delete(ref LExt, 1, 1);
            // Unit.dbm is used unless an entry of Unit.dbn has an Extension equal to the lowered
            // extension. CompareStr is case-sensitive, and the first match wins.
            TConversionFormat LConversionFormat = Unit.dbm;
            for (LMax = Unit.dbn.Count - 1, LNext = 0; LNext <= LMax; LNext++) {
                if (Elrevia.Delphi.Units.System.CompareStr(((TConversionFormat)(object)Unit.dbn[LNext]).Extension, LExt) == 0) {
                    LConversionFormat = ((TConversionFormat)(object)Unit.dbn[LNext]);
                    break;
                }
            }
            // An existing FConverter is kept, so the format chosen above applies only when no
            // converter has been created yet.
            if (FConverter == null) FConverter = LConversionFormat.ConversionClass.__n44d8890f883820620ec58307() as TConversion;
            try {
                base.LoadFromFile(FileName, Encoding);
            } catch (Exception) {
                FConverter.Free();
                FConverter = null;
                throw;
            }
            // Runs only after a successful load.
            bob.DoSetMaxLength(2147483632);
        }
        public override void LoadFromStream(TStream Stream, Encoding Encoding) {
            // Without an explicit encoding, the Unicode, BigEndianUnicode and UTF8 preambles are
            // passed to Unit.a with the stream in that order. The first true result picks the
            // encoding, and Encoding.Default is used when none does.
            if (Encoding == null) {
                if (Unit.a(Stream, Encoding.Unicode.GetPreamble()))
                    Encoding = Encoding.Unicode;
                else if (Unit.a(Stream, Encoding.BigEndianUnicode.GetPreamble()))
                    Encoding = Encoding.BigEndianUnicode;
                else if (Unit.a(Stream, Encoding.UTF8.GetPreamble()))
                    Encoding = Encoding.UTF8;
                else {
                    Encoding = Encoding.Default;
                }
            }
            int       LWPARAM;
            TConversion LConversion;
            int       Result, LPosition;
            _editstream    LStream;
            TRichEditStreamInfo StreamInfo = new TRichEditStreamInfo();
            StreamInfo.Stream = Stream;
            // Without a kept converter, a temporary one is made from bob.DefaultConverter and
            // freed in the outer finally.
            if (FConverter != null) LConversion = FConverter; else LConversion = bob.DefaultConverter.__n44d8890f883820620ec58307() as TConversion;
            StreamInfo.Converter = LConversion;
            StreamInfo.PlainText = PlainText;
            StreamInfo.Encoding  = Encoding;
            try {
                // The handle's value travels in dwCookie so the stream info can be reached during
                // the message. The handle is freed in the inner finally on every path.
                GCHandle StreamHandle = GCHandle.Alloc(StreamInfo);
                try {
                    LStream.dwCookie = (int)(IntPtr)StreamHandle;
                    LStream.pfnCallback = new TEditStreamCallBack(Unit.b);
                    LStream.dwError = 0;
                    // The start position is saved so that a failed first attempt can rewind the
                    // stream and read the same bytes again.
                    LPosition = (int)Stream.Position;
                    if (PlainText) {
                        LWPARAM = 17;
                    } else {
                        LWPARAM = 2;
                    }
                    uint TempArg0 = bob.Handle;
                    int TempArg1 = 1097;
                    int TempArg2 = LWPARAM;
                    object TempArg3 = LStream;
                    // LStream is boxed so SendGetStructMessage can hand back the updated struct,
                    // which is then unboxed to read dwError.
                    Result = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(TempArg0, (uint)TempArg1, TempArg2, ref TempArg3, true);
                    LStream = (_editstream)TempArg3;
                    // Only a failed first attempt with code 2 (PlainText false) is retried, and
                    // the retry uses 17. A first attempt with 17 is never retried.
                    if (LWPARAM == 2 && LStream.dwError != 0) {
                        Stream.Position = LPosition;
                        if (PlainText) LWPARAM = 2; else LWPARAM = 17;
                        StreamInfo.PlainText = !(PlainText);
                        uint TempArg0_0 = bob.Handle;
                        int TempArg1_0 = 1097;
                        int TempArg2_0 = LWPARAM;
                        object TempArg3_0 = LStream;
                        int TempArg4 = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(TempArg0_0, (uint)TempArg1_0, TempArg2_0, ref TempArg3_0, true);
                        LStream = (_editstream)TempArg3_0;
                        // A second failure raises EOutOfResources with sRichEditLoadFail.
                        if (LStream.dwError != 0) throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sRichEditLoadFail"));
                    }
                } finally {
                    StreamHandle.Free();
                }
            } finally {
                // Frees only the temporary converter; a kept FConverter outlives the call.
                if (FConverter == null) LConversion.Free();
            }
        }
        public override void SaveToFile(String FileName, Encoding Encoding) {
            int LMax, LNext;
            String LExt = Elrevia.Vcl.Units.SysUtils.WideLowerCase(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FileName));
            Elrevia.Delphi.Units.System.Delete(ref LExt, 1, 1);
            TConversionFormat LConversionFormat = Unit.dbm;
            for (LMax = Unit.dbn.Count - 1, LNext = 0; LNext <= LMax; LNext++) {
                if (Elrevia.Delphi.Units.System.CompareStr(((TConversionFormat)(object)Unit.dbn[LNext]).Extension, LExt) == 0) {
                    LConversionFormat = ((TConversionFormat)(object)Unit.dbn[LNext]);
                    break;
                }
            }
            // As in LoadFromFile, the extension picks a converter only when FConverter is still
            // null.
            if (FConverter == null) FConverter = LConversionFormat.ConversionClass.__n44d8890f883820620ec58307() as TConversion;
            try {
                base.SaveToFile(FileName, Encoding);
            } catch (Exception) {
                FConverter.Free();
                FConverter = null;
                throw;
            }
        }
        public override void SaveToStream(TStream Stream, Encoding Encoding) {
            TConversion LConversion;
            // Converter ownership works as in LoadFromStream: a temporary one from
            // DefaultConverter is freed in the outer finally.
            if (FConverter != null) LConversion = FConverter; else LConversion = bob.DefaultConverter.__n44d8890f883820620ec58307() as TConversion;
            int       LWPARAM;
            int       Result;
            _editstream    LStream;
            TRichEditStreamInfo StreamInfo = new TRichEditStreamInfo();
            StreamInfo.Stream = Stream;
            StreamInfo.Converter = LConversion;
            StreamInfo.PlainText = PlainText;
            StreamInfo.Encoding  = Encoding;
            try {
                GCHandle StreamHandle = GCHandle.Alloc(StreamInfo);
                try {
                    LStream.dwCookie = (int)(IntPtr)StreamHandle;
                    LStream.pfnCallback = new TEditStreamCallBack(Unit.a);
                    LStream.dwError = 0;
                    if (PlainText) {
                        LWPARAM = 17;
                        // For plain text, the encoding's preamble is written to the stream before
                        // the content if it has any bytes. The code 2 path writes none.
                        if (Encoding != null) {
                            byte[] LData = Encoding.GetPreamble();
                            if ((LData == null? 0: LData.Length) > 0) Stream.WriteBuffer(LData, LData == null? 0 : LData.Length);
                        }
                    } else {
                        LWPARAM = 2;
                    }
                    uint TempArg0 = bob.Handle;
                    int TempArg1 = 1098;
                    int TempArg2 = LWPARAM;
                    object TempArg3 = LStream;
                    Result = Elrevia.Vcl.Messages.Unit.SendGetStructMessage(TempArg0, (uint)TempArg1, TempArg2, ref TempArg3, true);
                    LStream = (_editstream)TempArg3;
                    // Any error returned in dwError raises EOutOfResources with sRichEditSaveFail.
                    // Saving has no retry.
                    if (LStream.dwError != 0) throw new EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.ComStrs.Unit), "Elrevia.Vcl.ComStrs:sRichEditSaveFail"));
                } finally {
                    StreamHandle.Free();
                }
            } finally {
                if (FConverter == null) LConversion.Free();
            }
        }
        /// <summary>
        /// Plain storage for FPlainText. Changing it affects only later loads and saves.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool PlainText {
            get {
                return FPlainText;
            }
            set {
                FPlainText = value;
            }
        }
        static TRichEditStrings() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
