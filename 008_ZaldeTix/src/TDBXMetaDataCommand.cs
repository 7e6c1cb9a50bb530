/*
 * Answers a command's text with a metadata collection instead of running it against a database.
 * DerivedExecuteQuery asks the metadata reader given to the constructor for a collection named by
 * the text. If none comes back, it builds a fixed twelve-column property description instead.
 * Either way the storage is wrapped in a collection adapter and a value table, which is returned
 * as the reader. The overrides for row set size, blob size, open, close, prepare, update, rows
 * affected and next reader do nothing or return zero or null. A command taken from a fetched
 * collection is kept so that Destroy can free it.
 */
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXMetaDataCommand")]
    public class TDBXMetaDataCommand : TDBXCommand
    {
        /// <summary>
        /// Set only when FetchCollection returns storage, so it stays null on the fallback path;
        /// Destroy frees whatever it holds.
        /// </summary>
        internal TDBXCommand FQueryCommand;
        internal TDBXMetaDataReader FReader;

        public TDBXMetaDataCommand(TDBXContext DBXContext, TDBXCommand MorphicCommand, TDBXMetaDataReader Provider) : 
                base(DBXContext)
        {
            FReader = Provider;
        }

        public override void Destroy()
        {
            // Disposed_ makes a second Destroy call do nothing, so the query command and the base
            // are freed at most once.
            if (!Disposed_)
            {
                {
                    // FreeAndNil takes a ref object, so the field passes through a local and is
                    // read back afterwards.
                    object obj = FQueryCommand;
                    SysUtils.FreeAndNil(ref obj);
                    FQueryCommand = obj as TDBXCommand;
                }
                base.Destroy();
                Disposed_ = true;
            }
        }

        protected internal override void SetRowSetSize([In]long RowSetSize)
        {
        }

        protected internal override void SetMaxBlobSize([In]long MaxBlobSize)
        {
        }

        protected internal override long GetRowsAffected()
        {
            long result = 0;
            return result;
        }

        protected internal override TDBXReader DerivedGetNextReader()
        {
            TDBXReader result = null;
            return result;
        }

        protected internal override void DerivedOpen()
        {
        }

        protected internal override void DerivedClose()
        {
        }

        protected internal override void DerivedPrepare()
        {
        }

        protected internal override TDBXReader DerivedExecuteQuery()
        {
            TDBXTableStorage Storage;
			
            // Text is the command text. A null result means the reader supplied no collection for
            // it, which selects the fixed property description.
            Storage = FReader.FetchCollection(Text);
            if (Storage == null)
            {
                Storage = FetchDatabaseColumns();
            }
            else
            {
                // The as cast leaves the field null when the storage's command is not a
                // TDBXCommand.
                FQueryCommand = Storage.Command as TDBXCommand;
            }
            // The same storage feeds both the adapter and the value table, so the returned reader
            // serves the rows that storage supplies.
            TDBXCollectionAdapter2 adapter = new TDBXCollectionAdapter2(FDBXContext, Storage);
            TDBXReader reader = new TDBXValueTable(FDBXContext, adapter, Storage);
            return reader;
        }

        protected internal override void DerivedExecuteUpdate()
        {
        }

        internal TDBXTableStorage FetchDatabaseColumns()
        {
            TDBXTableStorage result;
            TDBXColumnDescriptor[] ColumnDesc = default(TDBXColumnDescriptor[]);
			
            // All twelve slots are filled, though not in index order: slot 2 (MaxCommands) is set
            // after slots 3 and 4. Wide-string columns have size 2 or 20, booleans 1, and the
            // Int32 column 4.
            ColumnDesc = new TDBXColumnDescriptor[12];
            ColumnDesc[0 + 0] = new TDBXColumnDescriptor("QuoteChar", TDBXDataTypes.WideStringType, 2);
            ColumnDesc[1 + 0] = new TDBXColumnDescriptor("ProcedureQuoteChar", TDBXDataTypes.WideStringType, 2);
            ColumnDesc[3 + 0] = new TDBXColumnDescriptor("SupportsTransactions", TDBXDataTypes.BooleanType, 1);
            ColumnDesc[4 + 0] = new TDBXColumnDescriptor("SupportsNestedTransactions", TDBXDataTypes.BooleanType, 1);
            ColumnDesc[2 + 0] = new TDBXColumnDescriptor("MaxCommands", TDBXDataTypes.Int32Type, 4);
            ColumnDesc[5 + 0] = new TDBXColumnDescriptor("SupportsRowSetSize", TDBXDataTypes.BooleanType, 1);
            ColumnDesc[6 + 0] = new TDBXColumnDescriptor("ProductVersion", TDBXDataTypes.WideStringType, 20);
            ColumnDesc[7 + 0] = new TDBXColumnDescriptor("ProductName", TDBXDataTypes.WideStringType, 20);
            ColumnDesc[8 + 0] = new TDBXColumnDescriptor("QuotePrefix", TDBXDataTypes.WideStringType, 2);
            ColumnDesc[9 + 0] = new TDBXColumnDescriptor("QuoteSuffix", TDBXDataTypes.WideStringType, 2);
            ColumnDesc[10 + 0] = new TDBXColumnDescriptor("SupportsLowerCaseIdentifiers", TDBXDataTypes.BooleanType, 1);
            ColumnDesc[11 + 0] = new TDBXColumnDescriptor("SupportsUpperCaseIdentifiers", TDBXDataTypes.BooleanType, 1);
            TDBXMetaDataCollectionAdapter adapter = new TDBXMetaDataCollectionAdapter(ColumnDesc, FReader, FReader.Context
                );
            result = adapter;
            return result;
        }

        static TDBXMetaDataCommand()
        {
            // Makes sure DBXMetaDataCommand's class constructor has run before this class is first
            // used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommand).TypeHandle);
        }
    }
}
