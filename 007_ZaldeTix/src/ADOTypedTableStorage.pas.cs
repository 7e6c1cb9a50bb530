/*
 * A strongly typed ADO.NET table with one string column of reserved words, paired with a row class
 * that reads and writes that column through the table's cached column field. The constructor
 * builds the column in InitClass, and NewRowFromBuilder makes every row the table creates a
 * TReservedWordsRow, so the row constructor's cast of Table to TReservedWordsTable holds for them.
 * Clone looks up the column again by name in the copy. Both static constructors first run the
 * class constructor of the ADOTypedTableStorage unit class.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Delphi= Elrevia.Delphi;

namespace ZaldeTix
{
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TReservedWordsTable : DataTable
  {
    
    internal DataColumn FColumnReservedWord;
    public TReservedWordsTable()
      : base()
    {
      TableName = "ReservedWords";
      // Column setup sits between BeginInit and EndInit, so the schema is only finalised once the
      // column has been added.
      BeginInit();
      InitClass();
      EndInit();
    }
    #region ClassMethodDecls
    
    public override DataTable Clone()
    {
      TReservedWordsTable dataSetSchema = (TReservedWordsTable) (base.Clone());
      dataSetSchema.InitVariables();
      return dataSetSchema;
    }
    public TReservedWordsRow NewReservedWordsRow()
    {
      return (TReservedWordsRow) (NewRow());
    }
    public void RemoveReservedWordsRow(TReservedWordsRow Row)
    {
      Rows.Remove(Row);
    }
    public virtual IEnumerator GetEnumerator()
    {
      return Rows.GetEnumerator();
    }
    public void AddReservedWordsRow(TReservedWordsRow Row)
    {
      Rows.Add(Row);
    }
    /// <summary>
    /// NewReservedWordsRow returns a detached row tied to this table's schema; it joins Rows only
    /// through the AddReservedWordsRow call below.
    /// </summary>
    public void AddReservedWordsRow(String  ReservedWord)
    {
      TReservedWordsRow Row = (TReservedWordsRow) (NewReservedWordsRow());
      Row.ReservedWord = ReservedWord;
      AddReservedWordsRow(Row);
    }
    protected override DataTable CreateInstance()
    {
      DataTable dataSetSchema = new TReservedWordsTable();
      return dataSetSchema;
    }
    protected override DataRow NewRowFromBuilder(DataRowBuilder Builder)
    {
      DataRow dataSetSchema = new TReservedWordsRow(Builder);
      return dataSetSchema;
    }
    protected override  Type GetRowType()
    {
      Type dataSetSchema = typeof(TReservedWordsRow);
      return dataSetSchema;
    }
    protected TReservedWordsRow GetItem(int Index)
    {
      return (TReservedWordsRow) (Rows[Index]);
    }
    protected int GetCount()
    {
      return Rows.Count;
    }
    internal void InitClass()
    {
      FColumnReservedWord = new DataColumn("ReservedWord", typeof(String));
      // The caption text is loaded from a resource string, not taken from the column name.
      FColumnReservedWord.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXMetaDataReader), "ZaldeTix.DBXMetaDataReader:SReservedWord");
      Columns.Add(FColumnReservedWord);
    }
    internal void InitVariables()
    {
      // The name must match the one InitClass uses, or the lookup yields null and every row
      // accessor fails.
      FColumnReservedWord = Columns[ "ReservedWord"];
    }
    #endregion
    #region ClassProperties
    [Browsable(false)]

    public DataColumn ReservedWordColumn
    {
      get
      {
        return FColumnReservedWord;
      }
    }
    [Browsable(false)]

    public int Count
    {
      get
      {
        return GetCount();
      }
    }
    [Browsable(false)]

    public TReservedWordsRow this[int Index]
    {
      get
      {
        // An index outside 0..Count-1 throws from the Rows indexer.
        return (TReservedWordsRow) (GetItem(Index));
      }
    }
    #endregion
    static TReservedWordsTable()
    {
      // RunClassConstructor runs that type's static constructor at most once, so further calls
      // from either class do nothing.
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
  
  [TUnitNameAttribute("ZaldeTix.ADOTypedTableStorage")]
  public class TReservedWordsRow : DataRow
  {
    
    internal TReservedWordsTable FTableReservedWords;
    public TReservedWordsRow(DataRowBuilder Builder)
      : base(Builder)
    {
      // Caching the owning table lets each accessor reach ReservedWordColumn without casting Table
      // again.
      FTableReservedWords = (TReservedWordsTable) (Table);
    }
    #region ClassMethodDecls
    
    public bool IsReservedWordNull()
    {
      return IsNull(FTableReservedWords.ReservedWordColumn);
    }
    public void SetReservedWordNull()
    {
      this[FTableReservedWords.ReservedWordColumn] = DBNull.Value;
    }
    protected internal String GetReservedWord()
    {
      // A DBNull value makes this cast throw, so check IsReservedWordNull first.
      return (String) (this[FTableReservedWords.ReservedWordColumn]);
    }
    protected internal void SetReservedWord(String NewValue)
    {
      this[FTableReservedWords.ReservedWordColumn] = NewValue;
    }
    #endregion
    #region ClassProperties
    [Browsable(false)]

    public String  ReservedWord
    {
      get
      {
        return GetReservedWord();
      }
      set
      {
        SetReservedWord(value);
      }
    }
    #endregion
    static TReservedWordsRow()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ADOTypedTableStorage).TypeHandle);
    }
  }
}
