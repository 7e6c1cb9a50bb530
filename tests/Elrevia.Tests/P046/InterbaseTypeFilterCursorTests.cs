using System;
using System.Data;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P046
{
    public class InterbaseTypeFilterCursorTests
    {
        // The reader's context whose columns query gives the test's rows.
        private class QueryContext : TADOProviderContext
        {
            internal DataTable Query;

            public override TDBXTable ExecuteQuery(string Sql, string[] ParameterNames, string[] ParameterValues)
            {
                return new TDBXDataReaderTable(null, Query.CreateDataReader());
            }
        }

        // A row of the reader's columns query: relation, field, field type, length, scale,
        // position, default source, nullable, sub type and character set as the catalog holds them.
        private static void Add(DataTable Query, string Field, short FieldType, short Scale, string Default, short SubType, object CharSet)
        {
            Query.Rows.Add(DBNull.Value, DBNull.Value, "CUSTOMER", Field, FieldType, 10, Scale, 1, (object)Default ?? DBNull.Value, 1, 0, DBNull.Value, SubType, CharSet);
        }

        [Fact]
        public void TheCursorGivesTheCatalogsFieldCodesAsTheDialectsTypes()
        {
            DataTable Query = new DataTable("Columns");
            Type[] Types = { typeof(string), typeof(string), typeof(string), typeof(string), typeof(short), typeof(int), typeof(short), typeof(int), typeof(string), typeof(int), typeof(int), typeof(string), typeof(short), typeof(short) };
            for (int I = 0; I < Types.Length; I++)
                Query.Columns.Add("C" + I, Types[I]);
            Add(Query, "ID", 8, 0, null, 0, DBNull.Value);
            Add(Query, "BALANCE", 8, -2, "DEFAULT 0", 2, DBNull.Value);
            Add(Query, "NOTES", 261, 0, null, 1, (short)3);

            var Reader = new TDBXInterbaseMetaDataReader();
            Reader.Context = new QueryContext { Query = Query };
            TDBXTable Cursor = Reader.FetchColumns(null, null, "CUSTOMER");

            Assert.True(Cursor.Next());
            Assert.Equal("INTEGER", Cursor[4].AsString);
            Assert.Equal(TDBXDataTypes.Int32Type, Cursor[12].AsInt32);
            Assert.True(Cursor[8].IsNull());
            Assert.True(Cursor.Next());
            // a scaled integer of sub type 2 is a DECIMAL, its scale a positive digit count, its
            // default the source without DEFAULT
            Assert.Equal("DECIMAL", Cursor[4].AsString);
            Assert.Equal(2, Cursor[6].AsInt32);
            Assert.Equal("0", Cursor[8].AsString);
            Assert.True(Cursor.Next());
            // a text blob in the UNICODE_FSS character set
            Assert.Equal("BLOB SUB_TYPE 1", Cursor[4].AsString);
            Assert.True(Cursor[14].AsBoolean);
            Assert.False(Cursor.Next());
        }
    }
}
