/*
 * Helpers that turn designer DataSets into schema files and back into typed DataSet components.
 * SaveDataSet picks the .xsd path and confirms overwrites. It optionally merges base DataSets and
 * rebuilds relations through CopyRelations, CopyRelation and FindColumns. It then writes the
 * schema and asks the IDE's schema compiler to generate code, deleting the file if that fails.
 * CreateDataSetInstance resolves a type name through the designer's type resolution service,
 * instantiates it and can add it to the designer. DataSetTreeNode pairs a tree node with the data
 * object it displays.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing.Design;


using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using System.Data;

namespace Elrevia.Studio.TypeMappings
{
  #region classes SchemaUtil
  public sealed class SchemaUtil
  {
    private SchemaUtil()
    {}

    /// <summary>
    /// Rebuilds one relation inside destDataSet by matching its tables by name and its columns
    /// through FindColumns. Returns null when a table or column is missing. With
    /// removeAdapterNameInTable, table names are first passed through
    /// DataDesignerUtil.GetTableName.
    /// </summary>
    public static DataRelation CopyRelation( IServiceProvider serviceProvider, DataSet destDataSet, DataRelation relation, bool removeAdapterNameInTable )
    {
      DataColumnCollection parentCols = null;
      DataColumnCollection childCols = null;

      string parentTableName = relation.ParentTable.TableName;
      string childTableName = relation.ChildTable.TableName;

      if( removeAdapterNameInTable )
      {
        parentTableName = DataDesignerUtil.GetTableName( parentTableName );
        childTableName = DataDesignerUtil.GetTableName( childTableName );
      }

      // An unknown table name makes the indexer return null and the Columns access throw; that is
      // caught here and becomes a null result.
      try
      {
        parentCols = destDataSet.Tables[parentTableName].Columns;
        childCols = destDataSet.Tables[childTableName].Columns;
      }
      catch(Exception)
      {
        return null;
      }

      DataColumn[] parentColumns = FindColumns( parentCols, relation.ParentColumns );
      if( parentColumns == null )
        return null;

      DataColumn[] childColumns = FindColumns( childCols, relation.ChildColumns );
      if( childColumns == null )
        return null;

      DataRelation newRelation = null;

      try
      {
        // Failures are shown to the user instead of being thrown. The return value is whatever was
        // constructed before the failure, so it is null if the constructor threw.
        newRelation = new DataRelation( relation.RelationName, parentColumns, childColumns );
        destDataSet.Relations.Add( newRelation );
      }
      catch( Exception ex )
      {
        DesignerUtil.ShowError( serviceProvider, ex.Message );
      }

      return newRelation;
    }

    private static void CopyRelations( IServiceProvider serviceProvider, DataSet destDataSet, DataRelationCollection relations, bool removeAdapterNameInTable )
    {
      for( int i = 0; i < relations.Count; ++i )
        CopyRelation( serviceProvider, destDataSet, relations[i], removeAdapterNameInTable );
    }

    /// <summary>
    /// Returns the first column in columns that DataDesignerUtil.CompareColumn matches with column,
    /// or null if none matches.
    /// </summary>
    public static DataColumn FindColumn( DataColumnCollection columns, DataColumn column )
    {
      for( int i = 0; i < columns.Count; ++i )
        if( DataDesignerUtil.CompareColumn( columns[i], column ) )
          return columns[i];

      return null;
    }

    /// <summary>
    /// Maps every source column, keeping order; a single miss returns null rather than a partial
    /// array. For example, source columns (Id, Name) against a table that has only Id give null.
    /// </summary>
    public static DataColumn[] FindColumns( DataColumnCollection destColumns, DataColumn[] srcColumns )
    {
      DataColumn[] columns = new DataColumn[srcColumns.Length];

      for( int i = 0; i < srcColumns.Length; ++i )
      {
        columns[i] = FindColumn( destColumns, srcColumns[i] );
        if( columns[i] == null )
          return null;
      }

      return columns;
    }

    internal static void SaveDataSet( DataSet[] baseDataSets, string typeName, string fileName, DataSet dataSet, IOTAProject project, IServiceProvider serviceProvider )
    {
      // A null type name means there is nothing to save, so the method returns silently.
      if( typeName == null )
        return;

      string shortName;
      // Keeps the part after the last dot: App.Data.Orders becomes Orders, and a name without dots
      // is used whole.
      int lastPoint = typeName.LastIndexOf( '.' );

      if( lastPoint < 0 )
        shortName = typeName;
      else
        shortName = typeName.Substring( lastPoint + 1 );
      
      if( DesignerUtil.EmptyOrSpace( fileName ) )
      {
        // The default path is the project directory plus shortName.xsd. A path longer than 256
        // characters is rejected before anything is written.
        fileName = Path.Combine( Path.GetDirectoryName( project.FileName ), shortName + ".xsd" );
        if (fileName.Length > 256)
          throw new SchemaGeneratorException( RM.GetString( "GDD_PathTooLong", 256 ), null );
      }

      // Two cases need the user's consent: a file on disk that is not yet in the project, or a
      // project file being overwritten by a DataSet with no tables. Answering No aborts with a
      // messageless SchemaGeneratorException.
      if (!project.FileInProject(fileName))
      {
        if (File.Exists(fileName))
        {
          if (DesignerUtil.ShowMessage(serviceProvider, RM.GetString("GDD_SchemaExists", fileName), RM.GetString( "GDD_DialogTitle" ), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				    throw new SchemaGeneratorException();
        }
      }
      else if (dataSet.Tables.Count == 0)
      {
        if (DesignerUtil.ShowMessage(serviceProvider, RM.GetString("GDD_SchemaExists", fileName), RM.GetString( "GDD_DialogTitle" ), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
          throw new SchemaGeneratorException();
      }

      // Base DataSets are merged in, and relations rebuilt, only when base DataSets are given.
      if( baseDataSets != null )
      {
        CopyRelations
        (
          serviceProvider,
          dataSet,
          baseDataSets
        );
      }

      // The DataSet name and XML namespace are derived from shortName so the schema matches the
      // file name.
      dataSet.DataSetName = shortName;
      dataSet.Namespace = "http://www.changeme.now/" + shortName + ".xsd";
      
      try
      {
        SchemaUtil.SaveSchemaFile( dataSet, fileName );
      }
      catch( Exception ex )
      {
        throw new SchemaGeneratorException(ex);
      }

      try
      {
        // A missing compiler service skips generation; a false return from AddSchemaAndGenerate
        // counts as a failure.
        IOTASchemaCompiler schemaCompiler = (IOTASchemaCompiler) serviceProvider.GetService(typeof(IOTASchemaCompiler));
        if( schemaCompiler != null && !schemaCompiler.AddSchemaAndGenerate( fileName, project ) )
          throw new SchemaGeneratorException();
      }
      catch( Exception ex )
      {
        // The schema file is removed on any generation failure. Exceptions with a message are
        // wrapped with the GDD_GeneratorFailed text; the messageless one thrown just above is
        // rethrown as is.
        File.Delete( fileName );
        if( DesignerUtil.NotEmpty(ex.Message) )
          throw new SchemaGeneratorException( RM.GetString("GDD_GeneratorFailed", ex.ToString()), ex );
        else
          throw ex;
      }
    }

    /// <summary>
    /// Replaces destDataSet's copies of the source tables with the source versions, then re-creates
    /// the original relations. The clone keeps the old relation definitions, because relations and
    /// foreign keys are removed from destDataSet first so those tables can be taken out.
    /// </summary>
    private static void CopyRelations(IServiceProvider serviceProvider, DataSet destDataSet, DataSet[] srcDataSets)
    {
      DataSet tempDataSet = destDataSet.Clone();
      
      destDataSet.Relations.Clear();

      foreach( DataTable table in destDataSet.Tables )
      {
        ConstraintCollection constraints = table.Constraints;
        for( int i = 0; i < constraints.Count; ++i )
        { 
          if( constraints[i] is ForeignKeyConstraint )
          {
            // Stepping i back keeps the loop on the element that shifted into the removed slot.
            constraints.RemoveAt( i );
            --i;
          }
        }
      }

      // Remove tables that also exist in srcDataSets
      for( int i = 0; i < srcDataSets.Length; ++i )
      {
        foreach( DataTable table in srcDataSets[i].Tables )
        {
          if( destDataSet.Tables.Contains( table.TableName ) )
          {
            destDataSet.Tables[table.TableName].Constraints.Clear();
            destDataSet.Tables.Remove( table.TableName );
          }
        }
      }

      // Merge brings in the source tables with their schema. Relations are then restored from the
      // clone, with table names passed through DataDesignerUtil.GetTableName. Any relation whose
      // tables or columns no longer match is dropped.
      for( int i = 0; i < srcDataSets.Length; ++i )
        destDataSet.Merge( srcDataSets[i] );

      CopyRelations( serviceProvider, destDataSet, tempDataSet.Relations, true );
    }

    /// <summary>
    /// A failed write deletes the partial file and rethrows it as a SchemaGeneratorException.
    /// </summary>
    public static void SaveSchemaFile( DataSet schema, string filename )
    {
      try
      {
        schema.WriteXmlSchema( filename );
      }
      catch(Exception ex)
      {
        File.Delete( filename );
        throw new SchemaGeneratorException( ex );
      }
    }
    
    /// <summary>
    /// Computes the default schema path the same way SaveDataSet does; for example, App.Data.Orders
    /// in project C:\proj\App.proj gives C:\proj\Orders.xsd. Any failure, including a path over 256
    /// characters or a null argument, returns an empty string.
    /// </summary>
    public static string GetSchemaFileName( string dataSetTypeName, IOTAProject project )
    {
      try
      {
        string shortName;
        int lastPoint = dataSetTypeName.LastIndexOf( '.' );

        if( lastPoint < 0 )
          shortName = dataSetTypeName;
        else
          shortName = dataSetTypeName.Substring( lastPoint + 1 );
      
        string fileName = Path.Combine( Path.GetDirectoryName( project.FileName ), shortName + ".xsd" );
        if (fileName.Length > 256)
          throw new SchemaGeneratorException( RM.GetString( "GDD_PathTooLong", 256 ), null );
          
        return fileName;
      }
      catch( Exception )
      { }
      return string.Empty;
    }

    /// <summary>
    /// Resolves the name without throwing and ignoring case; a missing service or an unknown type
    /// gives null.
    /// </summary>
    public static Type GetDataSetType( IDesignerHost designerHost, string dataSetTypeName )
    {
      try
      {
        ITypeResolutionService typeResService = (ITypeResolutionService) designerHost.GetService( typeof( ITypeResolutionService ) );

        return typeResService.GetType( dataSetTypeName, false, true );
      }
      catch(Exception) 
      { }
      return null;
    }

    public static DataSet CreateDataSetInstance( IDesignerHost designerHost, object typeOrTypeName )
    {
      Type type = null;

      // A Type is used directly. Otherwise the argument must be a string, and a null or empty name
      // returns null instead of throwing.
      if( typeOrTypeName is Type )
        type = typeOrTypeName as Type;
      else
      {
        // Only if it is type Name.
        string typeName = (string) typeOrTypeName;
        if( typeName == null || typeName.Length == 0 )
          return null;

        type = GetDataSetType(designerHost, typeName);
        if( type == null )
          throw new DataSetInstantiationException( RM.GetString( "GDD_CantInstanceDataSet", typeName ) );
      }

      // Only classes that DataDesignerUtil.IsDataSetClass accepts may be created, and Activator
      // needs a public parameterless constructor.
      if ( !DataDesignerUtil.IsDataSetClass( type ) )
        throw new ApplicationException(RM.GetString( "GDD_CantInstanceNonDataSet", type.ToString() ));

      object instance = Activator.CreateInstance( type );
      if( instance == null )
        throw new DataSetInstantiationException( RM.GetString( "GDD_CantInstanceDataSet", type.ToString() ) );

      return instance as DataSet;
    }

    /// <summary>
    /// Works like the two-argument overload, then optionally adds the DataSet to the designer
    /// container and selects it; Select has an effect only when AddToDesigner is true.
    /// </summary>
    public static DataSet CreateDataSetInstance( IDesignerHost designerHost, object typeOrTypeName, bool AddToDesigner, bool Select )
    {
      DataSet dataSet = CreateDataSetInstance( designerHost, typeOrTypeName );

      if( AddToDesigner )
      {
        DesignerUtil.TransactedContainerAdd( designerHost, new IComponent[]{ dataSet } );
        
        if( Select )
          DesignerUtil.SelectComponents( designerHost, new IComponent[]{ dataSet } );
      }

      return dataSet;
    }
  }
    #endregion

  #region class DataSetTreeNode
  /// <summary>
  /// Tree node that shows a DataSet, table, column, relation or constraint by its name, using one
  /// image index for both the normal and selected states. DataObject returns the wrapped object.
  /// </summary>
  internal class DataSetTreeNode : System.Windows.Forms.TreeNode
  {
    private object m_dataObject;

    public DataSetTreeNode(Constraint constraint, int imageIndex ) : base( constraint.ConstraintName, imageIndex, imageIndex )
    {
      m_dataObject = constraint;
    }

    public DataSetTreeNode(DataColumn dataColumn, int imageIndex) : base( dataColumn.ColumnName, imageIndex, imageIndex )
    {
      m_dataObject = dataColumn;
    }

    public DataSetTreeNode(DataRelation dataRelation, int imageIndex) : base( dataRelation.RelationName, imageIndex, imageIndex )
    {
      m_dataObject = dataRelation;
    }

    public DataSetTreeNode( DataSet dataSet, int imageIndex) : base( dataSet.DataSetName, imageIndex, imageIndex )
    {
      m_dataObject = dataSet;
    }

    public DataSetTreeNode( DataTable dataTable, int imageIndex) : base( dataTable.TableName, imageIndex, imageIndex )
    {
      m_dataObject = dataTable;
    }

    public object DataObject 
    {
        get { return m_dataObject; }
    }
  }
  #endregion
}
