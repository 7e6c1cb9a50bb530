namespace Elrevia.Vcl.Design.DsnDb {
  using System;
  using System.Runtime.CompilerServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Elrevia.Vcl.Db;
  using Elrevia.Vcl.Design.DSDesign;
  using Elrevia.Vcl.SysUtils;
  using Elrevia.Vcl.Windows;
  using Elrevia.Vcl.Messages;
  public class Unit {
    [TResourceKeyString()]
    public const string SNoMasterFields = "Elrevia.Vcl.Design.DsnDb:SNoMasterFields";
    [TResourceKeyString()]
    public const string SParamsFields = "Elrevia.Vcl.Design.DsnDb:SParamsFields";

    public static void Initialize() {
    }
    
    /// <summary>
    /// The dependency units are forced to initialize in this order before Initialize runs; the
    /// design-time interfaces and dataset designer units come before anything in this unit uses
    /// them.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Db.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DSDesign.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DSDefine.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.TreeIntf.Unit).TypeHandle);
      Initialize();
    }
  }
}

namespace Elrevia.Vcl.Design.DbxCtrlsReg {
  using System;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Db;
  using Elrevia.Vcl.Design.ColnEdit;
  using Elrevia.Vcl.Design.DesignEditors;
  using Elrevia.Vcl.Design.DesignIntf;
  using Elrevia.Vcl.Design.DsnDBCst;
  using Elrevia.Vcl.Design.FldEdit;
  using Elrevia.Vcl.Design.FldLinks;
  using Elrevia.Vcl.Design.FldProp;
  using Elrevia.Vcl.Design.SqlEdit;
  using Elrevia.Vcl.Design.StrEdit;
  using Elrevia.Vcl.SqlExpr;
  using Elrevia.Vcl.SysUtils;
  using System.Runtime.CompilerServices;
  /// <summary>
  /// The order of these values matters only to code that compares or stores them by number; adding
  /// a member at the end keeps the existing values.
  /// </summary>
  public enum TPropertyType : byte {
    typeSortFields = 0,
    typeCommandText = 1,
    typeKeyNames = 2,
    typeDriverName = 3,
    typeConnectionName = 4,
    typeTableName = 5,
    typeProcedureName = 6,
    typeIndexName = 7,
    typePackageName = 8,
  }
  public class Unit {
    [TResourceKeyString()]
    public const string cConnectionSprigPrefix = "Elrevia.Vcl.Design.DbxCtrlsReg:cConnectionSprigPrefix";
    [TResourceKeyString()]
    public const string SDlgOpenCaption = "Elrevia.Vcl.Design.DbxCtrlsReg:TSQLMonitorFileNameProperty.Edit:SDlgOpenCaption";
    /// <summary>
    /// The index of each name is taken as a dataset kind, so the order must stay Query, Table,
    /// StoredProc for the lookups to match.
    /// </summary>
    internal static readonly string[] DataSetKindNames = new string[] { "Query", "Table", "StoredProc" };
    
    /// <summary>
    /// Adds the SQL components to the palette, then binds the editors. A property editor registered
    /// with a component class applies only to that class and its descendants. The registrations
    /// made against TCustomSQLDataSet therefore reach the dataset, query, table and stored
    /// procedure alike.
    /// </summary>
    public static void Register() {
      Elrevia.Vcl.Classes.Unit.RegisterComponents(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit), "Elrevia.Vcl.Design.DsnDBCst:srSQL"), new ClassReference[] {
          Elrevia.Vcl.SqlExpr.TSQLConnection.__n283b035ca0895abfb752d3f5.__nb235c1e93c71e7796b98d39c,
          Elrevia.Vcl.SqlExpr.TSQLDataSet.__n20b866a4f85beecc5425c29e.__nb235c1e93c71e7796b98d39c,
          Elrevia.Vcl.SqlExpr.TSQLQuery.__n6d4b95db4ec34bcc5e46074e.__nb235c1e93c71e7796b98d39c,
          Elrevia.Vcl.SqlExpr.TSQLStoredProc.__nf6a0b99c1dbcc7831691a575.__nb235c1e93c71e7796b98d39c,
          Elrevia.Vcl.SqlExpr.TSQLTable.__n108613982a265c6755804a29.__nb235c1e93c71e7796b98d39c});
      // The monitor is registered on the same palette page in its own call; the page name comes
      // from the same resource key as above.
      Elrevia.Vcl.Classes.Unit.RegisterComponents(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit), "Elrevia.Vcl.Design.DsnDBCst:srSQL"), new ClassReference[] {
          Elrevia.Vcl.SqlExpr.TSQLMonitor.__n8a459164903e4f79d60f7179.__nb235c1e93c71e7796b98d39c});
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLMonitor.__n8a459164903e4f79d60f7179.__nb235c1e93c71e7796b98d39c, "FileName", TSQLMonitorFileNameProperty.r.bf);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLConnection.__n283b035ca0895abfb752d3f5.__nb235c1e93c71e7796b98d39c, "DriverName", TSQLDriversProperty.n.bb);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLConnection.__n283b035ca0895abfb752d3f5.__nb235c1e93c71e7796b98d39c, "ConnectionName", TSQLConnectionsProperty.o.bc);
      // Params is a string list, so it is edited as name and value pairs rather than as free text.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Classes.TStrings), Elrevia.Vcl.SqlExpr.TSQLConnection.__n283b035ca0895abfb752d3f5.__nb235c1e93c71e7796b98d39c, "Params", Elrevia.Vcl.Design.StrEdit.TValueListProperty.__ncf4fd1467a855778f5f5d15a.__nb235c1e93c71e7796b98d39c);
      // A null class and an empty property name bind this editor to every TParams property on any
      // component, not just the SQL datasets.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(Elrevia.Vcl.Db.TParams), null, "", TQueryParamsProperty.ab.bp);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TCustomSQLDataSet.__n70b6c64b609ac33ea7bd4ec3.__nb235c1e93c71e7796b98d39c, "CommandText", TSQLEditProperty.j.ax);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.__n108613982a265c6755804a29.__nb235c1e93c71e7796b98d39c, "TableName", TSQLTableNameProperty.k.ay);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLStoredProc.__nf6a0b99c1dbcc7831691a575.__nb235c1e93c71e7796b98d39c, "StoredProcName", TSQLStoredProcNameProperty.p.bd);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLStoredProc.__nf6a0b99c1dbcc7831691a575.__nb235c1e93c71e7796b98d39c, "PackageName", TSQLPackageNameProperty.q.be);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TCustomSQLDataSet.__n70b6c64b609ac33ea7bd4ec3.__nb235c1e93c71e7796b98d39c, "SortFieldNames", TSQLSortFieldsNameProperty.s.bg);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.__n108613982a265c6755804a29.__nb235c1e93c71e7796b98d39c, "IndexName", TSQLIndexNameProperty.l.az);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.__n108613982a265c6755804a29.__nb235c1e93c71e7796b98d39c, "IndexFieldNames", TIdxColNamesProperty.m.ba);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditor(typeof(string), Elrevia.Vcl.SqlExpr.TSQLTable.__n108613982a265c6755804a29.__nb235c1e93c71e7796b98d39c, "MasterFields", TSQLTableFieldLinkProperty.y.bm);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLConnection.__n283b035ca0895abfb752d3f5.__nb235c1e93c71e7796b98d39c, TSQLConnectionEditor.u.bi);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLDataSet.__n20b866a4f85beecc5425c29e.__nb235c1e93c71e7796b98d39c, TSqlDataSetEditor.v.bj);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLStoredProc.__nf6a0b99c1dbcc7831691a575.__nb235c1e93c71e7796b98d39c, TSqlStoredProcEditor.w.bk);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditor(Elrevia.Vcl.SqlExpr.TSQLQuery.__n6d4b95db4ec34bcc5e46074e.__nb235c1e93c71e7796b98d39c, TSqlQueryEditor.x.bl);
      // Wildcard patterns such as "Connect*" and "Param*" put every property whose name starts
      // with that prefix into the database category. A property added later under one of these
      // prefixes joins the category without any change here.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), Elrevia.Vcl.SqlExpr.TSQLConnection.__n283b035ca0895abfb752d3f5.__nb235c1e93c71e7796b98d39c, new string[] {
          "Connect*",
          "ServerName",
          "DriverName",
          "TransIsolation",
          "LoginPrompt",
          "Param*"});
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), Elrevia.Vcl.SqlExpr.TSQLDataSet.__n20b866a4f85beecc5425c29e.__nb235c1e93c71e7796b98d39c, new string[] {
          "Command*",
          "DataSource",
          "Max*",
          "Param*",
          "SortFieldNames",
          "SQL*"});
      // The query lists no "Command*" or "SortFieldNames" entries, so those properties are left
      // out of the database category for TSQLQuery.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertiesInCategory(Elrevia.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Elrevia.Vcl.Design.DesignIntf.Unit), "Elrevia.Vcl.Design.DesignIntf:sDatabaseCategoryName"), Elrevia.Vcl.SqlExpr.TSQLQuery.__n6d4b95db4ec34bcc5e46074e.__nb235c1e93c71e7796b98d39c, new string[] {
          "DataSource",
          "Max*",
          "Param*",
          "SQL*"});
      // The selection editor is bound at the base dataset class, so it applies to every SQL
      // dataset selected in the designer.
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditor(Elrevia.Vcl.SqlExpr.TCustomSQLDataSet.__n70b6c64b609ac33ea7bd4ec3.__nb235c1e93c71e7796b98d39c, TCustomSQLDataSetSelectionEditor.z.bn);
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditor(Elrevia.Vcl.SqlExpr.TSQLConnection.__n283b035ca0895abfb752d3f5.__nb235c1e93c71e7796b98d39c, TSQLConnectionSelectionEditor.aa.bo);
    }

    public static void Initialize() {
    }
    
    /// <summary>
    /// The dependency units are forced to initialize before Initialize, so the registry,
    /// property-editor and SQL units are ready before Register can be called.
    /// </summary>
    static Unit() {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FldLinks.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DsnDBCst.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FldProp.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Db.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SqlExpr.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DBCommon.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ColnEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.StrEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.SqlEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FldEdit.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DBConnEd.Unit).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SqlConst.Unit).TypeHandle);
RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
      Initialize();
    }
  }
}
namespace Elrevia.Vcl.Design.SqlEdit {
  using System;
  using Elrevia.Vcl.Classes;

  /// <summary>
  /// The callback fills List with the field names of the named table; the list is owned and cleared
  /// by the caller.
  /// </summary>
  public delegate void TGetFieldNamesProc(string TableName, TStrings List);
  
  /// <summary>
  /// The callback fills List with the table names for the schema. SystemTables selects whether
  /// system tables are included.
  /// </summary>
  public delegate void TGetTableNamesProc(TStrings List, string SchemaName, bool SystemTables);
  
  /// <summary>
  /// Returns true when the identifier has to be quoted before it goes into generated SQL text.
  /// </summary>
  public delegate bool TRequiresQuoteCharProc(string Name);
}
namespace Elrevia.Vcl.Design.FldEdit {
  using System;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Forms;
  using Elrevia.Vcl.ExtCtrls;
  using Elrevia.Vcl.ComCtrls;
  using Elrevia.Vcl.Buttons;
  using Elrevia.Vcl.StdCtrls;
  using Elrevia.Vcl.Dialogs;
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  public delegate void TExecuteEvent();
  
  /// <summary>
  /// This delegate has the same shape as the one in the SqlEdit namespace, but it is a separate
  /// type and the two cannot be assigned to each other.
  /// </summary>
  public delegate void TGetFieldNamesProc(string TableName, TStrings List);
  
  public partial class TFieldEditForm : TForm {
    [ComVisible(false), CLSCompliant(false)]
    public partial class d : TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
                
      public d() : base() {
        // Links this metaclass to TFieldEditForm so that class-based creation builds this form
        // type, with TForm's metaclass as parent.
        FInstanceTypeHandle = typeof(TFieldEditForm).TypeHandle;
        FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
      }
      
      static d() {
        // The single metaclass instance is stored before the form type's constructor is run, so
        // that constructor can already see it.
        aq = new d();
        RuntimeHelpers.RunClassConstructor(typeof(TFieldEditForm).TypeHandle);
      }
      
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
        // Virtual construction by metaclass ends here; this method and the overload below must
        // stay in step with the form's constructors.
        return new TFieldEditForm(AOwner);
      }
      
      public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In()] [DefaultParameterValue(default(Elrevia.Vcl.Forms.__n5282dcb73b7e25acd120ba7d))] Elrevia.Vcl.Forms.__n5282dcb73b7e25acd120ba7d AStyle) {
        return new TFieldEditForm(AOwner, Dummy, AStyle);
      }
    }
  }
}
namespace Elrevia.Vcl.Design.SqlEdit {
  using System;
  using Elrevia.Vcl.Classes;
  using Elrevia.Vcl.Forms;
  using Elrevia.Vcl.ExtCtrls;
  using Elrevia.Vcl.ComCtrls;
  using Elrevia.Vcl.Buttons;
  using Elrevia.Vcl.StdCtrls;
  using Elrevia.Vcl.Dialogs;
  using Elrevia.Vcl;
  using Elrevia.Delphi;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  public partial class TSQLEditForm : TForm {
    [ComVisible(false), CLSCompliant(false)]
    public partial class e : TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
                      
      public e() : base() {
        // Links this metaclass to TSQLEditForm so that class-based creation builds the SQL editor
        // form, with TForm's metaclass as parent.
        FInstanceTypeHandle = typeof(TSQLEditForm).TypeHandle;
        FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
      }
      
      static e() {
        // The single instance is stored before TSQLEditForm's type constructor runs, keeping the
        // same order as the field editor's metaclass.
        ar = new e();
        RuntimeHelpers.RunClassConstructor(typeof(TSQLEditForm).TypeHandle);
      }
      
      public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
        return new TSQLEditForm(AOwner);
      }
      
      public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In()] [DefaultParameterValue(default(Elrevia.Vcl.Forms.__n5282dcb73b7e25acd120ba7d))] Elrevia.Vcl.Forms.__n5282dcb73b7e25acd120ba7d AStyle) {
        // Dummy and AStyle are passed through unchanged to the matching form constructor.
        return new TSQLEditForm(AOwner, Dummy, AStyle);
      }
    }
  }
}
