/*
 * Gives the base metadata writer Oracle's answers: no catalogs, schemas supported, no multiple
 * statements, no descending index constraints, global index names, and a RENAME statement for
 * tables. The constructor opens at once, so an Oracle reader is in place before any other call.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace ZaldeTix
{
	[TUnitNameAttribute("ZaldeTix.DBXOracleMetaDataWriter")]
	public partial class TDBXOracleMetaDataWriter : TDBXBaseMetaDataWriter
	{
		public TDBXOracleMetaDataWriter() : base()
		{
			Open();
		}

		/// <summary>
		/// Creates a reader only when none is set, so repeated calls, including the one from the
		/// constructor, keep an existing reader.
		/// </summary>
		public override void Open()
		{
			if (FReader == null) {
				FReader = new TDBXOracleMetaDataReader();
			}
		} /* procedure Open */

		protected internal override bool IsCatalogsSupported()
		{
			bool result = false;
			result = false;
			return result;
		} /* function IsCatalogsSupported */

		protected internal override bool IsSchemasSupported()
		{
			bool result = false;
			result = true;
			return result;
		} /* function IsSchemasSupported */

		protected internal override bool IsMultipleStatementsSupported()
		{
			bool result = false;
			result = false;
			return result;
		} /* function IsMultipleStatementsSupported */

		protected internal override bool IsDescendingIndexConstraintsSupported()
		{
			bool result = false;
			result = false;
			return result;
		} /* function IsDescendingIndexConstraintsSupported */

		protected internal override bool IsIndexNamesGlobal()
		{
			bool result = false;
			result = true;
			return result;
		} /* function IsIndexNamesGlobal */

		protected internal override string GetSqlRenameTable()
		{
			string result = default;
			// The old and new names are bound as :TABLE_NAME and :NEW_TABLE_NAME.
			result = "RENAME :TABLE_NAME TO :NEW_TABLE_NAME";
			return result;
		} /* function GetSqlRenameTable */
	}

}
