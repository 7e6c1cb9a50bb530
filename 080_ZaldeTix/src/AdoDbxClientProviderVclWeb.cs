/*
 * Adds an ASP.NET SqlDataSource subclass that carries DBX value-type information between its
 * commands, plus two attributes that give it a localized description and display name from
 * resource strings. Every constructor wires four handlers. Before a select, the command is told to
 * record value types. Before an update, insert or delete, the command receives the SelectCommand
 * text through SetDbxValueTypes. Handlers act only when the command is a TAdoDbxCommand.
 */
using System;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZaldeTix.Units;
using Elrevia.Delphi.Units;
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using ZaldeTix;
using System.Drawing;
namespace ZaldeTix
{
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class DbxDataSourceDescriptionAttribute : DescriptionAttribute
  {
    /// <summary>
    /// The resource key matches AdoDbxClientResStrs.resDbxDataSourceDescription, and the text is
    /// loaded when the attribute is constructed.
    /// </summary>
    public DbxDataSourceDescriptionAttribute() : base(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:resDbxDataSourceDescription"))
    {
    }
    
    /// <summary>
    /// Returning the DescriptionAttribute type makes attribute collections, which key on TypeId,
    /// treat this as a DescriptionAttribute, so it stands in for one rather than appearing beside
    /// it.
    /// </summary>
    public override object TypeId
    {
      get
      {
        object Result = typeof(DescriptionAttribute);
        return Result;
      }
    }
    
    static DbxDataSourceDescriptionAttribute()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
  
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class DbxDataSourceDisplayNameAttribute : DisplayNameAttribute
  {
    public DbxDataSourceDisplayNameAttribute() : base(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.AdoDbxClientResStrs), "ZaldeTix.AdoDbxClientResStrs:resDbxDataSourceDisplayName"))
    {
    }
    
    /// <summary>
    /// Same TypeId scheme as the description attribute, keyed to DisplayNameAttribute.
    /// </summary>
    public override object TypeId
    {
      get
      {
        object Result = typeof(DisplayNameAttribute);
        return Result;
      }
    }
    
    static DbxDataSourceDisplayNameAttribute()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
  
  [DbxDataSourceDescriptionAttribute()]
  [DbxDataSourceDisplayNameAttribute()]
  [ToolboxBitmap(typeof(DbxDataSource))]
  [TUnitName("ZaldeTix.AdoDbxClientProvider")]
  public partial class DbxDataSource : SqlDataSource
  {
    /// <summary>
    /// Asks the command to collect DBX value types during the select; commands of other types pass
    /// through untouched.
    /// </summary>
    internal void DbxSelecting(Object sender, SqlDataSourceSelectingEventArgs args)
    {
      if (args.Command is TAdoDbxCommand)
      {
        (((TAdoDbxCommand) (args.Command))).SetNeedDbxValueTypes(true);
      }
    }
    
    /// <summary>
    /// Passes this data source's SelectCommand text to the command; the inserting and deleting
    /// handlers do the same.
    /// </summary>
    internal void DbxUpdating(Object sender, SqlDataSourceCommandEventArgs args)
    {
      if (args.Command is TAdoDbxCommand)
      {
        (((TAdoDbxCommand) (args.Command))).SetDbxValueTypes(this.SelectCommand);
      }
    }
    
    internal void DbxInserting(Object sender, SqlDataSourceCommandEventArgs args)
    {
      if (args.Command is TAdoDbxCommand)
      {
        (((TAdoDbxCommand) (args.Command))).SetDbxValueTypes(this.SelectCommand);
      }
    }
    
    internal void DbxDeleting(Object sender, SqlDataSourceCommandEventArgs args)
    {
      if (args.Command is TAdoDbxCommand)
      {
        (((TAdoDbxCommand) (args.Command))).SetDbxValueTypes(this.SelectCommand);
      }
    }
    
    /// <summary>
    /// Each call adds another subscription to all four events, so it belongs once per instance;
    /// every constructor calls it.
    /// </summary>
    internal void SetEvents()
    {
      this.Selecting += new SqlDataSourceSelectingEventHandler(this.DbxSelecting);
      this.Updating += new SqlDataSourceCommandEventHandler(this.DbxUpdating);
      this.Deleting += new SqlDataSourceCommandEventHandler(this.DbxDeleting);
      this.Inserting += new SqlDataSourceCommandEventHandler(this.DbxInserting);
    }
    
    public DbxDataSource() : base ()
    {
      this.SetEvents();
    }
    
    public DbxDataSource(string ConnectionString, string SelectCommand) : base (ConnectionString, SelectCommand)
    {
      this.SetEvents();
    }
    
    public DbxDataSource(string ProviderName, string ConnectionString, string SelectCommand) : base (ProviderName, ConnectionString, SelectCommand)
    {
      this.SetEvents();
    }
    
    /// <summary>
    /// Ensures the provider unit is initialized before any DbxDataSource is created.
    /// </summary>
    static DbxDataSource()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.AdoDbxClientProvider).TypeHandle);
    }
  }
}
