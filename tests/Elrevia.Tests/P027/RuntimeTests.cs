/*
 * Tests the runtime that translated Pascal code runs on. TObjectHelper handles class references
 * and message dispatch. Text-file I/O holds its errors until SystemUnit.IOCheck raises them.
 * Routines cover number parsing, one-based strings, byte sets, assertions and resource strings.
 * The file tests follow one pattern: Assign, then Rewrite, Append or a factory Open, then reads or
 * writes, then Close and IOCheck.
 */
using System;
using System.IO;
using Elrevia.Delphi;
using Xunit;
using SystemUnit = Elrevia.Delphi.Units.System;

namespace Elrevia.Tests.P027
{
    public class ClassTests
    {
        /// <summary>
        /// Dispatch matches Msg against the MessageMethod attributes; Reply lets a handler send
        /// back an answer through the same object.
        /// </summary>
        public class TMsg { public int Msg; public string Reply; }

        public class TReceiver
        {
            public string Handled;

            /// <summary>
            /// The handler is protected and declared on the base class, so Dispatch on a
            /// TSubReceiver must search up the class chain and reach non-public methods.
            /// </summary>
            [MessageMethod(7)]
            protected void WMSeven(TMsg Message) { Handled = "seven"; Message.Reply = "done"; }

            /// <summary>
            /// Dispatch falls back to this when no message method matches, as happens with message
            /// number 8.
            /// </summary>
            public void DefaultHandler(object Message) { Handled = "default"; }
        }

        public class TSubReceiver : TReceiver { }

        [Fact]
        public void ClassNameAndInheritanceFollowTheClassReference()
        {
            ClassReference LText = TObjectHelper.ClassType(new Text());
            // The class's own nested class reference stands for it, so its Create overloads are reached.
            Assert.IsType<Text.MetaText>(LText);
            Assert.Equal("Text", TObjectHelper.ClassName(LText));
            // ClassNameIs ignores case, so TEXT matches Text.
            Assert.True(TObjectHelper.ClassNameIs(LText, "TEXT"));
            ClassReference LObject = TObjectHelper.ClassParent(LText);
            Assert.Equal("TObject", TObjectHelper.ClassName(LObject));
            // A plain object's class reference is the same TObject instance reached as Text's
            // parent, so one reference is shared rather than a new one made per call.
            Assert.Same(LObject, TObjectHelper.ClassType(new object()));
            // TObject is the root: its parent is null, and InheritsFrom holds only from the
            // descendant toward the ancestor.
            Assert.Null(TObjectHelper.ClassParent(LObject));
            Assert.True(TObjectHelper.InheritsFrom(LText, LObject));
            Assert.False(TObjectHelper.InheritsFrom(LObject, LText));
            // A runtime error's class parent is the one its class reference names.
            Assert.Same(ERuntimeError.MetaERuntimeError.Instance, TObjectHelper.ClassParent(TObjectHelper.ClassType(new EFileNotFound())));
        }

        [Fact]
        public void DispatchFindsTheMessageMethodUpTheClassesElseTheDefaultHandler()
        {
            TSubReceiver LReceiver = new TSubReceiver();
            object LMessage = new TMsg { Msg = 7 };
            // The message is passed by ref as an object, and the handler's change to Reply is
            // visible through the same TMsg.
            TObjectHelper.Dispatch(LReceiver, ref LMessage);
            Assert.Equal("seven", LReceiver.Handled);
            Assert.Equal("done", ((TMsg)LMessage).Reply);
            object LOther = new TMsg { Msg = 8 };
            TObjectHelper.Dispatch(LReceiver, ref LOther);
            Assert.Equal("default", LReceiver.Handled);
        }

        [Fact]
        public void ClassHelperIsKeptPerInstance()
        {
            object LInstance = new object();
            // GetClassHelper binds a helper to the instance, returns the same helper on later
            // calls for that instance, and returns a different helper for a different instance.
            TObjectHelper LHelper = (TObjectHelper)SystemUnit.GetClassHelper(LInstance, typeof(TObjectHelper));
            Assert.Same(LInstance, LHelper.FInstance);
            Assert.Same(LHelper, SystemUnit.GetClassHelper(LInstance, typeof(TObjectHelper)));
            Assert.NotSame(LHelper, SystemUnit.GetClassHelper(new object(), typeof(TObjectHelper)));
        }
    }

    public class TextFileTests : IDisposable
    {
        // The device's input mode (Text.fmInput); no caller opens a text file for reading by name.
        const ushort fmInput = 0xD7B1;
        /// <summary>
        /// Each test gets a unique file name, and Dispose deletes the file after the test, since
        /// xUnit creates a new instance of this class for every test.
        /// </summary>
        readonly string FFileName = Path.Combine(Path.GetTempPath(), "p027-" + Guid.NewGuid().ToString("N") + ".txt");

        public void Dispose() { File.Delete(FFileName); }

        /// <summary>
        /// Assign fills the null reference through ref with a Text bound to the file name; the file
        /// is not opened yet.
        /// </summary>
        Text Assigned()
        {
            Text LFile = null;
            SystemUnit.Assign(ref LFile, FFileName);
            return LFile;
        }

        [Fact]
        public void WritesThenAppendsThenReadsLinesAndValues()
        {
            Text LFile = Assigned();
            SystemUnit.Rewrite(LFile);
            // The write calls return the file, so they chain. Width 5 pads 42 to three spaces plus
            // 42, and width 0 writes the string as it is, giving "   42 -7".
            LFile.WriteInteger(42, 5).WriteWideString(" -7", 0).WriteLn();
            // 3.14159 with width 6 and two decimals becomes "  3.14".
            LFile.WriteFloat(3.14159, 6, 2).WriteLn();
            SystemUnit.Close(LFile);
            // IOCheck after each Close raises any held error, so a failure shows up at the step
            // that caused it.
            SystemUnit.IOCheck();
            // Append reopens the same Text at its end, so the two earlier lines stay.
            SystemUnit.Append(LFile);
            LFile.WriteWideString("last line", 0).WriteLn();
            SystemUnit.Close(LFile);
            Assert.Equal(new[] { "   42 -7", "  3.14", "last line" }, File.ReadAllLines(FFileName));

            LFile.Factory.Open(LFile, fmInput);
            // ReadInteger stops at the space before -7, ReadInt64 then reads -7, and the position
            // is left at the line end, which Eoln reports.
            Assert.Equal(42, LFile.ReadInteger());
            Assert.Equal(-7L, LFile.ReadInt64());
            Assert.True(LFile.Eoln());
            LFile.ReadLn();
            Assert.Equal(3.14, LFile.ReadFloat());
            LFile.ReadLn();
            Assert.Equal("last line", LFile.ReadWideString());
            LFile.ReadLn();
            Assert.True(LFile.Eof());
            SystemUnit.Close(LFile);
            SystemUnit.IOCheck();
        }

        [Fact]
        public void IOErrorsAreRaisedByTheIOCheck()
        {
            Text LFile = Assigned();
            // Writing to a file that is not open for output sets the result; the check raises it once.
            LFile.WriteWideString("x", 0);
            Assert.Throws<EFileNotOpenForOutput>(() => SystemUnit.IOCheck());
            // The second IOCheck does not throw, which shows that the first call cleared the held
            // result.
            SystemUnit.IOCheck();

            SystemUnit.Rewrite(LFile);
            LFile.WriteWideString("12x", 0).WriteLn();
            SystemUnit.Close(LFile);
            LFile.Factory.Open(LFile, fmInput);
            // Reading "12x" as an integer meets x, which leaves EInvalidInput for IOCheck to
            // raise.
            LFile.ReadInteger();
            Assert.Throws<EInvalidInput>(() => SystemUnit.IOCheck());
            SystemUnit.Close(LFile);

            Text LMissing = null;
            SystemUnit.Assign(ref LMissing, Path.Combine(FFileName + ".dir", "none.txt"));
            // Appending to a path under a folder that does not exist records EInvalidFilename
            // instead of throwing at once.
            SystemUnit.Append(LMissing);
            Assert.Throws<EInvalidFilename>(() => SystemUnit.IOCheck());
        }

        [Fact]
        public void ReadingAFileOpenForOutputOrWritingOneOpenForInputSetsTheResult()
        {
            Text LFile = Assigned();
            SystemUnit.Rewrite(LFile);
            // Rewrite opens the file for output only, so a read sets EFileNotOpenForInput; the
            // reverse case follows with fmInput.
            LFile.ReadInteger();
            Assert.Throws<EFileNotOpenForInput>(() => SystemUnit.IOCheck());
            SystemUnit.Close(LFile);

            LFile.Factory.Open(LFile, fmInput);
            LFile.WriteWideString("x", 0).WriteLn();
            Assert.Throws<EFileNotOpenForOutput>(() => SystemUnit.IOCheck());
            SystemUnit.Close(LFile);
        }
    }

    public class RuntimeRoutineTests
    {
        [Fact]
        public void ValReportsThePositionOfTheFirstBadCharacter()
        {
            int LCode = -1;
            // The leading blank is skipped and $ marks hexadecimal, so " $FF" gives 255 with code
            // 0.
            Assert.Equal(255, SystemUnit.StrToInt(" $FF", ref LCode));
            Assert.Equal(0, LCode);
            // On failure the value parsed so far is returned, and the code is the one-based
            // position of the bad character: x is the third character of "12x".
            Assert.Equal(12, SystemUnit.StrToInt("12x", ref LCode));
            Assert.Equal(3, LCode);
            // Eleven nines are beyond the int range, so the code comes back nonzero.
            SystemUnit.StrToInt("99999999999", ref LCode);
            Assert.NotEqual(0, LCode);
            Assert.Equal(-1.5e3, SystemUnit.__nc2c159e84b433db553fafc5e("-1.5e3", ref LCode));
            Assert.Equal(0, LCode);
            // The plus sign is the fourth character of "2.5+i", so the call returns 2.5 with code
            // 4.
            Assert.Equal(2.5, SystemUnit.__nc2c159e84b433db553fafc5e("2.5+i", ref LCode));
            Assert.Equal(4, LCode);
        }

        [Fact]
        public void StringRoutinesCountFromOneAndClip()
        {
            // Copy counts from one. Index 2 of hello is e, and three characters give ell. A count
            // running past the end is clipped, and a start past the end gives an empty string.
            Assert.Equal("ell", SystemUnit.Copy("hello", 2, 3));
            Assert.Equal("lo", SystemUnit.Copy("hello", 4, 100));
            Assert.Equal("", SystemUnit.Copy("hello", 9, 1));
            Assert.Equal(3, SystemUnit.Pos("ll", "hello"));
            // Pos is one-based and returns 3 for ll. An empty substring matches nothing and
            // returns 0.
            Assert.Equal(0, SystemUnit.Pos("", "hello"));
            string S = "hello";
            // Deleting two characters from index 1 removes he, leaving llo. Inserting at index 2
            // then puts & before the second character, giving l&lo.
            SystemUnit.Delete(ref S, 1, 2);
            Assert.Equal("llo", S);
            SystemUnit.Insert("&", ref S, 2);
            Assert.Equal("l&lo", S);
            // CompareStr treats null and the empty string as equal.
            Assert.Equal(0, SystemUnit.CompareStr(null, ""));
        }

        [Fact]
        public void SetsOfBytesIncludeExcludeAndConvert()
        {
            byte[] LSet = null;
            // Include creates the set through the ref parameter when it is null. Elements 65 and
            // 200 are held independently: excluding 65 leaves 200 in the set.
            SystemUnit.Include(ref LSet, 65, 32);
            SystemUnit.Include(ref LSet, 200, 32);
            Assert.True(SystemUnit.__n46ad78fe9814556cf167f535(LSet, 65, 32));
            SystemUnit.Exclude(ref LSet, 65, 32);
            Assert.False(SystemUnit.__n46ad78fe9814556cf167f535(LSet, 65, 32));
            Assert.True(SystemUnit.__n46ad78fe9814556cf167f535(LSet, 200, 32));
            // Element 3 of a set starting at 0 becomes element 1 of a set starting at 2.
            Assert.Equal(2UL, SystemUnit.ConvertSet(8UL, 1, 0, 1, 2));
        }

        [Fact]
        public void AssertAndResourceStringsOfTheRuntime()
        {
            var LError = Assert.Throws<EAssertionFailed>(() => SystemUnit._Assert("Assertion failure", "Unit1.pas", 12));
            Assert.Contains("Unit1.pas, line 12", LError.Message);
            // No text table ships for this unit: the string's name stands for its text.
            Assert.Equal("SListIndexError", SystemUnit.LoadResString(typeof(RuntimeRoutineTests), "Elrevia.Vcl.RTLConsts:SListIndexError"));
        }
    }
}
