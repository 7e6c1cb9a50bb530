/*
 * Generates SQL for Informix metadata writing. The custom writer controls how key constraints,
 * foreign keys and secondary-index drops are written into a StringBuilder. The concrete writer
 * supplies dialect answers: the identity keyword, the rename template and the feature flags. The
 * concrete writer gets its metadata reader through Open, which it calls on construction and which
 * keeps any reader that is already set. Both types force the DBXInformixMetaDataWriter unit, which
 * in turn pulls in the reader unit.
 */
using System;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXInformixMetaDataWriter")]
    public class TDBXInformixCustomMetaDataWriter : TDBXBaseMetaDataWriter
    {
        /// <summary>
        /// The output is the prefix from MakeSqlAlterTablePrefix, then "ADD CONSTRAINT ", then the
        /// key kind, then the column list, then the constraint name. The name therefore follows the
        /// columns instead of following the word CONSTRAINT.
        /// </summary>
        protected internal override void MakeSqlCreateKey([global::System.Runtime.InteropServices.In /* const System.Text.StringBuilder */] global::System.Text.StringBuilder Buffer, [global::System.Runtime.InteropServices.In /* const ZaldeTix.DBXCommon.TDBXTableRow */] TDBXTableRow Index, [global::System.Runtime.InteropServices.In /* const ZaldeTix.DBXCommon.TDBXTable */] TDBXTable IndexColumns)
        {
            MakeSqlAlterTablePrefix(Buffer, Index);
            Buffer.Append("ADD");
            Buffer.Append(' ');
            Buffer.Append("CONSTRAINT");
            Buffer.Append(' ');
            // Field 5 of the index row chooses the key kind. If it is true the text is "PRIMARY
            // KEY"; if false it is "UNIQUE". For example, a false flag gives "ADD CONSTRAINT
            // UNIQUE" followed by the column list.
            if (((TDBXValue)((TDBXWritableValueList)Index)[5]).GetBoolean(false))
            { // if
                Buffer.Append("PRIMARY");
                Buffer.Append(' ');
                Buffer.Append("KEY");
            }
            else
            {
                Buffer.Append("UNIQUE");
            }
            // The column list and name are appended straight after the key kind with no space
            // here. Any spacing has to come from these two helpers.
            MakeSqlCreateIndexColumnList(Buffer, IndexColumns);
            MakeSqlConstraintName(Buffer, Index);
        }

        /// <summary>
        /// Follows the same layout as MakeSqlCreateKey but uses MakeSqlForeignKeySyntax for the
        /// body. Unlike the key form, it ends the statement with ';' and a newline.
        /// </summary>
        protected internal override void MakeSqlCreateForeignKey([global::System.Runtime.InteropServices.In /* const System.Text.StringBuilder */] global::System.Text.StringBuilder Buffer, [global::System.Runtime.InteropServices.In /* const ZaldeTix.DBXCommon.TDBXTableRow */] TDBXTableRow ForeignKey, [global::System.Runtime.InteropServices.In /* const ZaldeTix.DBXCommon.TDBXTable */] TDBXTable ForeignKeyColumns)
        {
            MakeSqlAlterTablePrefix(Buffer, ForeignKey);
            Buffer.Append("ADD");
            Buffer.Append(' ');
            Buffer.Append("CONSTRAINT");
            Buffer.Append(' ');
            MakeSqlForeignKeySyntax(Buffer, ForeignKey, ForeignKeyColumns);
            MakeSqlConstraintName(Buffer, ForeignKey);
            Buffer.Append(';');
            Buffer.Append('\n');
        }

        protected internal override void MakeSqlDropSecondaryIndex([global::System.Runtime.InteropServices.In /* const System.Text.StringBuilder */] global::System.Text.StringBuilder Buffer, [global::System.Runtime.InteropServices.In /* const ZaldeTix.DBXCommon.TDBXTableRow */] TDBXTableRow Index)
        {
            TDBXTableRow ao;
            // Reads from OriginalRow rather than from Index itself, so the statement names the
            // index as it was before any pending edits to the row.
            ao = Index.OriginalRow;
            Buffer.Append("DROP");
            Buffer.Append(' ');
            Buffer.Append("INDEX");
            Buffer.Append(' ');
            // Writes fields 1 and 3 of the original row, each through MakeSqlIdentifier and joined
            // by '.'. The result is "DROP INDEX " plus the first identifier, a dot, the second
            // identifier, then ";" and a newline.
            MakeSqlIdentifier(Buffer, ((TDBXValue)((TDBXWritableValueList)ao)[1]).GetWideString(null));
            Buffer.Append('.');
            MakeSqlIdentifier(Buffer, ((TDBXValue)((TDBXWritableValueList)ao)[3]).GetWideString(null));
            Buffer.Append(';');
            Buffer.Append('\n');
        }

        static TDBXInformixCustomMetaDataWriter()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataWriter).TypeHandle);
        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXInformixMetaDataWriter")]
    public partial class TDBXInformixMetaDataWriter : TDBXInformixCustomMetaDataWriter
    {
        public TDBXInformixMetaDataWriter()
        { // Constructor
            // Open runs in the constructor, so a new writer always has a reader without the caller
            // doing anything.
            Open();
        }
  
        public override void Open()
        {
            // Creates a reader only when none is set, so calling Open again keeps the same reader.
            if ((object)FReader == null)
            { // if
                FReader = new TDBXInformixMetaDataReader(  );
            }
        }
  
        /// <summary>
        /// The keyword the base writer uses for auto-increment columns in this dialect.
        /// </summary>
        protected internal override string GetSqlAutoIncrementKeyword()
        {
            string ao = ("IDENTITY");
            return ao;
        }

        protected internal override string GetSqlRenameTable()
        {
            // The ":NAME" tokens are placeholders that get substituted. The new name takes no
            // owner, as a rename keeps the table's owner.
            string ao = ("RENAME TABLE :SCHEMA_NAME.:TABLE_NAME TO :NEW_TABLE_NAME");
            return ao;
        }

        /// <summary>
        /// Feature answers for the base writer: schemas are supported, but multiple statements in
        /// one batch and descending index constraints are not.
        /// </summary>
        protected internal override bool IsSchemasSupported()
        {
            bool ao = true;
            return ao;
        }

        protected internal override bool IsMultipleStatementsSupported()
        {
            bool ao = false;
            return ao;
        }

        protected internal override bool IsDescendingIndexConstraintsSupported()
        {
            bool ao = false;
            return ao;
        }

        static TDBXInformixMetaDataWriter()
        { // Initialization
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXInformixMetaDataWriter).TypeHandle);
        }
    }
}
