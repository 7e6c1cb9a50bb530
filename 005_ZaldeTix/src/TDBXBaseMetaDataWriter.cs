/*
 * Turns metadata rows into SQL DDL text appended to a StringBuilder. MakeSqlCreate, MakeSqlAlter
 * and MakeSqlDrop dispatch on the row's collection name to per-kind builders for tables, views,
 * synonyms, indexes and foreign keys. Column types are chosen by scoring every type description
 * that FReader lists against the column's wanted storage, size, precision and flags. A table
 * alteration fetches the existing constraints and drops them. It then emits either one ALTER TABLE
 * or a copy-and-replace sequence, and recreates the constraints with renamed columns mapped
 * through a column map. FReader must be set before any builder runs, and FContext is used wherever
 * temporary storage, transactions or platform type names are needed.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;
using System;
using System.Runtime.CompilerServices;
using System.Text;


namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXMetaDataWriter")]
	public partial class TDBXBaseMetaDataWriter : TDBXMetaDataWriter, IDisposable
	{
		  /// <summary>
		  /// Set by Dispose so a second call frees nothing twice.
		  /// </summary>
		  protected internal bool Disposed_;
		  /// <summary>
		  /// Provider context used for temporary table storage, the serialized transaction in
		  /// MakeSqlAlterTable and platform type names in error messages; SetContext also passes it
		  /// on to FReader.
		  /// </summary>
		  protected internal TDBXProviderContext FContext;
		  /// <summary>
		  /// Source of every database-specific answer: quoting characters, data type descriptions,
		  /// product name, reserved words and the fetches of existing indexes, constraints and
		  /// foreign keys.
		  /// </summary>
		  protected internal TDBXBaseMetaDataReader FReader;
		  /// <summary>
		  /// Reserved-word table, built on first use by IsReservedWord and then kept until Dispose
		  /// frees it.
		  /// </summary>
		  protected internal TDBXTable FReservedWords;
		  internal const ushort Requirement = (ushort) 1000;
		  internal const byte Desireable = (byte) 100;
		  internal const byte TieBreaker1 = (byte) 1;
		  internal const byte TieBreaker2 = (byte) 2;
		  internal const byte TieBreaker3 = (byte) 4;
		  internal const byte TieBreaker4 = (byte) 8;
		  internal const byte TieBreaker5 = (byte) 16;
		  internal const byte TieBreaker6 = (byte) 32;
		
		  /// <summary>
		  /// Does nothing; every builder reads FReader directly, so it must already be assigned
		  /// when they run.
		  /// </summary>
		  public override void  Open()
		  {
		  }
		
		  /// <summary>
		  /// Frees the cached reserved-word table and the reader once. FreeAndNil takes an object
		  /// by reference, so each field goes through TempObject and is cast back afterwards, which
		  /// leaves it null.
		  /// </summary>
		  [TIdentifier("Destroy")]
		  public virtual void  Dispose()
		  {
		  	if (! Disposed_)
		  	{
		  		object TempObject;
		  		TempObject = FReservedWords;
		  		SysUtils.FreeAndNil(ref TempObject);
		  		FReservedWords = TempObject as TDBXTable;
		  		TempObject = FReader;
		  		SysUtils.FreeAndNil(ref TempObject);
		  		FReader = TempObject as TDBXBaseMetaDataReader;
		  		Disposed_ = true;
		  	}
		  }
		  
		  /// <summary>
		  /// Dispatch uses ordinal, case-sensitive comparison of the row's collection name. Any
		  /// other name, including null, ends in the unsupported-operation exception.
		  /// </summary>
		  public override void  MakeSqlCreate(System.Text.StringBuilder Buffer, TDBXTableRow Item, TDBXTable Parts)
		  {
		  	System.String CollectionName;
		  	CollectionName = Item.DBXTableName;
		  	if (System.String.CompareOrdinal(CollectionName, "Tables") == 0)
		  		MakeSqlCreateTable(Buffer, Item, Parts);
		    else if (System.String.CompareOrdinal(CollectionName, "Views") == 0)
		    	MakeSqlCreateView(Buffer, Item, Parts);
		    else if (System.String.CompareOrdinal(CollectionName, "Synonyms") == 0)
		    	MakeSqlCreateSynonym(Buffer, Item, Parts);
		    else if (System.String.CompareOrdinal(CollectionName, "Indexes") == 0)
		    	MakeSqlCreateIndex(Buffer, Item, Parts);
		    else if (System.String.CompareOrdinal(CollectionName, "ForeignKeys") == 0)
		      MakeSqlCreateForeignKey(Buffer, Item, Parts);
		    else 
		      throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		  }
		  
		  /// <summary>
		  /// Indexes and foreign keys have no in-place alteration here: the old object, taken from
		  /// Item.OriginalRow so its old name is used, is dropped, then the current row is created
		  /// again. The order matters, since creating first could clash with the existing name.
		  /// </summary>
		  public override void  MakeSqlAlter(System.Text.StringBuilder Buffer, TDBXTableRow Item, TDBXTable Parts)
		  {
		  	System.String CollectionName;
		  	CollectionName = Item.DBXTableName;
		  	if (System.String.CompareOrdinal(CollectionName, "Tables") == 0)
		  		MakeSqlAlterTable(Buffer, Item, Parts);
		    else if (System.String.CompareOrdinal(CollectionName, "Views") == 0)
		    	MakeSqlAlterView(Buffer, Item, Parts);
		    else if (System.String.CompareOrdinal(CollectionName, "Synonyms") == 0)
		    	MakeSqlAlterSynonym(Buffer, Item, Parts);
		    else if (System.String.CompareOrdinal(CollectionName, "Indexes") == 0)
		    {
		    	MakeSqlDropIndex(Buffer, Item.OriginalRow);
		      MakeSqlCreateIndex(Buffer, Item, Parts);
		    }
		    else if (System.String.CompareOrdinal(CollectionName, "ForeignKeys") == 0)
		    {
		      MakeSqlDropForeignKey(Buffer, Item.OriginalRow);
		      MakeSqlCreateForeignKey(Buffer, Item, Parts);
		    }
		    else 
		      throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		  }
		  
		  /// <summary>
		  /// Same ordinal dispatch as MakeSqlCreate, without the Parts table because a drop needs
		  /// only the item's own row.
		  /// </summary>
		  public override void  MakeSqlDrop(System.Text.StringBuilder Buffer, TDBXTableRow Item)
		  {
		  	System.String CollectionName;
		  	CollectionName = Item.DBXTableName;
		  	if (System.String.CompareOrdinal(CollectionName, "Tables") == 0)
		  		MakeSqlDropTable(Buffer, Item);
		    else if (System.String.CompareOrdinal(CollectionName, "Views") == 0)
		    	MakeSqlDropView(Buffer, Item);
		    else if (System.String.CompareOrdinal(CollectionName, "Synonyms") == 0)
		    	MakeSqlDropSynonym(Buffer, Item);
		    else if (System.String.CompareOrdinal(CollectionName, "Indexes") == 0)
		    	MakeSqlDropIndex(Buffer, Item);
		    else if (System.String.CompareOrdinal(CollectionName, "ForeignKeys") == 0)
		    	MakeSqlDropForeignKey(Buffer, Item);
		    else 
		      throw new System.Exception(DBXCommonResStrs.SUnsupportedOperation);
		  }
		  
		  /// <summary>
		  /// A column counts as supported when some type can be found for it. FailIfNotFound is
		  /// false, so the finders return null instead of throwing, and the null Overrides array
		  /// keeps them from writing size overrides. A storage code that FindTypeName has no case
		  /// for also yields null, and so false.
		  /// </summary>
		  public override bool CheckColumnSupported(TDBXTableRow Column)
		  {
		  	bool Result;
		  	Result = ! DBXPlatform.StringIsNil(FindTypeName(Column, null, false));
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Quoting uses the reader's quote character and prefix/suffix pair, so the output
		  /// depends on the connected database.
		  /// </summary>
		  public override System.String GetSqlQuotedIdentifier(System.String UnquotedIdentifier)
		  {
		  	System.String Result;
		  	Result = TDBXMetaDataUtil.QuoteIdentifier(UnquotedIdentifier, FReader.SqlIdentifierQuoteChar, FReader.SqlIdentifierQuotePrefix, FReader.SqlIdentifierQuoteSuffix);
		  	return Result;
		  }
		  
		  public override System.String GetSqlUnQuotedIdentifier(System.String QuotedIdentifier)
		  {
		  	System.String Result;
		  	Result = TDBXMetaDataUtil.UnquotedIdentifier(QuotedIdentifier, FReader.SqlIdentifierQuoteChar, FReader.SqlIdentifierQuotePrefix, FReader.SqlIdentifierQuoteSuffix);
		  	return Result;
		  }
		  
		  /// <summary>
		  /// The first else belongs to the inner if. With quoted identifiers supported, a name is
		  /// quoted only when it fails IsValidSqlIdentifier or is a reserved word; without that
		  /// support, every name is appended as given. For example, a name containing a space is
		  /// quoted, while a plain letters-only name that is not reserved is written bare.
		  /// </summary>
		  public override void  MakeSqlIdentifier(System.Text.StringBuilder Buffer, System.String Identifier)
		  {
		  	if (FReader.QuotedIdentifiersSupported)
		  		if (! IsValidSqlIdentifier(Identifier) || IsReservedWord(Identifier))
		  			Buffer.Append(GetSqlQuotedIdentifier(Identifier));
		    else 
		    	Buffer.Append(Identifier);
		    else 
		      Buffer.Append(Identifier);
		  }
		  
		  /// <summary>
		  /// The reader gets the same context, so fetches and writes share one provider; a null
		  /// reader is skipped, so the context can be set before the reader exists.
		  /// </summary>
		  protected internal override void  SetContext(TDBXProviderContext Context)
		  {
		  	FContext = Context;
		  	if (FReader != null)
		  		FReader.Context = Context;
		  }
		  
		  protected internal override TDBXProviderContext GetContext()
		  {
		  	TDBXProviderContext Result;
		  	Result = FContext;
		  	return Result;
		  }
		  
		  protected internal override TDBXMetaDataReader GetMetaDataReader()
		  {
		  	TDBXMetaDataReader Result;
		  	Result = FReader;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Capability defaults for this base writer; each is a protected internal override, so a
		  /// subclass can answer differently for its database.
		  /// </summary>
		  protected internal override bool  IsCatalogsSupported()
		  {
		  	bool Result;
		  	Result = false;
		  	return Result;
		  }
		  
		  protected internal override bool  IsSchemasSupported()
		  {
		  	bool Result;
		  	Result = true;
		  	return Result;
		  }
		  
		  protected internal override bool  IsMultipleStatementsSupported()
		  {
		  	bool Result;
		  	Result = false;
		  	return Result;
		  }
		  
		  protected internal override bool  IsIndexNamesGlobal()
		  {
		  	bool Result;
		  	Result = false;
		  	return Result;
		  }
		  
		  protected internal override bool  IsDescendingIndexConstraintsSupported()
		  {
		  	bool Result;
		  	Result = true;
		  	return Result;
		  }
		  
		  protected internal override bool  IsSerializedIsolationSupported()
		  {
		  	bool Result;
		  	Result = true;
		  	return Result;
		  }
		  
		  protected internal override bool  IsDDLTransactionsSupported()
		  {
		  	bool Result;
		  	Result = true;
		  	return Result;
		  }
		  
		  protected internal override bool  IsMixed_DDL_DML_Supported()
		  {
		  	bool Result;
		  	Result = true;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// A zero bit mask has no alteration bit set; when the AlterTableSupport value that
		  /// MakeSqlAlterTable reads is zero, it skips MakeSqlFullAlterTable and goes straight to
		  /// MakeSqlTableReplacement.
		  /// </summary>
		  protected internal override int GetAlterTableSupport()
		  {
		  	int Result;
		  	Result = 0;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Null means no auto-increment keyword, and MakeSqlColumnDefinition and
		  /// MakeSqlFullAlterTable append nothing when the keyword is nil or empty.
		  /// </summary>
		  protected internal override System.String GetSqlAutoIncrementKeyword()
		  {
		  	System.String Result;
		  	Result = null;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Null suffix makes RemoveForeignKeyGeneratedIndexes do nothing.
		  /// </summary>
		  protected internal override System.String GetSqlKeyGeneratedIndexName()
		  {
		  	System.String Result;
		  	Result = null;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Null switch makes SetIdentityInsert emit nothing.
		  /// </summary>
		  protected internal override System.String GetSqlAutoIncrementInserts()
		  {
		  	System.String Result;
		  	Result = null;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Null rename template makes MakeSqlTableReplacement copy the data twice rather than
		  /// rename the temporary table.
		  /// </summary>
		  protected internal override System.String GetSqlRenameTable()
		  {
		  	System.String Result;
		  	Result = null;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Builds a dotted name, adding catalog and schema only when present and supported.
		  /// Delimiter stays empty until a prefix is written, so no leading dot appears. For
		  /// example, catalog "c", schema "s" and name "t" with catalogs unsupported and schemas
		  /// supported give "s.t"; with both unsupported, only "t".
		  /// </summary>
		  protected internal virtual void  MakeSqlObjectName(System.Text.StringBuilder Buffer, System.String CatalogName, System.String SchemaName, System.String ObjectName)
		  {
		  	System.String Delimiter;
		  	Delimiter = "";
		  	if (! DBXPlatform.StringIsNil(CatalogName) && CatalogsSupported)
		  	{
		  		MakeSqlIdentifier(Buffer, CatalogName);
		  		Delimiter = ".";
		  	}
		  	if (! DBXPlatform.StringIsNil(SchemaName) && SchemasSupported)
		  	{
		  		Buffer.Append(Delimiter);
		  		MakeSqlIdentifier(Buffer, SchemaName);
		  		Delimiter = ".";
		  	}
		  	Buffer.Append(Delimiter);
		  	MakeSqlIdentifier(Buffer, ObjectName);
		  }
		  
		  /// <summary>
		  /// Column 9 is read with a default of true, so NOT NULL is written only when the value is
		  /// present and false; a null value leaves the column nullable.
		  /// </summary>
		  protected internal virtual void  MakeSqlNullable(System.Text.StringBuilder Buffer, TDBXTableRow Column)
		  {
		  	if (! Column[9].GetBoolean(true))
		  	{
		  		Buffer.Append(' ');
		  		Buffer.Append("NOT");
		  		Buffer.Append(' ');
		  		Buffer.Append("NULL");
		  	}
		  }
		  
		  /// <summary>
		  /// Overrides starts as {-1, -1}, meaning no override for ordinals 5 and 6; FindDataType
		  /// can fill either slot through the type finders, and the second MakeSqlDataType
		  /// substitutes those values when formatting.
		  /// </summary>
		  protected internal virtual void  MakeSqlDataType(System.Text.StringBuilder Buffer, System.String TypeName, TDBXTableRow ColumnRow)
		  {
		  	TDBXDataTypeDescription DataType = null;
		  	int[] Overrides = new int[]{-1, -1};
		  	DataType = FindDataType(TypeName, ColumnRow, Overrides);
		    MakeSqlDataType(Buffer, DataType, ColumnRow, Overrides);
		    Overrides = null;
		  }
		  
		  /// <summary>
		  /// Formats a type's CreateFormat with one argument per name in CreateParameters. Each
		  /// name is looked up as a column ordinal in ColumnRow; ordinals 5 and 6 take Overrides[0]
		  /// and Overrides[1] when those are not negative. For example, with Overrides {10, 0}, a
		  /// parameter mapping to ordinal 5 formats as "10" whatever the row holds. With no
		  /// parameters, the format text is appended unchanged.
		  /// </summary>
		  protected internal virtual void  MakeSqlDataType(System.Text.StringBuilder Buffer, TDBXDataTypeDescription DataType, TDBXTableRow ColumnRow, int[] Overrides)
		  {
		  	TDBXTokenizer Toks = null;
		  	int I;
		  	int index;
		  	System.String Result = null;
		  	System.String Parameters = DataType.CreateParameters;
		  	System.String Format = DataType.CreateFormat;
		  	int T = 0;
		  	System.String[] Parameter = null;
		  	if (DBXPlatform.StringIsNil(Parameters) || ((System.String) Parameters).Length == 0)
		  		Result = Format;
		    else 
		    {
		    	// First pass only counts tokens so the Parameter array can be sized; T is reused
		    	// below as the override value.
		    	for (Toks = new TDBXTokenizer(Parameters, ", "); Toks.HasMoreTokens(); )
		    	{
		    		Toks.NextToken();
		    		T++;
		    	}
		    	Parameter = new System.String[T];
		    	Toks.Free();
		    	for (Toks = new TDBXTokenizer(Parameters, ", "), I = 0; Toks.HasMoreTokens(); )
		    	{
		    		System.String ColumnName;
		    		ColumnName = Toks.NextToken();
		    		// An unknown parameter name is a metadata error, since the format could not be
		    		// filled.
		    		index = ColumnRow.GetOrdinal(ColumnName);
		    		if (index < 0)
		    			throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SUnknownColumnName, new System.Object[]{DataType.TypeName, ColumnName}));
		    		// Reset so a parameter outside ordinals 5 and 6 always reads the row value.
		    		T = - 1;
		    		switch (index)
		    		{
		    			
		    			case (int) 5: 
		    				T = Overrides[0];
		    				break;
		    			
		    			case (int) 6: 
		    				T = Overrides[1];
		    				break;
		    			}
		    			if (T < 0)
		    				Parameter[I] = ColumnRow[index].AsString;
		    			else 
		    				Parameter[I] = SysUtils.IntToStr(T);
		    		I++;
		    	}
		    	Toks.Free();
		    	// Null values lose their markers before formatting, so an absent size or scale
		    	// does not leave empty brackets or a trailing comma.
		    	Format = RemoveMarkersForNullValues(Format, Parameter);
		      Result = DBXPlatform.FormatMessage(Format, Parameter);
		    }
		    Buffer.Append(Result);
		  }
		  
		  /// <summary>
		  /// An explicit type name wins; otherwise one is derived from the column with
		  /// FailIfNotFound true, so the finders throw their detailed errors first. The chosen name
		  /// must then exist in the reader's data type hash, or a type-not-found error is thrown.
		  /// </summary>
		  protected internal virtual TDBXDataTypeDescription FindDataType(System.String InTypeName, TDBXTableRow ColumnRow, int[] Overrides)
		  {
		  	TDBXDataTypeDescription Result;
		  	TDBXObjectStore Hash;
		  	System.String TypeName;
		  	TypeName = InTypeName;
		  	if (DBXPlatform.StringIsNil(TypeName))
		  		TypeName = FindTypeName(ColumnRow, Overrides, true);
		  	if (DBXPlatform.StringIsNil(TypeName))
		  		throw ErrorTypeNameNotFound(ColumnRow);
		  	Hash = FReader.DataTypeHash;
		  	Result = Hash[TypeName] as TDBXDataTypeDescription;
		  	if (Result == null)
		  		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.STypeNameNotFound, new System.Object[]{TypeName}));
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Routes by the storage code in column 12 to a finder for that family. Codes 1 and 26
		  /// and codes 3, 9 and 15 share the string-or-binary finder, which tells them apart
		  /// itself. Any code without a case returns null even when FailIfNotFound is true.
		  /// </summary>
		  protected internal virtual System.String FindTypeName(TDBXTableRow ColumnRow, int[] Overrides, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	int T;
		  	T = ColumnRow[12].AsInt32;
		  	switch (T)
		  	{
		  		
		  		case (int) 1: 
		  		case (int) 26: 
		  			Result = FindStringOrBinaryTypeName(ColumnRow, FailIfNotFound);
		  			break;
		  		
		  		case (int) 5: 
		  		case (int) 6: 
		  		case (int) 12: 
		  		case (int) 13: 
		  		case (int) 18: 
		  		case (int) 19: 
		  		case (int) 28: 
		  		case (int) 29: 
		  			Result = FindIntegerTypeName(ColumnRow, Overrides, FailIfNotFound);
		  			break;
		  		
		  		case (int) 8: 
		  			Result = FindDecimalTypeName(ColumnRow, FailIfNotFound);
		  			break;
		  		
		  		case (int) 7: 
		  		case (int) 27: 
		  			Result = FindFloatTypeName(ColumnRow, Overrides, FailIfNotFound);
		  			break;
		  		
		  		case (int) 2: 
		  		case (int) 10: 
		  		case (int) 24: 
		  		case (int) 36: 
		  			Result = FindDateTimeTypeName(ColumnRow, FailIfNotFound);
		  			break;
		  		
		  		case (int) 3: 
		  		case (int) 9: 
		  		case (int) 15: 
		  			Result = FindStringOrBinaryTypeName(ColumnRow, FailIfNotFound);
		  			break;
		  		
		  		case (int) 4: 
		  			Result = FindBooleanTypeName(ColumnRow, Overrides, FailIfNotFound);
		  			break;
		  		
		  		case (int) 30: 
		  			Result = FindSimpleColumnTypeMatch(ColumnRow, FailIfNotFound);
		  			break;
		  		
		  		default: 
		  			Result = null;
		  			break;
		  		
		  	}
		  	
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Only a description whose DbxDataType equals the column's code scores, 1000 plus 1 for
		  /// BestMatch. Since a later candidate must score strictly higher, the first of equally
		  /// scored types in the reader's list wins.
		  /// </summary>
		  protected internal virtual System.String FindSimpleColumnTypeMatch(TDBXTableRow ColumnRow, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	TDBXDataTypeDescription Desc;
		  	int M;
		  	int C;
		  	int I;
		  	System.Collections.IList Types;
		  	int Match;
		  	System.String Name;
		  	System.String ProductName;
		  	System.String ColumnName;
		  	int StorageType;
		  	StorageType = ColumnRow[12].AsInt32;
		  	Match = - 1;
		  	Name = null;
		  	Types = FReader.DataTypes;
		  	for (I = 0, C = Types.Count - 1; I <= C; I++)
		  	{
		  		Desc = (TDBXDataTypeDescription) Types[I];
		  		M = 0;
		  		if (Desc.DbxDataType == StorageType)
		  		{
		  			M += 1000;
		  			if (Desc.BestMatch)
		  				M++;
		  			if (M > Match)
		  			{
		  				Match = M;
		  				Name = Desc.TypeName;
		  			}
		  		}
		  	}
		  	if (Match >= 1000)
		  		Result = Name;
		    else if (! FailIfNotFound)
		      Result = null;
		    else
		    {
		    	ProductName = FReader.ProductName;
		    	ColumnName = ColumnRow[3].GetWideString("");
		    	throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.STypeNotFound, new System.Object[]{ProductName, ColumnName, FContext.GetPlatformTypeName(StorageType, false)}));
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// The first description with code 4 is returned at once, without setting overrides.
		  /// Otherwise code 1 scores 200 and code 26 scores 100, plus 1 when column 13 is true, so
		  /// a code-1 type beats a code-26 one whatever their order.
		  /// </summary>
		  protected internal virtual System.String FindBooleanTypeName(TDBXTableRow ColumnRow, int[] Overrides, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	TDBXDataTypeDescription Desc;
		  	int M;
		  	int C;
		  	int I;
		  	System.Collections.IList Types;
		  	int Match;
		  	System.String Name;
		  	System.String ProductName;
		  	System.String ColumnName;
		  	Match = - 1;
		  	Name = null;
		  	Types = FReader.DataTypes;
		  	for (I = 0, C = Types.Count - 1; I <= C; I++)
		  	{
		  		Desc = (TDBXDataTypeDescription) Types[I];
		  		switch (Desc.DbxDataType)
		  		{
		  			
		  			case (int) 4: 
		  				return Desc.TypeName;
		  				
		  			case (int) 1: 
		  				M = 200;
		  				break;
		  			
		  			case (int) 26: 
		  				M = 100;
		  				break;
		  			
		  			default: 
		  				M = - 1;
		  				break;
		  			
		  		}
		  		if (M > 0)
		  			if (ColumnRow[13].GetBoolean())
		  				M++;
		  		if (M > Match)
		  		{
		  			Match = M;
		  			Name = Desc.TypeName;
		  		}
		  	}
		  	// A fallback type is used with size 1: Overrides[0] feeds ordinal 5 in
		  	// MakeSqlDataType. A null Overrides, as from CheckColumnSupported, leaves only the
		  	// name.
		  	if (Match > 0)
		  	{
		  		if (Overrides != null)
		  			Overrides[0] = 1;
		  		Result = Name;
		  	}
		    else if (! FailIfNotFound)
		      Result = null;
		    else
		    {
		    	ProductName = FReader.ProductName;
		    	ColumnName = ColumnRow[3].GetWideString("");
		    	throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.STypeNotFound, new System.Object[]{ProductName, ColumnName, FContext.GetPlatformTypeName(4, false)}));
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// Scores every string or binary description. Four 1000-point requirements must all hold,
		  /// so the threshold is 4000: enough size, Unicode ability if Unicode is wanted, long
		  /// ability if maximum size is wanted, and not long if that is refused. Each 100-point
		  /// wish adds a matching fixed/variable or non-Unicode choice. The small bits 16, 8, 4, 2
		  /// and 1 break ties toward non-long, Unicode, variable-length, BestMatch and smaller
		  /// size.
		  /// </summary>
		  protected internal virtual System.String FindStringOrBinaryTypeName(TDBXTableRow ColumnRow, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	TDBXDataTypeDescription Desc;
		  	int M;
		  	int C;
		  	int I;
		  	System.Collections.IList Types;
		  	int Match;
		  	System.String Name;
		  	long MaxSize;
		  	int StorageType;
		  	int DescType;
		  	bool IsString;
		  	bool DescIsString;
		  	bool MatchUnicode;
		  	bool WantUnicode;
		  	bool WantNoUnicode;
		  	bool WantMax;
		  	bool WantNoMax;
		  	bool WantFixed;
		  	bool WantVariable;
		  	int WantSize;
		  	System.String ProductName;
		  	System.String ColumnName;
		  	StorageType = ColumnRow[12].AsInt32;
		  	IsString = StorageType == (int) 1 || StorageType == (int) 26;
		  	// Each flag is read twice with opposite defaults: WantX is true only for an explicit
		  	// true, WantNoX only for an explicit false, so a null value leaves both false and
		  	// imposes nothing.
		  	WantUnicode = ColumnRow[14].GetBoolean(false);
		  	WantNoUnicode = ! ColumnRow[14].GetBoolean(true);
		  	WantMax = ColumnRow[15].GetBoolean(false);
		  	WantNoMax = ! ColumnRow[15].GetBoolean(true);
		  	WantFixed = ColumnRow[13].GetBoolean(false);
		  	WantVariable = ! ColumnRow[13].GetBoolean(true);
		  	// A missing size becomes -1, which any non-negative ColumnSize satisfies.
		  	WantSize = ColumnRow[5].GetInt32(- 1);
		  	// Binary storage has no Unicode preference, so neither Unicode score can count against
		  	// a type.
		  	if (! IsString)
		  	{
		  		WantUnicode = false;
		  		WantNoUnicode = false;
		  	}
		  	Match = - 1;
		  	Name = null;
		  	MaxSize = - 1;
		  	MatchUnicode = false;
		  	Types = FReader.DataTypes;
		  	for (I = 0, C = Types.Count - 1; I <= C; I++)
		  	{
		  		Desc = (TDBXDataTypeDescription) Types[I];
		  		DescType = Desc.DbxDataType;
		  		DescIsString = DescType == (int) 1 || DescType == (int) 26;
		  		switch (DescType)
		  		{
		  			
		  			case (int) 1: 
		  			case (int) 3: 
		  			case (int) 9: 
		  			case (int) 15: 
		  			case (int) 26: 
		  				// String storage accepts string descriptions and binary ones that support
		  				// the string option; binary storage accepts only binary descriptions.
		  				if (IsString == DescIsString || IsString && Desc.StringOptionSupported)
		  				{
		  					M = 0;
		  					// Example: WantSize 50 with all flags null, and a non-long,
		  					// non-Unicode, variable-length type of size 8000, scores 4000 for the
		  					// requirements, 100 for the non-Unicode wish, 16 and 4 as
		  					// tie-breakers, giving 4120.
		  					if (Desc.ColumnSize >= WantSize)
		  						M += 1000;
		  					if (Desc.Unicode || Desc.UnicodeOptionSupported || ! WantUnicode)
		  						M += 1000;
		  					if (Desc.Long || Desc.LongOptionSupported || ! WantMax)
		  						M += 1000;
		  					if (! Desc.Long || ! WantNoMax)
		  						M += 1000;
		  					if (Desc.FixedLength && WantFixed)
		  						M += 100;
		  					if (! Desc.Unicode || ! WantNoUnicode)
		  						M += 100;
		  					if (! Desc.FixedLength && WantVariable)
		  						M += 100;
		  					if (! Desc.Long)
		  						M += 16;
		  					if (Desc.Unicode)
		  						M += 8;
		  					if (! Desc.FixedLength)
		  						M += 4;
		  					if (Desc.BestMatch)
		  						M += 2;
		  					// MaxSize holds the size of the best type so far, starting at -1, so
		  					// the first candidate never gets this point and a later one gets it
		  					// only when smaller.
		  					if (Desc.ColumnSize < MaxSize)
		  						M++;
		  					if (M > Match)
		  					{
		  						Match = M;
		  						Name = Desc.TypeName;
		  						MaxSize = Desc.ColumnSize;
		  						MatchUnicode = Desc.Unicode;
		  					}
		  				}
		  				break;
		  		}
		  	}
		  	if (Match >= 4000)
		  		Result = Name;
		    else if (! FailIfNotFound)
		      Result = null;
		    else
		    {
		    	ProductName = FReader.ProductName;
		    	ColumnName = ColumnRow[3].GetWideString("");
		    	// Failure messages are tried in order: no candidate at all, too small, no Unicode,
		    	// no long type, then a generic not-found.
		    	if (Match < 0)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.STypeNotFound, new System.Object[]{ProductName, ColumnName, FContext.GetPlatformTypeName(StorageType, false)}));
		    	if (MaxSize < WantSize)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SCannotHoldWantedPrecision, new System.Object[]{ProductName, ColumnName, Name, SysUtils.IntToStr(MaxSize), SysUtils.IntToStr(WantSize)}));
		    	if (! MatchUnicode && WantUnicode)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SCannotHoldUnicodeChars, new System.Object[]{ProductName, ColumnName, Name}));
		    	if (WantMax)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SNoBlobTypeFound, new System.Object[]{ProductName, ColumnName, FContext.GetPlatformTypeName(StorageType, false)}));
		    	throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.STypeNotFound, new System.Object[]{ProductName, ColumnName, FContext.GetPlatformTypeName(StorageType, false)}));
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// Scores integer and decimal descriptions against the bit and digit capacity of the
		  /// column's storage code. A type that fits gains 1000 plus 128 minus the unused bits, so
		  /// the tightest fit wins; digit capacity, auto-increment ability and signedness add 1000
		  /// each. For storage 6 (31 bits, 10 digits, signed), a code-6 type scores 1128+3000=4128,
		  /// a code-18 type 1096+3000=4096.
		  /// </summary>
		  protected internal virtual System.String FindIntegerTypeName(TDBXTableRow ColumnRow, int[] Overrides, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	TDBXDataTypeDescription Desc;
		  	int M;
		  	int C;
		  	int I;
		  	System.Collections.IList Types;
		  	int Match;
		  	System.String Name;
		  	int StorageType;
		  	int Precision;
		  	int MaxPrecision;
		  	bool Signed;
		  	bool AutoIncrement;
		  	bool AutoIncrementable;
		  	bool Match_Signed;
		  	int MatchType;
		  	System.String ProductName;
		  	System.String ColumnName;
		  	StorageType = ColumnRow[12].AsInt32;
		  	Precision = CalcBinaryPrecision(StorageType);
		  	MaxPrecision = CalcDecimalPrecision(StorageType);
		  	Signed = IsSignedInteger(StorageType);
		  	AutoIncrement = ColumnRow[10].GetBoolean(false);
		  	Match = - 1;
		  	MatchType = 0;
		  	Name = null;
		  	AutoIncrementable = false;
		  	Match_Signed = false;
		  	Types = FReader.DataTypes;
		  	for (I = 0, C = Types.Count - 1; I <= C; I++)
		  	{
		  		Desc = (TDBXDataTypeDescription) Types[I];
		  		switch (Desc.DbxDataType)
		  		{
		  			
		  			case (int) 5: 
		  			case (int) 12: 
		  			case (int) 6: 
		  			case (int) 13: 
		  			case (int) 8: 
		  			case (int) 18: 
		  			case (int) 19: 
		  			case (int) 28: 
		  			case (int) 29: 
		  				M = 0;
		  				int TempPrecision;
		  				int DescMaxPrecision;
		  				// A decimal description is treated as 128 bits wide with its ColumnSize as
		  				// digits, so it satisfies the requirements but loses to any fitting
		  				// integer type; for storage 6 it gets 1000+128-97=1031 before the other
		  				// checks.
		  				if (Desc.DbxDataType == (int) 8)
		  				{
		  					TempPrecision = 128;
		  					DescMaxPrecision = (int) Desc.ColumnSize;
		  				}
		  				else 
		  				{
		  					// A type offering an unsigned option is measured by its unsigned
		  					// pairing, for example 6 becomes 13, so 32 bits rather than 31.
		  					int CType = CalcPrecisionColumnType(Desc.DbxDataType, Desc.UnsignedOptionSupported);
		  					TempPrecision = CalcBinaryPrecision(CType);
		  					DescMaxPrecision = CalcDecimalPrecision(CType);
		  				}
		  				if (TempPrecision >= Precision)
		  					M = M + 1000 + 128 - (TempPrecision - Precision);
		  				if (DescMaxPrecision >= MaxPrecision)
		  					M += 1000;
		  				// A type that cannot auto-increment still passes when the column does not
		  				// ask for auto-increment.
		  				if (Desc.AutoIncrementable || ! AutoIncrement)
		  					M += 1000;
		  				// An unsigned-only type fails this requirement for signed storage.
		  				if (! Desc.Unsigned || ! Signed)
		  					M += 1000;
		  				if (Desc.BestMatch)
		  					M += 100;
		  				if (M > Match)
		  				{
		  					Match = M;
		  					MatchType = Desc.DbxDataType;
		  					Name = Desc.TypeName;
		  					AutoIncrementable = Desc.AutoIncrementable;
		  					Match_Signed = ! Desc.Unsigned;
		  				}
		  				break;
		  			}
		  	}
		  	if (Match >= 4000)
		  	{
		  		// When a decimal type is chosen, its precision and scale are forced to the
		  		// storage's digit count and 0, so storage 6 produces overrides {10, 0}.
		  		if (MatchType == (int) 8 && Overrides != null)
		  		{
		  			Overrides[0] = MaxPrecision;
		  			Overrides[1] = 0;
		  		}
		  		Result = Name;
		  	}
		    else if (! FailIfNotFound)
		      Result = null;
		    else
		    {
		    	ProductName = FReader.ProductName;
		    	ColumnName = ColumnRow[3].GetWideString("");
		    	if (Match < 0)
		    		throw ErrorTypeNameNotFound(ColumnRow);
		    	if (! AutoIncrementable && AutoIncrement)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SCannotBeUsedForAutoIncrement, new System.Object[]{ProductName, ColumnName, Name}));
		    	if (! Match_Signed && Signed)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SNoSignedTypeFound, new System.Object[]{ProductName, ColumnName, Name}));
		    	throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SNoTypeWithEnoughPrecision, new System.Object[]{ProductName, ColumnName, Name}));
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// Scores decimal descriptions with three 1000-point requirements: enough precision,
		  /// enough scale and auto-increment ability when needed; the threshold is 3000. The extra
		  /// 4 and 2 favour a type meeting precision over one meeting only scale. A null precision
		  /// or scale becomes -1, which any type meets.
		  /// </summary>
		  protected internal virtual System.String FindDecimalTypeName(TDBXTableRow ColumnRow, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	TDBXDataTypeDescription Desc;
		  	int M;
		  	int C;
		  	int I;
		  	System.Collections.IList Types;
		  	int Match;
		  	System.String Name;
		  	int Precision;
		  	int Scale;
		  	int MaxPrecision;
		  	int MaxScale;
		  	bool AutoIncrement;
		  	System.String ColumnName;
		  	Precision = ColumnRow[5].GetInt32(- 1);
		  	Scale = ColumnRow[6].GetInt32(- 1);
		  	AutoIncrement = ColumnRow[10].GetBoolean(false);
		  	Name = null;
		  	Match = - 1;
		  	Types = FReader.DataTypes;
		  	MaxScale = - 1;
		  	MaxPrecision = - 1;
		  	for (I = 0, C = Types.Count - 1; I <= C; I++)
		  	{
		  		Desc = (TDBXDataTypeDescription) Types[I];
		  		if (Desc.DbxDataType == (int) 8)
		  		{
		  			M = 0;
		  			if (Desc.ColumnSize >= Precision)
		  				M = M + 1000 + 4;
		  			if (Desc.MaximumScale >= Scale)
		  				M = M + 1000 + 2;
		  			if (Desc.AutoIncrementable || ! AutoIncrement)
		  				M += 1000;
		  			if (Desc.BestMatch)
		  				M++;
		  			if (M > Match)
		  			{
		  				Match = M;
		  				Name = Desc.TypeName;
		  				MaxPrecision = (int) Desc.ColumnSize;
		  				MaxScale = Desc.MaximumScale;
		  			}
		  		}
		  	}
		  	// MaxPrecision and MaxScale keep the best candidate's limits, so the error messages
		  	// report what that type can hold.
		  	if (Match >= 3000)
		  		Result = Name;
		    else if (! FailIfNotFound)
		      Result = null;
		    else
		    {
		    	ColumnName = ColumnRow[3].GetWideString("");
		    	if (Match < 0)
		    		throw ErrorTypeNameNotFound(ColumnRow);
		    	if (MaxPrecision < Precision)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SCannotHoldWantedPrecision, new System.Object[]{ColumnName, Name, SysUtils.IntToStr(MaxPrecision), SysUtils.IntToStr(Precision)}));
		    	if (MaxScale < Scale)
		    		throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SCannotHoldWantedScale, new System.Object[]{ColumnName, Name, SysUtils.IntToStr(MaxScale), SysUtils.IntToStr(Scale)}));
		    	throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SCannotBeUsedForAutoIncrement, new System.Object[]{Name, ColumnName}));
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// Scores float descriptions against a default precision of 53 bits for storage 7 and 24
		  /// for storage 27. A parameterized type gets 1000 when its ColumnSize reaches that
		  /// precision; a type without parameters gets 1002 only when its code equals the storage
		  /// code. For storage 27, a parameterized size-53 type scores 1000 and a plain code-27
		  /// type 1002, so the plain one wins.
		  /// </summary>
		  protected internal virtual System.String FindFloatTypeName(TDBXTableRow ColumnRow, int[] Overrides, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	TDBXDataTypeDescription Desc;
		  	int M;
		  	int C;
		  	int I;
		  	System.Collections.IList Types;
		  	int Match;
		  	System.String Name;
		  	long MaxSize;
		  	bool DescHasParms;
		  	bool HasParms;
		  	int StorageType;
		  	System.String ProductName;
		  	System.String ColumnName;
		  	StorageType = ColumnRow[12].AsInt32;
		  	int Precision = GetDefaultFloatPrecision(StorageType);
		  	Match = - 1;
		  	Name = null;
		  	MaxSize = - 1;
		  	HasParms = false;
		  	Types = FReader.DataTypes;
		  	for (I = 0, C = Types.Count - 1; I <= C; I++)
		  	{
		  		Desc = (TDBXDataTypeDescription) Types[I];
		  		if (Desc.DbxDataType == (int) 7 || Desc.DbxDataType == (int) 27)
		  		{
		  			M = 0;
		  			System.String Parameters = Desc.CreateParameters;
		  			DescHasParms = Parameters != null && ((System.String) Parameters).Length > 0;
		  			if (DescHasParms)
		  			{
		  				if (Desc.ColumnSize >= Precision)
		  					M += 1000;
		  			}
		  			else if (Desc.DbxDataType == StorageType)
		  				M = M + 1000 + 2;
		  			if (Desc.BestMatch)
		  				M++;
		  			if (M > Match)
		  			{
		  				Match = M;
		  				Name = Desc.TypeName;
		  				MaxSize = Desc.ColumnSize;
		  				HasParms = DescHasParms;
		  			}
		  		}
		  	}
		  	if (Match >= 1000)
		  	{
		  		// For a parameterized type, a missing or smaller column precision is raised to the
		  		// default through Overrides[0], which replaces ordinal 5 when formatting.
		  		if (HasParms)
		  			if (ColumnRow[5].IsNull() || ColumnRow[5].AsInt32 < Precision)
		  				if (Overrides != null)
		  					Overrides[0] = Precision;
		      Result = Name;
		    }
		    else if (! FailIfNotFound)
		      Result = null;
		    else
		    {
		    	ColumnName = ColumnRow[3].GetWideString("");
		    	ProductName = FReader.ProductName;
		    	if (Match < 0)
		    		throw ErrorTypeNameNotFound(ColumnRow);
		    	throw new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.SCannotHoldWantedPrecision, new System.Object[]{ProductName, ColumnName, Name, SysUtils.IntToStr(MaxSize), SysUtils.IntToStr(Precision)}));
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// An exact code match scores 1100, a code-24 type 1000 as a general fallback, any other
		  /// date/time type 0; BestMatch adds 1, and the threshold 1000 rejects the zero-scored
		  /// types.
		  /// </summary>
		  protected internal virtual System.String FindDateTimeTypeName(TDBXTableRow ColumnRow, bool FailIfNotFound)
		  {
		  	System.String Result;
		  	TDBXDataTypeDescription Desc;
		  	int M;
		  	int C;
		  	int I;
		  	System.Collections.IList Types;
		  	int Match;
		  	System.String Name;
		  	int StorageType;
		  	StorageType = ColumnRow[12].AsInt32;
		  	Match = - 1;
		  	Name = null;
		  	Types = FReader.DataTypes;
		  	for (I = 0, C = Types.Count - 1; I <= C; I++)
		  	{
		  		Desc = (TDBXDataTypeDescription) Types[I];
		  		switch (Desc.DbxDataType)
		  		{
		  			
		  			case (int) 2: 
		  			case (int) 10: 
		  			case (int) 24: 
		  			case (int) 36: 
		  				M = 0;
		  				if (StorageType == Desc.DbxDataType)
		  					M = 1100;
		  				else if (Desc.DbxDataType == (int) 24)
		  					M = 1000;
		  				if (Desc.BestMatch)
		  					M++;
		  				if (M > Match)
		  				{
		  					Match = M;
		  					Name = Desc.TypeName;
		  				}
		  				break;
		  			}
		  	}
		  	if (Match >= 1000)
		  		Result = Name;
		    else if (! FailIfNotFound)
		      Result = null;
		    else
		      throw ErrorTypeNameNotFound(ColumnRow);
		    return Result;
		  }
		  
		  /// <summary>
		  /// Used when copying rows into a rebuilt table: the old column name is read from the
		  /// original row and converted to the new type, as CAST(old AS newtype).
		  /// </summary>
		  protected internal virtual void  MakeSqlColumnTypeCast(System.Text.StringBuilder Buffer, TDBXTable Column)
		  {
		  	TDBXTableRow OriginalColumn;
		  	OriginalColumn = Column.OriginalRow;
		  	Buffer.Append("CAST");
		  	Buffer.Append('(');
		  	MakeSqlIdentifier(Buffer, OriginalColumn[3].GetWideString(null));
		  	Buffer.Append(' ');
		  	Buffer.Append("AS");
		  	Buffer.Append(' ');
		  	MakeSqlDataType(Buffer, Column[4].AsString, Column);
		  	Buffer.Append(')');
		  }
		  
		  /// <summary>
		  /// A key constraint is possible only for an index flagged by column 5 or 6 of its row.
		  /// When descending constraints are unsupported, any index column with column 6 explicitly
		  /// false forces a secondary index. The check moves IndexColumns' cursor, so callers must
		  /// reposition before reading it.
		  /// </summary>
		  protected internal virtual bool  CanCreateIndexAsKey(TDBXTableRow Index, TDBXTable IndexColumns)
		  {
		  	bool Result;
		  	if (! DescendingIndexConstraintsSupported && IndexColumns != null)
		  	{
		  		IndexColumns.First();
		  		for (; IndexColumns.InBounds(); )
		  		{
		  			if (! IndexColumns[6].GetBoolean(true))
		  				return false;
		  			IndexColumns.Next();
		  		}
		  	}
		  	if (! Index[5].GetBoolean(false) && ! Index[6].GetBoolean(false))
		  		Result = false;
		    else 
		      Result = true;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Both branches leave the statement unterminated; the semicolon and newline are added
		  /// here once.
		  /// </summary>
		  protected internal virtual void  MakeSqlCreateIndex(System.Text.StringBuilder Buffer, TDBXTableRow Index, TDBXTable IndexColumns)
		  {
		  	if (CanCreateIndexAsKey(Index, IndexColumns))
		  		MakeSqlCreateKey(Buffer, Index, IndexColumns);
		    else
		      MakeSqlCreateSecondaryIndex(Buffer, Index, IndexColumns);
		    Buffer.Append(';');
		    Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// A non-null column 4 means the index belongs to a constraint, which must be dropped
		  /// with ALTER TABLE rather than DROP INDEX.
		  /// </summary>
		  protected internal virtual void  MakeSqlDropIndex(System.Text.StringBuilder Buffer, TDBXTableRow Index)
		  {
		  	if (! Index[4].IsNull())
		  		MakeSqlDropConstraint(Buffer, Index);
		    else
		      MakeSqlDropSecondaryIndex(Buffer, Index);
		  }
		  
		  /// <summary>
		  /// Produces, for example, ALTER TABLE s.t ADD CONSTRAINT pk PRIMARY KEY followed by the
		  /// column list on the next line; without the column 5 flag the keyword is UNIQUE.
		  /// </summary>
		  protected internal virtual void  MakeSqlCreateKey(System.Text.StringBuilder Buffer, TDBXTableRow Index, TDBXTable IndexColumns)
		  {
		  	MakeSqlCreateConstraint(Buffer, Index);
		  	if (Index[5].GetBoolean(false))
		  	{
		  		Buffer.Append("PRIMARY");
		  		Buffer.Append(' ');
		  		Buffer.Append("KEY");
		  	}
		    else
		    	Buffer.Append("UNIQUE");
		    MakeSqlCreateIndexColumnList(Buffer, IndexColumns);
		  }
		  
		  /// <summary>
		  /// An index row prefers its constraint name in column 4 and falls back to column 3. A nil
		  /// or empty name writes no CONSTRAINT clause at all.
		  /// </summary>
		  protected internal void  MakeSqlConstraintName(System.Text.StringBuilder Buffer, TDBXTableRow Constraint)
		  {
		  	System.String Name = null;
		  	if (System.String.CompareOrdinal(Constraint.DBXTableName, "Indexes") == 0)
		  		Name = Constraint[4].GetWideString(null);
		  	if (DBXPlatform.StringIsNil(Name))
		  		Name = Constraint[3].AsString;
		  	if (! DBXPlatform.StringIsNil(Name))
		  		if (((System.String) Name).Length > 0)
		  		{
		  			Buffer.Append("CONSTRAINT");
		  			Buffer.Append(' ');
		  			MakeSqlIdentifier(Buffer, Name);
		  			Buffer.Append(' ');
		  		}
		  }
		  
		  /// <summary>
		  /// Uses columns 0, 1 and 2 as catalog, schema and table, and ends with a space so the
		  /// caller can append the clause directly.
		  /// </summary>
		  protected internal virtual void  MakeSqlAlterTablePrefix(System.Text.StringBuilder Buffer, TDBXTableRow Item)
		  {
		  	Buffer.Append("ALTER");
		  	Buffer.Append(' ');
		  	Buffer.Append("TABLE");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Item[0].GetWideString(null), Item[1].GetWideString(null), Item[2].GetWideString(null));
		  	Buffer.Append(' ');
		  }
		  
		  /// <summary>
		  /// Columns are emitted in Ordinal order from a sorted view, which is freed afterwards;
		  /// DESC is added only when the reader supports descending index columns and column 6 is
		  /// explicitly false.
		  /// </summary>
		  protected internal virtual void  MakeSqlCreateIndexColumnList(System.Text.StringBuilder Buffer, TDBXTable IndexColumns)
		  {
		  	TDBXTable SortedColumns;
		  	System.String Delimiter;
		  	Buffer.Append('\n');
		  	Buffer.Append("  ");
		  	Buffer.Append('(');
		  	SortedColumns = IndexColumns.CreateTableView("Ordinal");
		  	SortedColumns.First();
		  	Delimiter = "";
		  	for (; SortedColumns.InBounds(); )
		  	{
		  		Buffer.Append(Delimiter);
		  		Delimiter = ", ";
		  		MakeSqlIdentifier(Buffer, SortedColumns[4].GetWideString(null));
		  		if (FReader.DescendingIndexColumnsSupported && ! SortedColumns[6].GetBoolean(true))
		  		{
		  			Buffer.Append(' ');
		  			Buffer.Append("DESC");
		  		}
		  		SortedColumns.Next();
		  	}
		  	object TempObject;
		  	TempObject = SortedColumns;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	SortedColumns = TempObject as TDBXTable;
		  	Buffer.Append(')');
		  }
		  
		  /// <summary>
		  /// The ON table clause is added only when index names are not global, since the name
		  /// alone then does not identify the index.
		  /// </summary>
		  protected internal virtual void  MakeSqlDropSecondaryIndex(System.Text.StringBuilder Buffer, TDBXTableRow Index)
		  {
		  	Buffer.Append("DROP");
		  	Buffer.Append(' ');
		  	Buffer.Append("INDEX");
		  	Buffer.Append(' ');
		  	MakeSqlIdentifier(Buffer, Index[3].GetWideString(null));
		  	if (! IndexNamesGlobal)
		  	{
		  		Buffer.Append(' ');
		  		Buffer.Append("ON");
		  		Buffer.Append(' ');
		  		MakeSqlObjectName(Buffer, Index[0].GetWideString(null), Index[1].GetWideString(null), Index[2].GetWideString(null));
		  	}
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Two passes over the same ordinal-sorted view: local column names from column 4, then
		  /// the referenced table from the first row's columns 5 to 7 and referenced column names
		  /// from column 9. Every row of the key is taken to reference the same table.
		  /// </summary>
		  protected internal void  MakeSqlForeignKeySyntax(System.Text.StringBuilder Buffer, TDBXTableRow ForeignKey, TDBXTable ForeignKeyColumns)
		  {
		  	TDBXTable Columns;
		  	System.String Delimiter;
		  	Buffer.Append("FOREIGN");
		  	Buffer.Append(' ');
		  	Buffer.Append("KEY");
		  	Buffer.Append(' ');
		  	Buffer.Append('(');
		  	Columns = ForeignKeyColumns.CreateTableView("Ordinal");
		  	Columns.First();
		  	Delimiter = "";
		  	for (; Columns.InBounds(); )
		  	{
		  		Buffer.Append(Delimiter);
		  		Delimiter = ", ";
		  		MakeSqlIdentifier(Buffer, Columns[4].GetWideString(null));
		  		Columns.Next();
		  	}
		  	Buffer.Append(')');
		  	Columns.First();
		  	Buffer.Append('\n');
		  	Buffer.Append("  ");
		  	Buffer.Append("REFERENCES");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Columns[5].GetWideString(null), Columns[6].GetWideString(null), Columns[7].GetWideString(null));
		  	Buffer.Append('(');
		  	Columns.First();
		  	Delimiter = "";
		  	for (; Columns.InBounds(); )
		  	{
		  		Buffer.Append(Delimiter);
		  		Delimiter = ", ";
		  		MakeSqlIdentifier(Buffer, Columns[9].GetWideString(null));
		  		Columns.Next();
		  	}
		  	Buffer.Append(')');
		  	object TempObject;
		  	TempObject = Columns;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	Columns = TempObject as TDBXTable;
		  }
		  
		  /// <summary>
		  /// Adds the constraint through ALTER TABLE ... ADD, optionally naming it, then the
		  /// FOREIGN KEY clause, and terminates the statement.
		  /// </summary>
		  protected internal virtual void  MakeSqlCreateForeignKey(System.Text.StringBuilder Buffer, TDBXTableRow ForeignKey, TDBXTable ForeignKeyColumns)
		  {
		  	MakeSqlCreateConstraint(Buffer, ForeignKey);
		  	MakeSqlForeignKeySyntax(Buffer, ForeignKey, ForeignKeyColumns);
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  protected internal virtual void  MakeSqlDropForeignKey(System.Text.StringBuilder Buffer, TDBXTableRow ForeignKey)
		  {
		  	MakeSqlDropConstraint(Buffer, ForeignKey);
		  }
		  
		  /// <summary>
		  /// Produces CREATE TABLE name( with each column definition on its own indented line
		  /// separated by commas, in Ordinal order, then ");". An empty Columns table yields
		  /// "CREATE TABLE name();".
		  /// </summary>
		  internal void  MakeSqlCreateTable(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable Columns)
		  {
		  	TDBXTable SortedColumns;
		  	System.String Delimiter;
		  	System.String NewDelimiter;
		  	Buffer.Append("CREATE");
		  	Buffer.Append(' ');
		  	Buffer.Append("TABLE");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Table[0].GetWideString(null), Table[1].GetWideString(null), Table[2].GetWideString(null));
		  	Buffer.Append('(');
		  	Delimiter = "\n  ";
		  	NewDelimiter = ",\n  ";
		  	SortedColumns = Columns.CreateTableView("Ordinal");
		  	SortedColumns.First();
		  	for (; SortedColumns.InBounds(); )
		  	{
		  		Buffer.Append(Delimiter);
		  		MakeSqlColumnDefinition(Buffer, SortedColumns);
		  		Delimiter = NewDelimiter;
		  		SortedColumns.Next();
		  	}
		  	object TempObject;
		  	TempObject = SortedColumns;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	SortedColumns = TempObject as TDBXTable;
		  	Buffer.Append(')');
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Alters a table in three phases. First it reads the existing defaults, foreign keys,
		  /// indexes and index columns and drops them all. Then it emits the column changes, either
		  /// as one ALTER TABLE or, when that is unsupported or fails, as a full table rebuild.
		  /// Finally it recreates the indexes and foreign keys, with names mapped through
		  /// ColumnMap. All lookups use the original row, because the database still has the old
		  /// names.
		  /// </summary>
		  internal void  MakeSqlAlterTable(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable Columns)
		  {
		  	bool Transaction;
		  	bool Success;
		  	TDBXTableRow OriginalTable;
		  	int SavePoint;
		  	System.String CatalogName;
		  	System.String SchemaName;
		  	System.String TableName;
		  	TDBXProperties ColumnMap;
		  	TDBXTable Defaults;
		  	TDBXTable Indexes;
		  	TDBXTable IndexColumns;
		  	TDBXTable ForeignKeyColumns;
		  	OriginalTable = Table.OriginalRow;
		  	CatalogName = OriginalTable[0].GetWideString(null);
		  	SchemaName = OriginalTable[1].GetWideString(null);
		  	TableName = OriginalTable[2].GetWideString(null);
		  	ColumnMap = ComputeColumnMap(Columns);
		  	Defaults = GetDefaults(CatalogName, SchemaName, TableName);
		  	ForeignKeyColumns = GetForeignKeyColumns(CatalogName, SchemaName, TableName);
		    // Indexes and index columns are read inside a serialized transaction when supported.
		    // Transaction is cleared after Commit, so the finally block rolls back only when a
		    // fetch threw.
		    Transaction = SerializedIsolationSupported;
		  	if (Transaction)
		  		FContext.StartSerializedTransaction();
		  	try
		  	{
		  		Indexes = GetIndexes(CatalogName, SchemaName, TableName);
		  		IndexColumns = GetIndexColumns(CatalogName, SchemaName, TableName);
		  		if (Transaction)
		  			FContext.Commit();
		  		Transaction = false;
		      }
		      finally
		      {
		      	if (Transaction)
		      		FContext.Rollback();
		      }
		    // Generated foreign-key indexes are removed from the lists first, so they are neither
		    // dropped nor recreated separately from their keys.
		    RemoveForeignKeyGeneratedIndexes(Table, Indexes, IndexColumns, ForeignKeyColumns);
		  	DropAllConstraints(Buffer, Defaults, Indexes, ForeignKeyColumns);
		  	Buffer.Append('\n');
		  	Success = AlterTableSupport != 0;
		  	if (Success)
		  	{
		  		// The buffer length is saved so a partial ALTER can be cut off if
		  		// MakeSqlFullAlterTable reports an unsupported change; the replacement then starts
		  		// from clean text.
		  		SavePoint = Buffer.Length;
		  		Success = MakeSqlFullAlterTable(Buffer, Table, Columns);
		  		if (! Success)
		  			Buffer.Length = SavePoint;
		  	}
		  	if (! Success)
		  		MakeSqlTableReplacement(Buffer, Table, Columns);
		  	Buffer.Append('\n');
		  	// Constraints are recreated after the columns change, so they refer to the final
		  	// column names and table.
		  	CreateIndices(Buffer, Table, Indexes, IndexColumns, ColumnMap);
		  	CreateForeignKeys(Buffer, Table, ForeignKeyColumns, ColumnMap);
		  	object TempObject;
		  	TempObject = Indexes;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	Indexes = TempObject as TDBXTable;
		  	TempObject = IndexColumns;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	IndexColumns = TempObject as TDBXTable;
		  	TempObject = Defaults;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	Defaults = TempObject as TDBXTable;
		  	TempObject = ForeignKeyColumns;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	ForeignKeyColumns = TempObject as TDBXTable;
		  	TempObject = ColumnMap;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	ColumnMap = TempObject as TDBXProperties;
		  }
		  
		  /// <summary>
		  /// Every bit of Operation must be set in the support mask. With a mask of 12, operation 4
		  /// and operation 8 pass, while 16 or 12|16 fail.
		  /// </summary>
		  internal bool SupportedTableAlteration(int Operation)
		  {
		  	bool Result;
		  	int Support;
		  	Support = AlterTableSupport;
		  	Result = (Support & Operation) == Operation;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Builds one ALTER TABLE statement covering dropped, added and changed columns and a
		  /// table rename. Each clause is appended only when AlterTableSupport has the matching
		  /// bit; statements that cannot be part of the ALTER are collected and appended after it.
		  /// It returns false when a needed clause is not supported, so the table is rebuilt instead.
		  /// </summary>
		  internal bool MakeSqlFullAlterTable(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable Columns)
		  {
		  	bool Result;
		  	TDBXTableRow ChangeRow;
		  	TDBXTableRow OriginalTable;
		  	TDBXTable ChangeColumns;
		  	int P;
		  	int Q;
		  	int ColumnEnd;
		  	bool Renamed;
		  	System.Text.StringBuilder ExternalStatements;
		  	int Segment;
		  	bool Supported;
		  	Supported = true;
		  	ExternalStatements = null;
		  	// Segment is where the statement starts and P where the clauses start, so an ALTER
		  	// with no clauses can be removed entirely.
		  	Segment = Buffer.Length;
		  	OriginalTable = Table.OriginalRow;
		  	MakeSqlAlterTablePrefix(Buffer, OriginalTable);
		  	P = Buffer.Length;
		  	System.String Delimiter;
		  	System.String NewDelimiter;
		  	Delimiter = "\n  ";
		  	NewDelimiter = ",\n  ";
		  	ChangeColumns = Columns.DeletedRows;
		  	ChangeColumns.First();
		  	for (; ChangeColumns.InBounds(); )
		  	{
		  		// Bit 4 allows dropping columns. When a change is not allowed, the loop still goes
		  		// on, but Supported becomes false and the caller discards this output.
		  		if (SupportedTableAlteration((int) 4))
		  		{
		  			Buffer.Append(Delimiter);
		  			Buffer.Append("DROP");
		  			Buffer.Append(' ');
		  			MakeSqlIdentifier(Buffer, ChangeColumns[3].GetWideString(null));
		  			Delimiter = NewDelimiter;
		  		}
		  		else
		  			Supported = false;
		  		ChangeColumns.Next();
		  	}
		  	ChangeColumns.Close();
		  	ChangeColumns = Columns.InsertedRows;
		  	ChangeColumns.First();
		  	for (; ChangeColumns.InBounds(); )
		  	{
		  		if (SupportedTableAlteration((int) 8))
		  		{
		  			Buffer.Append(Delimiter);
		  			Buffer.Append("ADD");
		  			Buffer.Append(' ');
		  			MakeSqlColumnDefinition(Buffer, ChangeColumns);
		  			// A non-null column 7 requests a position for the new column, which needs bit
		  			// 16.
		  			if (! ChangeColumns[7].IsNull())
		  			{
		  				if (SupportedTableAlteration((int) 16))
		  				{
		  					Buffer.Append(' ');
		  					Buffer.Append("POSITION");
		  					Buffer.Append(' ');
		  					Buffer.Append(ChangeColumns[7].AsInt32);
		  				}
		  				else
		  					Supported = false;
		  			}
		  			Delimiter = NewDelimiter;
		  		}
		  		else
		  			Supported = false;
		  		ChangeColumns.Next();
		  	}
		  	ChangeColumns.Close();
		  	ChangeColumns = Columns.UpdatedRows;
		  	ChangeColumns.First();
		  	for (; ChangeColumns.InBounds(); )
		  	{
		  		// Q and ColumnEnd bracket an ALTER COLUMN fragment, so it can be removed when no
		  		// change clause follows the column name.
		  		Q = Buffer.Length;
		  		Buffer.Append(Delimiter);
		  		Buffer.Append("ALTER");
		  		Buffer.Append(' ');
		  		Buffer.Append("COLUMN");
		  		Buffer.Append(' ');
		  		ChangeRow = ChangeColumns.OriginalRow;
		  		MakeSqlIdentifier(Buffer, ChangeRow[3].AsString);
		  		ColumnEnd = Buffer.Length;
		  		// A change in column 4, 5 or 6 of the column row needs a TYPE clause, bit 512.
		  		if (! ChangeColumns[4].EqualsValue(ChangeRow[4]) || ! ChangeColumns[5].EqualsValue(ChangeRow[5]) || ! ChangeColumns[6].EqualsValue(ChangeRow[6]))
		  		{
		  			if (SupportedTableAlteration((int) 512))
		  			{
		  				Buffer.Append(' ');
		  				Buffer.Append("TYPE");
		  				Buffer.Append(' ');
		  				MakeSqlDataType(Buffer, ChangeColumns[4].AsString, ChangeColumns);
		  			}
		  			else
		  				Supported = false;
		  		}
		  		if (! ChangeColumns[8].EqualsValue(ChangeRow[8]))
		  		{
		  			System.String DefaultValue;
		  			DefaultValue = ChangeColumns[8].GetWideString(null);
		  			// An empty or nil new default drops the default (bit 64); any other value is
		  			// set (bit 32).
		  			if (DBXPlatform.StringIsNil(DefaultValue) || ((System.String) DefaultValue).Length == 0)
		  			{
		  				if (SupportedTableAlteration((int) 64))
		  				{
		  					Buffer.Append(' ');
		  					Buffer.Append("DROP");
		  					Buffer.Append(' ');
		  					Buffer.Append("DEFAULT");
		  				}
		  				else
		  					Supported = false;
		  			}
		  			else if (SupportedTableAlteration((int) 32))
		  			{
		  				Buffer.Append(' ');
		  				Buffer.Append("SET");
		  				Buffer.Append(' ');
		  				MakeSqlDefaultValue(Buffer, DefaultValue, ChangeColumns[4].GetWideString(null));
		  			}
		  			else
		  				Supported = false;
		  		}
		  		if (! ChangeColumns[9].EqualsValue(ChangeRow[9]))
		  		{
		  			// Column 9 explicitly false adds NOT NULL (bit 256); otherwise NULL is added
		  			// (bit 128).
		  			if (! ChangeColumns[9].GetBoolean(true))
		  			{
		  				if (SupportedTableAlteration((int) 256))
		  				{
		  					Buffer.Append(' ');
		  					Buffer.Append("NOT");
		  					Buffer.Append(' ');
		  					Buffer.Append("NULL");
		  				}
		  				else
		  					Supported = false;
		  			}
		  			else if (SupportedTableAlteration((int) 128))
		  			{
		  				Buffer.Append(' ');
		  				Buffer.Append("NULL");
		  			}
		  			else
		  				Supported = false;
		  		}
		  		if (! ChangeColumns[10].EqualsValue(ChangeRow[10]))
		  		{
		  			System.String AutoIncrement;
		  			AutoIncrement = SqlAutoIncrementKeyword;
		  			// Each else belongs to the innermost if, so with a nil or empty keyword
		  			// nothing is written and Supported is unchanged. With a keyword, turning
		  			// auto-increment on needs bit 1024 and turning it off writes DROP plus the
		  			// keyword under bit 2048.
		  			if (! DBXPlatform.StringIsNil(AutoIncrement))
		  				if (((System.String) AutoIncrement).Length > 0)
		  					if (ChangeColumns[10].GetBoolean(false))
		  					{
		  						if (SupportedTableAlteration((int) 1024))
		  						{
		  							Buffer.Append(' ');
		  							Buffer.Append(AutoIncrement);
		  						}
		  						else
		  							Supported = false;
		  					}
		  			else if (SupportedTableAlteration((int) 2048))
		  			{
		  				Buffer.Append(' ');
		  				Buffer.Append("DROP");
		  				Buffer.Append(' ');
		  				Buffer.Append(AutoIncrement);
		  			}
		  			else
		  				Supported = false;
		  		}
		  		if (! ChangeColumns[7].EqualsValue(ChangeRow[7]))
		  			if (SupportedTableAlteration((int) 4096))
		  			{
		  				Buffer.Append(' ');
		  				Buffer.Append("POSITION");
		  				Buffer.Append(' ');
		  				Buffer.Append(ChangeColumns[7].AsInt32);
		  			}
		  			else
		  				Supported = false;
		  		if (! ChangeColumns[3].EqualsValue(ChangeRow[3]))
		  		{
		  			if (SupportedTableAlteration((int) 8192))
		  			{
		  				int Position;
		  				int Pos;
		  				Position = Buffer.Length;
		  				Buffer.Append(' ');
		  				Pos = Buffer.Length;
		  				// A rename that MakeSqlColumnRename cannot write inline would be moved
		  				// from Pos to ExternalStatements and cut from the ALTER. The
		  				// MakeSqlColumnRename shown here always returns true.
		  				Renamed = MakeSqlColumnRename(Buffer, ChangeColumns[3].GetWideString(null), OriginalTable[0].GetWideString(null), OriginalTable[1].GetWideString(null), OriginalTable[2].GetWideString(null), ChangeRow[3].GetWideString(null));
		  				if (! Renamed)
		  				{
		  					ExternalStatements = AddToExternalStatements(ExternalStatements, Buffer, Pos);
		  					Buffer.Length = Position;
		  				}
		  			}
		  			else
		  				Supported = false;
		  		}
		  		// Nothing followed the column name, so the whole fragment and its delimiter are
		  		// removed and the next clause keeps the previous delimiter.
		  		if (ColumnEnd == Buffer.Length)
		  			Buffer.Length = Q;
		  		else 
		  			Delimiter = NewDelimiter;
		  		ChangeColumns.Next();
		  	}
		  	ChangeColumns.Close();
		  	// Any change in catalog, schema or table name is a rename, accepted under bit 1 or bit
		  	// 2; MakeSqlTableRename adds TO only for bit 2.
		  	if (! Table[0].EqualsValue(OriginalTable[0]) || ! Table[1].EqualsValue(OriginalTable[1]) || ! Table[2].EqualsValue(OriginalTable[2]))
		  		if (SupportedTableAlteration((int) 1) || SupportedTableAlteration((int) 2))
		  		{
		  			int Position;
		  			int Pos;
		  			Position = Buffer.Length;
		  			Buffer.Append(Delimiter);
		  			Pos = Buffer.Length;
		  			Renamed = MakeSqlTableRename(Buffer, Table[0].GetWideString(null), Table[1].GetWideString(null), Table[2].GetWideString(null), OriginalTable[0].GetWideString(null), OriginalTable[1].GetWideString(null), OriginalTable[2].GetWideString(null));
		  			if (Renamed)
		  				Delimiter = NewDelimiter;
		  			else
		  			{
		  				ExternalStatements = AddToExternalStatements(ExternalStatements, Buffer, Pos);
		  				Buffer.Length = Position;
		  			}
		  		}
		  		else
		  			Supported = false;
		  	// No clause followed the prefix, so the ALTER TABLE text is cut back to where it
		  	// started.
		  	if (P == Buffer.Length)
		  		Buffer.Length = Segment;
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  	if (ExternalStatements != null)
		  		Buffer.Append(ExternalStatements);
		  	Result = Supported;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Writes RENAME, adds TO when bit 2 is set, then the new qualified name; the old names
		  /// are passed but not written.
		  /// </summary>
		  internal bool MakeSqlTableRename(System.Text.StringBuilder Buffer, System.String CatalogName, System.String SchemaName, System.String TableName, System.String OldCatalogName, System.String OldSchemaName, System.String OldTableName)
		  {
		  	bool Result;
		  	Buffer.Append("RENAME");
		  	if (SupportedTableAlteration((int) 2))
		  	{
		  		Buffer.Append(' ');
		  		Buffer.Append("TO");
		  	}
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, CatalogName, SchemaName, TableName);
		  	Result = true;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Writes TO and the new column name for use after ALTER COLUMN old. It always reports
		  /// success.
		  /// </summary>
		  internal bool MakeSqlColumnRename(System.Text.StringBuilder Buffer, System.String ColumnName, System.String CatalogName, System.String SchemaName, System.String TableName, System.String OldColumnName)
		  {
		  	bool Result;
		  	Buffer.Append("TO");
		  	Buffer.Append(' ');
		  	MakeSqlIdentifier(Buffer, ColumnName);
		  	Result = true;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Writes name, type, optional default, the auto-increment keyword when column 10 is true
		  /// and a keyword exists, then NOT NULL when required. The type is resolved by name from
		  /// column 4, or derived from the row when that is nil.
		  /// </summary>
		  internal void  MakeSqlColumnDefinition(System.Text.StringBuilder Buffer, TDBXTableRow Column)
		  {
		  	MakeSqlIdentifier(Buffer, Column[3].GetWideString(null));
		  	Buffer.Append(' ');
		  	MakeSqlDataType(Buffer, Column[4].GetWideString(null), Column);
		  	MakeSqlDefaultValue(Buffer, Column[8].GetWideString(null), Column[4].GetWideString(null));
		  	if (Column[10].GetBoolean(false))
		  	{
		  		System.String AutoIncrement;
		  		AutoIncrement = SqlAutoIncrementKeyword;
		  		if (! DBXPlatform.StringIsNil(AutoIncrement))
		  			if (((System.String) AutoIncrement).Length > 0)
		  			{
		  				Buffer.Append(' ');
		  				Buffer.Append(AutoIncrement);
		  			}
		  	}
		  	MakeSqlNullable(Buffer, Column);
		  }
		  
		  /// <summary>
		  /// The default text is appended exactly as stored, with no quoting; nil or empty writes
		  /// nothing.
		  /// </summary>
		  internal void  MakeSqlDefaultValue(System.Text.StringBuilder Buffer, System.String DefaultValue, System.String TypeName)
		  {
		  	if (! DBXPlatform.StringIsNil(DefaultValue))
		  		if (((System.String) DefaultValue).Length > 0)
		  		{
		  			Buffer.Append(' ');
		  			Buffer.Append("DEFAULT");
		  			Buffer.Append(' ');
		  			Buffer.Append(DefaultValue);
		  		}
		  }
		  
		  /// <summary>
		  /// Removes the format markers of missing values so the database type is written without
		  /// them. Only the last marker, as ",{n}", and the first, as "({0})", are checked. For
		  /// format X({0},{1}) and values {"10", null}, the result is X({0}); with values {null} it
		  /// is X. A marker at index 0 is not removed, because the check requires Index above zero.
		  /// </summary>
		  internal System.String RemoveMarkersForNullValues(System.String InFormat, System.String[] Values)
		  {
		  	System.String Result;
		  	int I;
		  	System.String Replacement = null;
		  	System.String Format = InFormat;
		  	I = (Values == null ? 0:Values.Length) - 1;
		  	if (I >= 1)
		  		if (DBXPlatform.StringIsNil(Values[I]))
		  		{
		  			Replacement = "," + "{" + SysUtils.IntToStr(I) + "}";
		  			int Index;
		  			Index = Format.IndexOf(Replacement);
		  			if (Index > 0)
		  				Format = Format.Remove(Index, ((System.String) Replacement).Length);
		  		}
		  	if (DBXPlatform.StringIsNil(Values[0]))
		  	{
		  		Replacement = "(" + "{" + SysUtils.IntToStr(0) + "}" + ")";
		  		int Index;
		  		Index = Format.IndexOf(Replacement);
		  		if (Index > 0)
		  			Format = Format.Remove(Index, ((System.String) Replacement).Length);
		  	}
		  	Result = Format;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Builds, but does not throw, the type-not-found error, so callers can write "throw
		  /// ErrorTypeNameNotFound(row)". Column 16 is passed as the unsigned flag for the platform
		  /// type name.
		  /// </summary>
		  internal System.Exception ErrorTypeNameNotFound(TDBXTableRow ColumnRow)
		  {
		  	System.Exception Result;
		  	System.String ProductName;
		  	System.String ColumnName;
		  	int DBXType;
		  	bool IsUInt;
		  	ProductName = FReader.ProductName;
		  	ColumnName = ColumnRow[3].GetWideString("");
		  	DBXType = ColumnRow[12].AsInt32;
		  	IsUInt = ColumnRow[16].GetBoolean();
		  	Result = new TDBXMetaDataError(SysUtils.Format(DBXCommonResStrs.STypeNotFound, new System.Object[]{ProductName, ColumnName, FContext.GetPlatformTypeName(DBXType, IsUInt)}));
		  	return Result;
		  }
		  
		  /// <summary>
		  /// With the unsigned option, codes 5, 6, 18 and 28 become their pairs 12, 13, 19 and 29;
		  /// any other code, or no option, is returned unchanged.
		  /// </summary>
		  internal int CalcPrecisionColumnType(int ColumnType, bool UnsignedOption)
		  {
		  	int Result;
		  	if (! UnsignedOption)
		  		Result = ColumnType;
		    else 
		    {
		    	switch (ColumnType)
		    	{
		    		
		    		case (int) 5: 
		    			Result = 12;
		    			break;
		    		
		    		case (int) 6: 
		    			Result = 13;
		    			break;
		    		
		    		case (int) 18: 
		    			Result = 19;
		    			break;
		    		
		    		case (int) 28: 
		    			Result = 29;
		    			break;
		    		
		    		default: 
		    			Result = ColumnType;
		    			break;
		    		
		    	}
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// Digit capacities for the integer codes, one table the integer finder uses for both the
		  /// column and the candidates; 5 and 12 give 5 digits, 18 gives 19 and 19 gives 20. Any
		  /// other code gives 0, which every candidate meets.
		  /// </summary>
		  internal int CalcDecimalPrecision(int ColumnType)
		  {
		  	int Result;
		  	switch (ColumnType)
		  	{
		  		
		  		case (int) 28: 
		  		case (int) 29: 
		  			Result = 3;
		  			break;
		  		
		  		case (int) 5: 
		  		case (int) 12: 
		  			Result = 5;
		  			break;
		  		
		  		case (int) 6: 
		  		case (int) 13: 
		  			Result = 10;
		  			break;
		  		
		  		case (int) 18: 
		  			Result = 19;
		  			break;
		  		
		  		case (int) 19: 
		  			Result = 20;
		  			break;
		  		
		  		default: 
		  			Result = 0;
		  			break;
		  		
		  	}
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Bit capacities for the integer codes: each signed code (28, 5, 6, 18) is one bit below
		  /// its pair (29, 12, 13, 19), for example 31 versus 32. Any other code gives 0.
		  /// </summary>
		  internal int CalcBinaryPrecision(int ColumnType)
		  {
		  	int Result;
		  	switch (ColumnType)
		  	{
		  		
		  		case (int) 28: 
		  			Result = 7;
		  			break;
		  		
		  		case (int) 29: 
		  			Result = 8;
		  			break;
		  		
		  		case (int) 5: 
		  			Result = 15;
		  			break;
		  		
		  		case (int) 12: 
		  			Result = 16;
		  			break;
		  		
		  		case (int) 6: 
		  			Result = 31;
		  			break;
		  		
		  		case (int) 13: 
		  			Result = 32;
		  			break;
		  		
		  		case (int) 18: 
		  			Result = 63;
		  			break;
		  		
		  		case (int) 19: 
		  			Result = 64;
		  			break;
		  		
		  		default: 
		  			Result = 0;
		  			break;
		  		
		  	}
		  	return Result;
		  }
		  
		  /// <summary>
		  /// The codes listed here are exactly those CalcPrecisionColumnType maps to an unsigned
		  /// pair.
		  /// </summary>
		  internal bool IsSignedInteger(int ColumnType)
		  {
		  	bool Result;
		  	if (ColumnType == (int) 5 || ColumnType == (int) 6 || ColumnType == (int) 18 || ColumnType == (int) 28)
		  		Result = true;
		    else
		    	Result = false;
		    return Result;
		  }
		  
		  /// <summary>
		  /// Code 7 defaults to 53 and code 27 to 24; any other code gives 0, which every
		  /// parameterized float type satisfies.
		  /// </summary>
		  internal int GetDefaultFloatPrecision(int ColumnType)
		  {
		  	int Result;
		  	switch (ColumnType)
		  	{
		  		
		  		case (int) 7: 
		  			Result = 53;
		  			break;
		  			
		  		case (int) 27: 
		  			Result = 24;
		  			break;
		  			
		  		default: 
		  			Result = 0;
		  			break;
		  			
		  	}
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Creates the collector on first use and copies the buffer from StartPosition to its
		  /// end; the caller then shortens Buffer, which moves the text out of the ALTER.
		  /// </summary>
		  internal System.Text.StringBuilder AddToExternalStatements(System.Text.StringBuilder InExternalStatements, System.Text.StringBuilder Buffer, int StartPosition)
		  {
		  	System.Text.StringBuilder Result;
		  	Result = InExternalStatements;
		  	if (Result == null)
		  		Result = new System.Text.StringBuilder();
		  	Result.Append(DBXPlatform.SubString(Buffer, StartPosition));
		  	return Result;
		  }
		  
		  /// <summary>
		  /// The first character must be a letter of a case the database supports for unquoted
		  /// names; the rest may be such letters, ASCII digits or underscore. For example, with
		  /// only upper case supported, "Name" fails on 'a' and is quoted by MakeSqlIdentifier. An
		  /// empty or null name is never valid.
		  /// </summary>
		  internal bool IsValidSqlIdentifier(System.String Identifier)
		  {
		  	bool Result;
		  	Result = true;
		  	bool UpperCase;
		  	bool LowerCase;
		  	UpperCase = FReader.UpperCaseIdentifiersSupported;
		  	LowerCase = FReader.LowerCaseIdentifiersSupported;
		  	if (Identifier == null || Identifier.Length == 0 || ! IsLetter(Identifier[0], UpperCase, LowerCase))
		      Result = false;
		    else 
		    {
		    	int C, I;
		    	char Ch;
		    	I = 1;
		    	for (C = ((System.String) Identifier).Length - 1; I <= C; I++)
		    	{
		    		Ch = Identifier[I];
		    		if (! IsLetter(Ch, UpperCase, LowerCase) && ! IsDigit(Ch) && Ch != '_')
		    		{
		    			Result = false;
		    			break;
		    		}
		    	}
		    }
		    return Result;
		  }
		  
		  /// <summary>
		  /// Reserved words are fetched and stored on the first call and searched by string key in
		  /// column 0 afterwards.
		  /// </summary>
		  internal bool IsReservedWord(System.String Identifier)
		  {
		  	bool Result;
		  	bool Found;
		  	if (FReservedWords == null)
		  		FReservedWords = FReader.MakeStorage(FReader.FetchReservedWords());
		  	Found = FReservedWords.FindStringKey(0, Identifier);
		  	Result = Found;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Only ASCII letters count: 65 to 90 are 'A' to 'Z' and 97 to 122 are 'a' to 'z'; the
		  /// flags decide whether each case is allowed.
		  /// </summary>
		  internal bool IsLetter(char Ch, bool UpperOK, bool LowerOK)
		  {
		  	bool Result;
		  	if (Ch >= 65 && Ch <= 90)
		  		Result = UpperOK;
		    else if (Ch >= 97 && Ch <= 122)
		    	Result = LowerOK;
		    else 
		      Result = false;
		    return Result;
		  }
		  
		  internal bool IsDigit(char Ch)
		  {
		  	bool Result;
		  	Result = Ch >= 48 && Ch <= 57;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Rebuilds the table by creating a new one, copying rows, and dropping the old one.
		  /// Editing is true when the table is being renamed: the new name is then created
		  /// directly. Otherwise the data goes through TEMP_ plus the name. That temporary table is
		  /// renamed back with the SqlRenameTable template when one exists, or else copied into a
		  /// fresh table with the original name and dropped.
		  /// </summary>
		  internal void  MakeSqlTableReplacement(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable Columns)
		  {
		  	TDBXTableRow OldRow;
		  	bool Editing;
		  	OldRow = Table.OriginalRow;
		  	Editing = ! (Table[0].EqualsValue(OldRow[0]) && Table[1].EqualsValue(OldRow[1]) && Table[2].EqualsValue(OldRow[2]));
		  	System.String CatalogName;
		  	System.String SchemaName;
		  	System.String TableName;
		  	System.String NewName;
		  	CatalogName = Table[0].GetWideString(null);
		  	SchemaName = Table[1].GetWideString(null);
		  	TableName = Table[2].GetWideString(null);
		  	NewName = DBXPlatform.C_Conditional(Editing, TableName, "TEMP_" + TableName);
		  	TDBXTable TempColumns;
		  	TDBXTable TempTable;
		  	Buffer.Append('\n');
		  	CreateTempOutputTable(Buffer, Table, Columns, NewName);
		  	Buffer.Append('\n');
		  	InsertValuesFromOldTable(Buffer, Table, Columns, NewName);
		  	Buffer.Append('\n');
		  	MakeSqlDropTable(Buffer, OldRow);
		  	if (! Editing)
		  		if (! DBXPlatform.StringIsNil(SqlRenameTable))
		  			MakeSqlTableRename(Buffer, CatalogName, SchemaName, NewName, TableName);
		  		else 
		  		{
		  			// CopyTable gives the copy an original row named after the temporary table and
		  			// a current row with the real name, so the second copy reads from the
		  			// temporary table and writes to the real one. CopyColumns accepts its rows, so
		  			// their old and new types match and no casts are needed.
		  			TempTable = CopyTable(Table, NewName);
		  			TempColumns = CopyColumns(Columns);
		  			Buffer.Append('\n');
		  			CreateTempOutputTable(Buffer, TempTable, TempColumns, TableName);
		  			Buffer.Append('\n');
		  			InsertValuesFromOldTable(Buffer, TempTable, TempColumns, TableName);
		  			Buffer.Append('\n');
		  			MakeSqlDropTable(Buffer, TempTable.OriginalRow);
		  		}
		  }
		  
		  /// <summary>
		  /// Copies the column rows in Ordinal order into new storage and accepts the changes, so
		  /// each copied row is its own original with no pending edits.
		  /// </summary>
		  internal TDBXTable CopyColumns(TDBXTable ColumnTable)
		  {
		  	TDBXTable Result;
		  	TDBXTable ColumnRows;
		  	TDBXValueType[] ColumnDesc;
		  	ColumnDesc = TDBXMetaDataCollectionColumns.CreateColumnsColumns();
		  	ColumnRows = FContext.CreateTableStorage("Columns", ColumnDesc);
		  	TDBXTable SortedColumns;
		  	SortedColumns = ColumnTable.CreateTableView("Ordinal");
		  	ColumnRows.CopyFrom(SortedColumns);
		  	ColumnRows.AcceptChanges();
		  	object TempObject;
		  	TempObject = SortedColumns;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	SortedColumns = TempObject as TDBXTable;
		  	Result = ColumnRows;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Posts and accepts the row under TempTableName, then sets the name back without
		  /// accepting. The copy thus reports the temporary name as original and the real name as
		  /// current.
		  /// </summary>
		  internal TDBXTable CopyTable(TDBXTableRow Table, System.String TempTableName)
		  {
		  	TDBXTable Result;
		  	TDBXTable TempTable;
		  	TDBXValueType[] TableDesc;
		  	TableDesc = TDBXMetaDataCollectionColumns.CreateTablesColumns();
		  	TempTable = FContext.CreateTableStorage("Tables", TableDesc);
		  	TempTable.Insert();
		  	CopyRow(Table, TempTable, TableDesc != null?TableDesc.Length:0);
		  	System.String OldTableName;
		  	OldTableName = TempTable[2].GetWideString(null);
		  	TempTable[2].AsString = TempTableName;
		  	TempTable.Post();
		  	TempTable.AcceptChanges();
		  	TempTable[2].AsString = OldTableName;
		  	Result = TempTable;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Maps each existing column's old name to its current name; rows without an original row
		  /// are new columns and have no entry. MapColumn treats a missing entry as a dropped
		  /// column.
		  /// </summary>
		  internal TDBXProperties ComputeColumnMap(TDBXTable Columns)
		  {
		  	TDBXProperties Result;
		  	TDBXTableRow OrdinalRow;
		  	TDBXProperties ColumnMap = new TDBXProperties();
		  	TDBXTable ColumnRows;
		  	ColumnRows = Columns.CreateTableView(null);
		  	ColumnRows.First();
		  	for (; ColumnRows.InBounds(); )
		  	{
		  		OrdinalRow = ColumnRows.OriginalRow;
		  		if (OrdinalRow != null)
		  			ColumnMap[OrdinalRow[3].AsString] = ColumnRows[3].AsString;
		  		ColumnRows.Next();
		  	}
		  	object TempObject;
		  	TempObject = ColumnRows;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	ColumnRows = TempObject as TDBXTable;
		  	Result = ColumnMap;
		  	return Result;
		  }
		  
		  internal TDBXTable GetDefaults(System.String CatalogName, System.String SchemaName, System.String TableName)
		  {
		  	TDBXTable Result;
		  	Result = FReader.MakeStorage(FReader.FetchColumnConstraints(CatalogName, SchemaName, TableName));
		  	return Result;
		  }
		  
		  internal TDBXTable GetIndexes(System.String CatalogName, System.String SchemaName, System.String TableName)
		  {
		  	TDBXTable Result;
		  	Result = FReader.MakeStorage(FReader.FetchIndexes(CatalogName, SchemaName, TableName));
		  	return Result;
		  }
		  
		  internal TDBXTable GetIndexColumns(System.String CatalogName, System.String SchemaName, System.String TableName)
		  {
		  	TDBXTable Result;
		  	Result = FReader.MakeStorage(FReader.FetchIndexColumns(CatalogName, SchemaName, TableName, null));
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Collects both foreign keys defined on this table and those in other tables referencing
		  /// it, passing the table as the referenced table in the second fetch. Both must be
		  /// dropped and recreated around the alteration.
		  /// </summary>
		  internal TDBXTable GetForeignKeyColumns(System.String CatalogName, System.String SchemaName, System.String TableName)
		  {
		  	TDBXTable Result;
		  	TDBXTable OtherColumns;
		  	Result = FReader.MakeStorage(FReader.FetchForeignKeyColumns(CatalogName, SchemaName, TableName, null, null, null, null, null));
		  	OtherColumns = FReader.FetchForeignKeyColumns(null, null, null, null, CatalogName, SchemaName, TableName, null);
		  	Result.CopyFrom(OtherColumns);
		  	OtherColumns.Close();
		  	OtherColumns.Free();
		  	Result.AcceptChanges();
		  	return Result;
		  }
		  
		  /// <summary>
		  /// When a suffix exists, an index named after one of this table's foreign keys plus that
		  /// suffix is taken as generated by the key. It is deleted from Indexes, and its columns
		  /// from IndexColumns, so only the key itself is dropped and recreated. For example, key
		  /// "FK1" with suffix S removes index "FK1"+S.
		  /// </summary>
		  internal void  RemoveForeignKeyGeneratedIndexes(TDBXTableRow Table, TDBXTable Indexes, TDBXTable IndexColumns, TDBXTable ForeignKeyColumns)
		  {
		  	System.String Suffix;
		  	Suffix = SqlKeyGeneratedIndexName;
		  	if (! DBXPlatform.StringIsNil(Suffix))
		  	{
		  		TStringList ForeignKeys;
		  		TStringList Removed;
		  		System.String Suffix2;
		  		TDBXTableRow Row;
		  		Row = Table.OriginalRow;
		  		ForeignKeys = new TStringList();
		  		Removed = new TStringList();
		  		ForeignKeyColumns.First();
		  		for (; ForeignKeyColumns.InBounds(); )
		  		{
		  			// Compare treats null values in the table row as matching anything; only rows
		  			// with value 1 in column 10 are counted.
		  			if (Compare(ForeignKeyColumns, 0, Row, 0, 3) && ForeignKeyColumns[10].AsInt32 == 1)
		  				ForeignKeys.Add(ForeignKeyColumns[3].GetWideString("") + Suffix);
		  			ForeignKeyColumns.Next();
		  		}
		  		Indexes.First();
		  		for (; Indexes.InBounds(); )
		  		{
		  			Suffix2 = Indexes[4].GetWideString(null);
		  			if (DBXPlatform.StringIsNil(Suffix2))
		  				Suffix2 = Indexes[3].GetWideString(null);
		  			if (((System.String) Suffix2).EndsWith(Suffix) && ForeignKeys.IndexOf(Suffix2) >= 0)
		  			{
		  				Removed.Add(Indexes[3].GetWideString(""));
		  				Indexes.DeleteRow();
		  			}
		  			Indexes.Next();
		  		}
		  		Indexes.AcceptChanges();
		  		IndexColumns.First();
		  		for (; IndexColumns.InBounds(); )
		  		{
		  			Suffix2 = IndexColumns[3].GetWideString("");
		  			if (((System.String) Suffix2).EndsWith(Suffix) && Removed.IndexOf(Suffix2) >= 0)
		  				IndexColumns.DeleteRow();
		  			IndexColumns.Next();
		  		}
		  		IndexColumns.AcceptChanges();
		  	}
		  }
		  
		  /// <summary>
		  /// Drops column defaults first, then foreign keys with value 1 in column 10, then every
		  /// index. Defaults may be null, but the other two tables are required.
		  /// </summary>
		  internal void  DropAllConstraints(System.Text.StringBuilder Buffer, TDBXTable Defaults, TDBXTable Indexes, TDBXTable ForeignKeys)
		  {
		  	if (Defaults != null)
		  	{
		  		Defaults.First();
		  		for (; Defaults.InBounds(); )
		  		{
		  			MakeSqlDropConstraint(Buffer, Defaults);
		  			Defaults.Next();
		  		}
		  	}
		  	ForeignKeys.First();
		  	for (; ForeignKeys.InBounds(); )
		  	{
		  		if (ForeignKeys[10].GetInt32(0) == 1)
		  			MakeSqlDropForeignKey(Buffer, ForeignKeys);
		  		ForeignKeys.Next();
		  	}
		  	Indexes.First();
		  	for (; Indexes.InBounds(); )
		  	{
		  		MakeSqlDropIndex(Buffer, Indexes);
		  		Indexes.Next();
		  	}
		  }
		  
		  /// <summary>
		  /// Wraps the catalog and schema of Table and the given name in a one-row storage created
		  /// as "Tables", so MakeSqlCreate writes a CREATE TABLE with Columns under that name.
		  /// </summary>
		  internal void  CreateTempOutputTable(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable Columns, System.String TempTableName)
		  {
		  	TDBXTable TempTable;
		  	TempTable = FContext.CreateTableStorage("Tables", TDBXMetaDataCollectionColumns.CreateTablesColumns());
		  	TempTable.First();
		  	TempTable.Insert();
		  	TempTable[0].SetValue(Table[0]);
		  	TempTable[1].SetValue(Table[1]);
		  	TempTable[2].AsString = TempTableName;
		  	TempTable.Post();
		  	MakeSqlCreate(Buffer, TempTable, Columns);
		  	object TempObject;
		  	TempObject = TempTable;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	TempTable = TempObject as TDBXTable;
		  }
		  
		  /// <summary>
		  /// Writes SET, the database's switch, the table name and ON or OFF; without a switch
		  /// nothing is written, so explicit auto-increment values are inserted only where the
		  /// database needs no switch.
		  /// </summary>
		  internal void  SetIdentityInsert(System.Text.StringBuilder Buffer, System.String CatalogName, System.String SchemaName, System.String TableName, bool On)
		  {
		  	System.String Switch;
		  	Switch = SqlAutoIncrementInserts;
		  	if (! DBXPlatform.StringIsNil(Switch))
		  	{
		  		Buffer.Append("SET");
		  		Buffer.Append(' ');
		  		Buffer.Append(Switch);
		  		Buffer.Append(' ');
		  		MakeSqlObjectName(Buffer, CatalogName, SchemaName, TableName);
		  		Buffer.Append(' ');
		  		Buffer.Append(DBXPlatform.C_Conditional(On, "ON", "OFF"));
		  		Buffer.Append(';');
		  		Buffer.Append('\n');
		  	}
		  }
		  
		  /// <summary>
		  /// Leaves the cursor wherever the scan stopped, so callers must call First before reading
		  /// the rows again.
		  /// </summary>
		  internal bool CheckForAutoIncrement(TDBXTable Columns)
		  {
		  	bool Result;
		  	Columns.First();
		  	for (; Columns.InBounds(); )
		  	{
		  		if (Columns[10].GetBoolean(false))
		  			return true;
		  		Columns.Next();
		  	}
		  	Result = false;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Copies data with INSERT INTO target(...) SELECT ... FROM original, both lists in
		  /// Ordinal order. Columns without an original row are new and are left out of both lists.
		  /// A column whose type, size or scale changed is wrapped in a CAST. When any column
		  /// auto-increments, the insert is wrapped in SetIdentityInsert ON and OFF.
		  /// </summary>
		  internal void  InsertValuesFromOldTable(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable Columns, System.String TempTableName)
		  {
		  	TDBXTable SortedColumns;
		  	TDBXTableRow OriginalColumn;
		  	TDBXTableRow OriginalTable;
		  	System.String Delimiter;
		  	System.String CatalogName;
		  	System.String SchemaName;
		  	System.String NewCatalogName;
		  	System.String NewSchemaName;
		  	bool NeedAutoIncrementSet;
		  	SortedColumns = Columns.CreateTableView("Ordinal");
		  	OriginalTable = Table.OriginalRow;
		  	CatalogName = OriginalTable[0].GetWideString(null);
		  	SchemaName = OriginalTable[1].GetWideString(null);
		  	System.String OriginalTableName;
		  	OriginalTableName = OriginalTable[2].GetWideString(null);
		  	NewCatalogName = Table[0].GetWideString(null);
		  	NewSchemaName = Table[1].GetWideString(null);
		  	NeedAutoIncrementSet = CheckForAutoIncrement(SortedColumns);
		  	if (NeedAutoIncrementSet)
		  		SetIdentityInsert(Buffer, NewCatalogName, NewSchemaName, TempTableName, true);
		  	Buffer.Append("INSERT");
		  	Buffer.Append(' ');
		  	Buffer.Append("INTO");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, NewCatalogName, NewSchemaName, TempTableName);
		  	Buffer.Append('(');
		  	SortedColumns.First();
		  	Delimiter = "";
		  	for (; SortedColumns.InBounds(); )
		  	{
		  		OriginalColumn = SortedColumns.OriginalRow;
		  		if (OriginalColumn != null)
		  		{
		  			Buffer.Append(Delimiter);
		  			Delimiter = ",";
		  			MakeSqlIdentifier(Buffer, SortedColumns[3].GetWideString(null));
		  		}
		  		SortedColumns.Next();
		  	}
		  	Buffer.Append(')');
		  	Buffer.Append('\n');
		  	Buffer.Append("  ");
		  	Buffer.Append("SELECT");
		  	Buffer.Append(' ');
		  	SortedColumns.First();
		  	Delimiter = "";
		  	for (; SortedColumns.InBounds(); )
		  	{
		  		OriginalColumn = SortedColumns.OriginalRow;
		  		if (OriginalColumn != null)
		  		{
		  			Buffer.Append(Delimiter);
		  			Delimiter = ",";
		  			// Unchanged columns are selected by their old name; changed ones are cast to
		  			// the new type.
		  			if (SortedColumns[4].EqualsValue(OriginalColumn[4]) && SortedColumns[5].EqualsValue(OriginalColumn[5]) && SortedColumns[6].EqualsValue(OriginalColumn[6]))
		  				MakeSqlIdentifier(Buffer, OriginalColumn[3].GetWideString(null));
		  			else 
		  				MakeSqlColumnTypeCast(Buffer, SortedColumns);
		  		}
		  		SortedColumns.Next();
		  	}
		  	object TempObject;
		  	TempObject = SortedColumns;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	SortedColumns = TempObject as TDBXTable;
		  	Buffer.Append(' ');
		  	Buffer.Append("FROM");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, CatalogName, SchemaName, OriginalTableName);
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  	if (NeedAutoIncrementSet)
		  		SetIdentityInsert(Buffer, NewCatalogName, NewSchemaName, TempTableName, false);
		  }
		  
		  internal void  MakeSqlDropTable(System.Text.StringBuilder Buffer, TDBXTableRow Table)
		  {
		  	Buffer.Append("DROP");
		  	Buffer.Append(' ');
		  	Buffer.Append("TABLE");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Table[0].GetWideString(null), Table[1].GetWideString(null), Table[2].GetWideString(null));
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Replaces the marker followed by the parameter name, only within the text added from
		  /// Start. An empty replacement also removes the dot after the marker, so a template like
		  /// marker+CATALOG_NAME+"." + marker+TABLE_NAME loses its catalog part cleanly.
		  /// </summary>
		  internal void  ReplaceParameter(System.Text.StringBuilder Buffer, int Start, System.String InParameter, System.String Replacement)
		  {
		  	System.String Parameter;
		  	Parameter = InParameter;
		  	System.String Marker;
		  	Marker = FReader.SqlDefaultParameterMarker;
		  	Parameter = Marker + Parameter;
		  	if (DBXPlatform.StringIsNil(Replacement) || ((System.String) Replacement).Length == 0)
		  		Parameter += ".";
		  	Buffer.Replace(Parameter, Replacement, Start, Buffer.Length - Start);
		  }
		  
		  /// <summary>
		  /// Fills the database's rename template; NEW_SCHEMA_NAME receives the same schema, so the
		  /// table moves only by name. Markers are replaced longest-prefix-safe, because each name
		  /// follows the marker directly.
		  /// </summary>
		  internal void  MakeSqlTableRename(System.Text.StringBuilder Buffer, System.String CatalogName, System.String SchemaName, System.String TableName, System.String NewTableName)
		  {
		  	int Start;
		  	Start = Buffer.Length;
		  	Buffer.Append(SqlRenameTable);
		  	ReplaceParameter(Buffer, Start, "CATALOG_NAME", CatalogName);
		  	ReplaceParameter(Buffer, Start, "SCHEMA_NAME", SchemaName);
		  	ReplaceParameter(Buffer, Start, "TABLE_NAME", TableName);
		  	ReplaceParameter(Buffer, Start, "NEW_SCHEMA_NAME", SchemaName);
		  	ReplaceParameter(Buffer, Start, "NEW_TABLE_NAME", NewTableName);
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Copies the first Columns values by ordinal, so both rows must share that column order.
		  /// </summary>
		  internal void  CopyRow(TDBXTableRow Source, TDBXTable Target, int Columns)
		  {
		  	int I;
		  	for (I = 0; I < Columns; I++)
		  		Target[I].SetValue(Source[I]);
		  }
		  
		  /// <summary>
		  /// Compares Columns consecutive values from the two start ordinals; a null in Row matches
		  /// anything, so a partly qualified row still matches.
		  /// </summary>
		  internal bool Compare(TDBXTable Table, int InStart, TDBXTableRow Row, int InRowStart, int Columns)
		  {
		  	bool Result;
		  	int I;
		  	int Start, RowStart;
		  	Start = InStart;
		  	RowStart = InRowStart;
		  	for (I = 0; I < Columns; I++)
		  	{
		  		if (! (Row[RowStart].IsNull() || Table[Start].EqualsValue(Row[RowStart])))
		  			return false;
		  		Start++;
		  		RowStart++;
		  	}
		  	Result = true;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Unlike Compare, nulls get no special treatment: the first Columns values must be
		  /// equal, which groups rows of one constraint.
		  /// </summary>
		  internal bool SameConstraint(TDBXTable Table, TDBXTableRow Row, int Columns)
		  {
		  	bool Result;
		  	int I;
		  	Result = true;
		  	for (I = 0; I < Columns; I++)
		  	{
		  		if (! Table[I].EqualsValue(Row[I]))
		  		{
		  			Result = false;
		  			break;
		  		}
		  	}
		  	return Result;
		  }
		  
		  /// <summary>
		  /// When Item names the table as it was, it is pointed at the table's current catalog,
		  /// schema and name, so recreated constraints follow a rename.
		  /// </summary>
		  internal void  MapTable(TDBXTable Item, TDBXTableRow Table)
		  {
		  	TDBXTableRow OriginalTable;
		  	OriginalTable = Table.OriginalRow;
		  	if (Compare(Item, 0, OriginalTable, 0, 3))
		  	{
		  		Item[0].SetValue(Table[0]);
		  		Item[1].SetValue(Table[1]);
		  		Item[2].SetValue(Table[2]);
		  	}
		  }
		  
		  /// <summary>
		  /// Maps one column reference in Parts: the three identity values IdColumns before
		  /// ColIndex must name the altered table, as it was. Once a dropped column has been found,
		  /// or ColIndex is negative, nothing is done. A column missing from ColumnMap is returned
		  /// as dropped; otherwise its name and table identity are replaced with the current ones.
		  /// </summary>
		  internal System.String MapColumn(TDBXTable Parts, TDBXTableRow Table, TDBXProperties ColumnMap, int ColIndex, int IdColumns, System.String DroppedColumn)
		  {
		  	System.String Result;
		  	TDBXTableRow OrigTable;
		  	System.String OriginalName;
		  	System.String MappedName;
		  	if (DBXPlatform.StringIsNil(DroppedColumn) && ColIndex >= 0)
		  	{
		  		OrigTable = Table.OriginalRow;
		  		if (Compare(Parts, ColIndex - IdColumns, OrigTable, 0, 3))
		  		{
		  			OriginalName = Parts[ColIndex].AsString;
		  			MappedName = ColumnMap[OriginalName];
		  			if (DBXPlatform.StringIsNil(MappedName))
		  				return OriginalName;
		  			Parts[ColIndex].SetWideString(MappedName);
		  			Parts[ColIndex - IdColumns + 0].SetValue(Table[0]);
		  			Parts[ColIndex - IdColumns + 1].SetValue(Table[1]);
		  			Parts[ColIndex - IdColumns + 2].SetValue(Table[2]);
		  		}
		  	}
		  	Result = DroppedColumn;
		  	return Result;
		  }
		  
		  /// <summary>
		  /// Groups ConstraintColumns into constraints by their first IdColumns values and writes
		  /// one create statement per group. Header values come from Constraints when given, which
		  /// must be in the same order, or else from the first column row of each group. Items
		  /// holds one reused row. A group referring to a dropped column is written as a "//" line
		  /// with the cannot-recreate message instead of SQL.
		  /// </summary>
		  internal void  CreateConstraints(System.Text.StringBuilder Buffer, TDBXValueType[] Columns, TDBXTable Constraints, TDBXTable ConstraintColumns, System.String CollectionName, int IdColumns, int ItemColumns, int PartColumns, TDBXTableRow Table, TDBXProperties ColumnMap, int ColIndex1, int ColIndex2)
		  {
		  	bool NotEOF;
		  	bool NotEOF2;
		  	TDBXTable Items;
		  	TDBXTable Parts;
		  	System.String DroppedColumn;
		  	Items = FContext.CreateTableStorage(CollectionName, Columns);
		  	Parts = FContext.CreateTableStorage(ConstraintColumns.DBXTableName, ConstraintColumns.CopyColumns());
		  	DroppedColumn = null;
		  	Items.First();
		  	Items.Insert();
		  	Items.Post();
		  	NotEOF2 = true;
		  	TDBXTable PrimaryKeys = ConstraintColumns;
		  	if (Constraints != null)
		  	{
		  		PrimaryKeys = Constraints;
		  		NotEOF2 = Constraints.First();
		  	}
		  	NotEOF = ConstraintColumns.First();
		  	for (; NotEOF && NotEOF2; )
		  	{
		  		CopyRow(PrimaryKeys, Items, ItemColumns);
		  		Parts.Clear();
		  		// The inner loop consumes column rows while they belong to the current header, so
		  		// the outer loop resumes at the next constraint's first row.
		  		for (; NotEOF && SameConstraint(ConstraintColumns, Items, IdColumns); NotEOF = ConstraintColumns.Next())
		  		{
		  			Parts.First();
		  			Parts.Insert();
		  			CopyRow(ConstraintColumns, Parts, PartColumns);
		  			DroppedColumn = MapColumn(Parts, Table, ColumnMap, ColIndex1, IdColumns, DroppedColumn);
		  			DroppedColumn = MapColumn(Parts, Table, ColumnMap, ColIndex2, IdColumns, DroppedColumn);
		  			Parts.Post();
		  		}
		  		if (Constraints != null)
		  			NotEOF2 = Constraints.Next();
		  		if (DBXPlatform.StringIsNil(DroppedColumn))
		  		{
		  			MapTable(Items, Table);
		  			MakeSqlCreate(Buffer, Items, Parts);
		  		}
		  		else 
		  		{
		  			Buffer.Append("//");
		  			Buffer.Append(' ');
		  			Buffer.Append(SysUtils.Format(DBXCommonResStrs.SCannotRecreateConstraint, new System.Object[]{Items[IdColumns - 1].AsString, DroppedColumn}));
		  			Buffer.Append('\n');
		  			// Reset so the next constraint is checked afresh.
		  			DroppedColumn = null;
		  		}
		  	}
		  	object TempObject;
		  	TempObject = Items;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	Items = TempObject as TDBXTable;
		  	TempObject = Parts;
		  	SysUtils.FreeAndNil(ref TempObject);
		  	Parts = TempObject as TDBXTable;
		  }
		  
		  internal void  CreateIndices(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable Indexes, TDBXTable IndexColumns, TDBXProperties ColumnMap)
		  {
		  	TDBXValueType[] Columns;
		  	Columns = TDBXMetaDataCollectionColumns.CreateIndexesColumns();
		  	// Indexes supply their own header rows: four identity columns, seven item and part
		  	// values, and the column name at part ordinal 4.
		  	CreateConstraints(Buffer, Columns, Indexes, IndexColumns, "Indexes", (int) 4, (int) 7, (int) 7, Table, ColumnMap, 4, -1);
		  }
		  
		  internal void  CreateForeignKeys(System.Text.StringBuilder Buffer, TDBXTableRow Table, TDBXTable ForeignKeyColumns, TDBXProperties ColumnMap)
		  {
		  	TDBXValueType[] Columns;
		  	Columns = TDBXMetaDataCollectionColumns.CreateForeignKeysColumns();
		  	// Foreign-key headers come from the column rows themselves. Ordinals 4 and 9 are
		  	// mapped with identities at 0 and 5, so both the referencing and the referenced side
		  	// follow renames of this table.
		  	CreateConstraints(Buffer, Columns, null, ForeignKeyColumns, "ForeignKeys", (int) 4, (int) 4, (int) 11, Table, ColumnMap, 4, 9);
		  }
		  
		  /// <summary>
		  /// UNIQUE is written when column 5 or 6 is true. DESC is written when the reader supports
		  /// descending indexes and column 7 is explicitly false. The index is then created on the
		  /// table from columns 0 to 2, and the caller adds the terminator.
		  /// </summary>
		  internal void  MakeSqlCreateSecondaryIndex(System.Text.StringBuilder Buffer, TDBXTableRow Index, TDBXTable IndexColumns)
		  {
		  	Buffer.Append("CREATE");
		  	Buffer.Append(' ');
		  	if (Index[6].GetBoolean(false) || Index[5].GetBoolean(false))
		  	{
		  		Buffer.Append("UNIQUE");
		  		Buffer.Append(' ');
		  	}
		  	if (FReader.DescendingIndexSupported && ! Index[7].GetBoolean(true))
		  	{
		  		Buffer.Append("DESC");
		  		Buffer.Append(' ');
		  	}
		  	Buffer.Append("INDEX");
		  	Buffer.Append(' ');
		  	MakeSqlIdentifier(Buffer, Index[3].GetWideString(null));
		  	Buffer.Append(' ');
		  	Buffer.Append("ON");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Index[0].GetWideString(null), Index[1].GetWideString(null), Index[2].GetWideString(null));
		  	MakeSqlCreateIndexColumnList(Buffer, IndexColumns);
		  }
		  
		  /// <summary>
		  /// Writes the ALTER TABLE prefix, ADD and an optional CONSTRAINT name; the caller appends
		  /// the constraint body.
		  /// </summary>
		  internal void  MakeSqlCreateConstraint(System.Text.StringBuilder Buffer, TDBXTableRow Constraint)
		  {
		  	MakeSqlAlterTablePrefix(Buffer, Constraint);
		  	Buffer.Append("ADD");
		  	Buffer.Append(' ');
		  	MakeSqlConstraintName(Buffer, Constraint);
		  }
		  
		  /// <summary>
		  /// Picks the constraint name the same way as MakeSqlConstraintName, but always writes
		  /// DROP CONSTRAINT, even when the name is nil.
		  /// </summary>
		  internal void  MakeSqlDropConstraint(System.Text.StringBuilder Buffer, TDBXTableRow Constraint)
		  {
		  	MakeSqlAlterTablePrefix(Buffer, Constraint);
		  	System.String Name = null;
		  	if (System.String.CompareOrdinal(Constraint.DBXTableName, "Indexes") == 0)
		  		Name = Constraint[4].GetWideString(null);
		  	if (DBXPlatform.StringIsNil(Name))
		  		Name = Constraint[3].AsString;
		  	Buffer.Append("DROP");
		  	Buffer.Append(' ');
		  	Buffer.Append("CONSTRAINT");
		  	Buffer.Append(' ');
		  	MakeSqlIdentifier(Buffer, Name);
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Column 3 holds the full view statement, which is appended verbatim and terminated.
		  /// </summary>
		  internal void  MakeSqlCreateView(System.Text.StringBuilder Buffer, TDBXTableRow View, TDBXTable Columns)
		  {
		  	Buffer.Append(View[3].GetWideString(null));
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Turns the stored CREATE statement into an ALTER one by replacing its first six
		  /// characters, checked case-insensitively. For example, "create view v as select 1"
		  /// becomes "ALTER view v as select 1"; a definition not starting with CREATE throws.
		  /// </summary>
		  internal void  MakeSqlAlterView(System.Text.StringBuilder Buffer, TDBXTableRow View, TDBXTable Columns)
		  {
		  	System.String Definition;
		  	Definition = View[3].GetWideString(null);
		  	Definition = SysUtils.Trim(Definition);
		  	if (Definition == null || Definition.Length < 6 || System.String.CompareOrdinal(SysUtils.WideUpperCase(Definition.Substring(0, 6)), "CREATE") != 0)
		  		throw new TDBXMetaDataError(DBXCommonResStrs.SWrongViewDefinition);
		  	Buffer.Append("ALTER");
		  	Buffer.Append(Definition.Substring(6));
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  internal void  MakeSqlDropView(System.Text.StringBuilder Buffer, TDBXTableRow View)
		  {
		  	Buffer.Append("DROP");
		  	Buffer.Append(' ');
		  	Buffer.Append("VIEW");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, View[0].AsString, View[1].AsString, View[2].AsString);
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Writes CREATE SYNONYM with the synonym name from columns 0 to 2 and the target object
		  /// from columns 3 to 5.
		  /// </summary>
		  internal void  MakeSqlCreateSynonym(System.Text.StringBuilder Buffer, TDBXTableRow Synonym, TDBXTable Columns)
		  {
		  	Buffer.Append("CREATE");
		  	Buffer.Append(' ');
		  	Buffer.Append("SYNONYM");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Synonym[0].GetWideString(null), Synonym[1].GetWideString(null), Synonym[2].GetWideString(null));
		  	Buffer.Append(' ');
		  	Buffer.Append("FOR");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Synonym[3].GetWideString(null), Synonym[4].GetWideString(null), Synonym[5].GetWideString(null));
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }
		  
		  /// <summary>
		  /// Synonyms are altered by dropping the old name from OriginalRow and creating the new
		  /// definition.
		  /// </summary>
		  internal void  MakeSqlAlterSynonym(System.Text.StringBuilder Buffer, TDBXTableRow Synonym, TDBXTable Columns)
		  {
		  	MakeSqlDropSynonym(Buffer, Synonym.OriginalRow);
		  	MakeSqlCreateSynonym(Buffer, Synonym, Columns);
		  }
		  
		  internal void  MakeSqlDropSynonym(System.Text.StringBuilder Buffer, TDBXTableRow Synonym)
		  {
		  	Buffer.Append("DROP");
		  	Buffer.Append(' ');
		  	Buffer.Append("SYNONYM");
		  	Buffer.Append(' ');
		  	MakeSqlObjectName(Buffer, Synonym[0].GetWideString(null), Synonym[1].GetWideString(null), Synonym[2].GetWideString(null));
		  	Buffer.Append(';');
		  	Buffer.Append('\n');
		  }

		/// <summary>
		/// Runs the class constructor of the DBXMetaDataWriter unit type before this class is used,
		/// so whatever that type initializes is ready first.
		/// </summary>
		static TDBXBaseMetaDataWriter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataWriter).TypeHandle);
		}
	}
}
