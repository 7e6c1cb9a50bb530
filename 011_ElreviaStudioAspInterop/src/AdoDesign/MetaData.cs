// The database metadata that the web form designer's data schema reads (Elrevia.Studio.AdoDesign;
// these classes are in no part), with the members its callers in this part use.
using System.Collections;
using System.Data;

namespace Elrevia.Studio.AdoDesign
{
    /// <summary>Lists a database's tables, views and stored procedures.</summary>
    public interface IMetaDataEnumerator
    {
        ICollection EnumerateTables();

        ICollection EnumerateViews();

        ICollection EnumerateStoredProcedures();
    }

    /// <summary>A column of a table or view.</summary>
    public class MetaDataColumn
    {
        public string Name;
        public DbType DbType;
        public string DefaultValue;
        public bool IsIdentity;
        public bool IsNullable;
        public bool IsPrimaryKey;
        public int Precision;
        public int Scale;
        public int Length;
    }

    /// <summary>A parameter of a stored procedure.</summary>
    public class MetaDataParameter
    {
        public string Name;
        public DbType DbType;
        public ParameterDirection Direction;
    }

    /// <summary>A table; its columns are read from the database when first asked for.</summary>
    public class MetaDataTable
    {
        private readonly DBXMetaDataEnumerator enumerator;
        private ICollection columns;

        internal MetaDataTable(DBXMetaDataEnumerator enumerator, string name)
        {
            this.enumerator = enumerator;
            Name = name;
        }

        public string Name { get; private set; }

        public IMetaDataEnumerator MetaDataEnumerator
        {
            get { return enumerator; }
        }

        public ICollection Columns
        {
            get { return columns ?? (columns = enumerator.EnumerateColumns(Name)); }
        }
    }

    /// <summary>A view: its columns as a table's.</summary>
    public class MetaDataView : MetaDataTable
    {
        internal MetaDataView(DBXMetaDataEnumerator enumerator, string name) : base(enumerator, name)
        {
        }
    }

    /// <summary>A stored procedure; its parameters are read from the database when first asked for.</summary>
    public class MetaDataStoredProcedure
    {
        private readonly DBXMetaDataEnumerator enumerator;
        private ICollection parameters;

        internal MetaDataStoredProcedure(DBXMetaDataEnumerator enumerator, string name)
        {
            this.enumerator = enumerator;
            Name = name;
        }

        public string Name { get; private set; }

        public ICollection Parameters
        {
            get { return parameters ?? (parameters = enumerator.EnumerateParameters(Name)); }
        }
    }
}
