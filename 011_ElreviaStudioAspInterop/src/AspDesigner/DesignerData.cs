// The web form designer's data schema bases (Elrevia.Studio.AspDesigner, missing from the parts),
// with the members their subclasses in this part override and call.
using System.Collections;
using System.ComponentModel.Design.Data;

namespace Elrevia.Studio.AspDesigner
{
    /// <summary>A connection's schema: its tables, views and stored procedures by schema class.</summary>
    public abstract class BaseDesignerDataSchema : IDesignerDataSchema
    {
        protected abstract ICollection StoredProcedures { get; }

        protected abstract ICollection Tables { get; }

        protected abstract ICollection Views { get; }

        ICollection IDesignerDataSchema.GetSchemaItems(DesignerDataSchemaClass schemaClass)
        {
            if (schemaClass == DesignerDataSchemaClass.Tables)
                return Tables;
            if (schemaClass == DesignerDataSchemaClass.Views)
                return Views;
            if (schemaClass == DesignerDataSchemaClass.StoredProcedures)
                return StoredProcedures;
            return null;
        }

        bool IDesignerDataSchema.SupportsSchemaClass(DesignerDataSchemaClass schemaClass)
        {
            return schemaClass == DesignerDataSchemaClass.Tables || schemaClass == DesignerDataSchemaClass.Views
                || schemaClass == DesignerDataSchemaClass.StoredProcedures;
        }
    }

    /// <summary>A table whose columns and relationships its subclass makes.</summary>
    public abstract class BaseDesignerDataTable : DesignerDataTable
    {
        protected BaseDesignerDataTable(string name, string owner) : base(name, owner)
        {
        }
    }

    /// <summary>A view whose columns its subclass makes.</summary>
    public abstract class BaseDesignerDataView : DesignerDataView
    {
        protected BaseDesignerDataView(string name, string owner) : base(name, owner)
        {
        }
    }

    /// <summary>A stored procedure whose parameters its subclass makes.</summary>
    public abstract class BaseDesignerStoredProcedure : DesignerDataStoredProcedure
    {
        protected BaseDesignerStoredProcedure(string name, string owner) : base(name, owner)
        {
        }
    }
}
