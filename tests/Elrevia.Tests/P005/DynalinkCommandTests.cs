using System;
using Elrevia.Delphi;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    public class DynalinkCommandTests
    {
        // The entry points a driver library hands the bridge, as the test's own: one result set
        // of two rows (ID, NAME) for any text but "bad", which fails with the library's message.
        private class LibraryOfTest : TDBXMethodTable
        {
            public string Executed;
            private int Row = -1;
            private static readonly int[] Ids = { 1, 2 };
            private static readonly string[] Names = { "Ada", "Bo" };

            public LibraryOfTest()
            {
                FDBXConnection_CreateCommand = (IntPtr Handle, string CommandType, out IntPtr Command) => { Command = (IntPtr)10; return 0; };
                FDBXCommand_ExecuteImmediate = (IntPtr Handle, string Sql, out IntPtr Reader) => { Executed = Sql; Reader = Sql == "bad" ? IntPtr.Zero : (IntPtr)20; return Sql == "bad" ? 5 : 0; };
                FDBXReader_GetColumnCount = (IntPtr Handle, out int Count) => { Count = 2; return 0; };
                FDBXReader_GetColumnMetadata = (IntPtr Handle, int Ordinal, System.Text.StringBuilder Name, out int Type, out int SubType, out int Length, out int Precision, out int Scale, out int Flags) =>
                {
                    Name.Length = 0; Name.Append(Ordinal == 0 ? "ID" : "NAME"); // a library writes the buffer from its start
                    Type = Ordinal == 0 ? TDBXDataTypes.Int32Type : TDBXDataTypes.WideStringType;
                    SubType = 0; Length = Ordinal == 0 ? 4 : 20; Precision = Length; Scale = 0; Flags = 0;
                    return 0;
                };
                FDBXReader_Next = (IntPtr Handle) => ++Row < Ids.Length ? 0 : 100;
                FDBXRow_GetInt32 = (IntPtr Handle, int Ordinal, out int Value, out LongBool IsNull) => { Value = Ids[Row]; IsNull = (LongBool)0; return 0; };
                FDBXRow_GetWideString = (IntPtr Handle, int Ordinal, System.Text.StringBuilder Value, out LongBool IsNull) => { Value.Length = 0; Value.Append(Names[Row]); IsNull = (LongBool)0; return 0; };
                FDBXBase_Close = (IntPtr Handle) => 0;
                FDBXBase_GetErrorMessageLength = (IntPtr Handle, int Code, out int Length) => { Length = 20; return 0; };
                FDBXBase_GetErrorMessage = (IntPtr Handle, int Code, System.Text.StringBuilder Message) => { Message.Length = 0; Message.Append("no such table"); return 0; };
            }

            public override IntPtr LoadMethod(string MethodName) { return IntPtr.Zero; }
            public override void LoadMethods() { }
        }

        [Fact]
        public void ACommandRunsItsTextInTheLibraryAndReadsTheRowsThroughItsRowHandle()
        {
            LibraryOfTest Library = new LibraryOfTest();
            TDBXCommand Command = new TDBXDynalinkCommand(new TDBXContext(), (IntPtr)1, Library, TDBXCommandTypes.DbxSQL);
            Command.Text = "SELECT ID, NAME FROM CUSTOMER";
            TDBXReader Reader = Command.ExecuteQuery();
            Assert.Equal("SELECT ID, NAME FROM CUSTOMER", Library.Executed);
            Assert.Equal(2, Reader.ColumnCount);
            Assert.True(Reader.Next());
            Assert.Equal("NAME", Reader[1].ValueType.Name);
            Assert.Equal(1, Reader[0].GetInt32());
            Assert.Equal("Ada", Reader[1].GetWideString());
            Assert.True(Reader.Next());
            Assert.Equal("Bo", Reader["NAME"].GetWideString());
            Assert.False(Reader.Next());
            Reader.Free();
            Command.Free();
        }

        [Fact]
        public void AFailedCallIsTheFrameworksErrorWithTheLibrarysMessage()
        {
            TDBXCommand Command = new TDBXDynalinkCommand(new TDBXContext(), (IntPtr)1, new LibraryOfTest(), TDBXCommandTypes.DbxSQL);
            Command.Text = "bad";
            TDBXError Error = Assert.Throws<TDBXError>(() => Command.ExecuteQuery());
            Assert.Equal(5, Error.ErrorCode);
            Assert.Contains("no such table", Error.Message);
        }
    }
}
