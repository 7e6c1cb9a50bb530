/*
 * Implements the schema-utility interface that the IDE calls to work on a typed DataSet's schema
 * file. Each entry point first checks that the active designer belongs to the same project file as
 * the caller. It then derives the DataSet type name from the schema file name and namespace, and
 * instantiates that type through SchemaUtil. Creating an instance leaves it in the designer.
 * Editing Tables or Relations uses a temporary instance, runs that property's type editor and
 * writes the schema back only if the editor reports a change. Errors are shown in the designer and
 * turn into a false return.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host;

namespace Elrevia.Studio.TypeMappings
{
  public class OTADatasetSchemaUtil : IOTADatasetSchemaUtil
  {
    bool IOTADatasetSchemaUtil.CreateDatasetInstance(string schemaFileName, string schemaNamespace, IOTAProject project)
    {
      IDesignerHost   designerHost = null;

      try
      {
        IOTAProject   currentProject = null;

        IDesignerEventService designerEventService = ElreviaIDE.GetService(typeof(IDesignerEventService)) as IDesignerEventService;

        if( designerEventService != null )
        {
          designerHost = designerEventService.ActiveDesigner;
          if (designerHost != null)
            currentProject = DesignerUtil.GetProject(designerHost);
        }

        // Project file names must match exactly under string.Compare, which is case-sensitive. Any
        // missing designer, project or mismatch lands in the catch below as a shown
        // DataSetInstantiationException.
        if ( designerHost == null || currentProject == null || project == null || string.Compare(project.FileName, currentProject.FileName) != 0 )
          throw new DataSetInstantiationException( RM.GetString("DDC_NoActiveDesigner", schemaFileName) );

        string typeName = Path.GetFileNameWithoutExtension( schemaFileName );

        // Example: schema C:\proj\Orders.xsd with namespace App.Data gives App.Data.Orders; an
        // empty or blank namespace leaves just Orders.
        if( !DesignerUtil.EmptyOrSpace( schemaNamespace ) )
          typeName = schemaNamespace + "." + typeName;

        // The instance is added to the designer and selected, so the new component stays on the
        // design surface; its site name is then reported to the user.
        DataSet dataSet = SchemaUtil.CreateDataSetInstance( designerHost, typeName, true, true );

        DesignerUtil.ShowMessage( designerHost, RM.GetString( "DDC_DataSetInstanceCreated", typeName, dataSet.Site.Name), RM.GetString( "MSG_DefaultCaption" ), MessageBoxButtons.OK, MessageBoxIcon.Information );

        return true;
      }
      catch(Exception ex)
      {
        DesignerUtil.ShowException( designerHost, ex );
        return false;
      }
    }

    private bool EditObject(string propertyName, string schemaFileName, string schemaNamespace, IOTAProject project)
    {
      IDesignerHost   designerHost = null;

      try
      {
        IOTAProject   currentProject = null;

        IDesignerEventService designerEventService = ElreviaIDE.GetService(typeof(IDesignerEventService)) as IDesignerEventService;

        if( designerEventService != null )
        {
          designerHost = designerEventService.ActiveDesigner;
          if (designerHost != null)
            currentProject = DesignerUtil.GetProject(designerHost);
        }

        if ( designerHost == null || currentProject == null || project == null || string.Compare(project.FileName, currentProject.FileName) != 0 )
          throw new DataSetInstantiationException( RM.GetString("DDC_NoActiveDesigner", schemaFileName) );

        string typeName = Path.GetFileNameWithoutExtension( schemaFileName );

        if( !DesignerUtil.EmptyOrSpace( schemaNamespace ) )
          typeName = schemaNamespace + "." + typeName;

        // Added but not selected: the instance needs a site so the editor can reach services, and
        // the finally block removes it again.
        DataSet dataSet = SchemaUtil.CreateDataSetInstance( designerHost, typeName, true, false );
        try
        {
          IServiceProvider serviceProvider = dataSet.Site;
          // propertyName is Tables or Relations, passed by the callers below. A name with no
          // matching property gives a null descriptor and ends in the catch.
          PropertyDescriptor descriptor = TypeDescriptor.GetProperties(dataSet)[propertyName];

          UITypeEditor typeEditor = descriptor.GetEditor(typeof(UITypeEditor)) as UITypeEditor;

          if(typeEditor!=null)
          {
            TypeDescriptorContext context = new TypeDescriptorContext(dataSet.Site.Container, dataSet, descriptor);
            typeEditor.EditValue(context, dataSet.Site, descriptor.GetValue(dataSet));
            
            // ComponentChanged is set only when the editor calls OnComponentChanged on the
            // context. Without that call nothing is written; with it, the schema is saved to the
            // same file with no base DataSets.
            if( context.ComponentChanged )
              SchemaUtil.SaveDataSet(null, typeName, schemaFileName, dataSet, project, serviceProvider);
          }
        }
        finally
        {
          // Runs even when editing or saving throws, so the temporary DataSet does not stay in the
          // designer container.
          designerHost.Container.Remove( dataSet );
          dataSet = null;
        }

        return true;
      }
      catch(Exception ex)
      {
        DesignerUtil.ShowException( designerHost, ex );
        return false;
      }
    }

    bool IOTADatasetSchemaUtil.EditRelations(string schemaFileName, string schemaNamespace, IOTAProject project)
    {
      return EditObject( "Relations", schemaFileName, schemaNamespace, project );
    }

    bool IOTADatasetSchemaUtil.EditTables(string schemaFileName, string schemaNamespace, IOTAProject project)
    {
      return EditObject( "Tables", schemaFileName, schemaNamespace, project );
    }
  }
}
