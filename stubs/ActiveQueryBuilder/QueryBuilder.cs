// A plain stand-in for the outside visual query builder (ActiveDatabaseSoftware.ActiveQueryBuilder),
// which no registry serves: the members the web forms designer's query builder dialog (011) calls.
// The builder lists the tables and views it is given and edits the query as text; it draws no
// diagram and parses no SQL.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    /// <summary>The SQL dialect the builder writes (here SQL-92).</summary>
    public class SQL92SyntaxProvider
    {
    }

    /// <summary>The size of the builder's add-object form.</summary>
    public class AddObjectFormOptions
    {
        public int Height { get; set; }
        public int Width { get; set; }
        public Size MinimumSize { get; set; }
    }

    /// <summary>The images of one of the builder's trees.</summary>
    public class TreeOptions
    {
        public ImageList ImageList { get; set; }
    }

    /// <summary>The fields of a table or view.</summary>
    public class MetadataFieldList : List<string>
    {
        public void AddField(string name)
        {
            Add(name);
        }
    }

    /// <summary>A table the builder can query.</summary>
    public class MetadataTable
    {
        private readonly MetadataFieldList fields = new MetadataFieldList();

        internal MetadataTable(string schema, string name)
        {
            Schema = schema;
            Name = name;
        }

        public string Schema { get; private set; }
        public string Name { get; private set; }
        public MetadataFieldList Fields { get { return fields; } }
    }

    /// <summary>A view the builder can query.</summary>
    public class MetadataView : MetadataTable
    {
        internal MetadataView(string schema, string name) : base(schema, name)
        {
        }
    }

    /// <summary>The tables and views the builder offers, each shown in its tree.</summary>
    public class MetadataContainer
    {
        private readonly TreeView tree;

        internal MetadataContainer(TreeView tree)
        {
            this.tree = tree;
        }

        public MetadataTable AddTable(string schema, string name, bool system, object tag)
        {
            return Add(new MetadataTable(schema, name));
        }

        public MetadataView AddView(string schema, string name, bool system, object tag)
        {
            return (MetadataView)Add(new MetadataView(schema, name));
        }

        private MetadataTable Add(MetadataTable table)
        {
            tree.Nodes.Add(new TreeNode(table.Name) { Tag = table });
            return table;
        }
    }

    /// <summary>The query builder control: the objects on the left, the query's text on the right.</summary>
    public class QueryBuilder : UserControl
    {
        private readonly TreeView objects = new TreeView { Dock = DockStyle.Left, Width = 200 };
        private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        private readonly MetadataContainer metadataContainer;

        public QueryBuilder()
        {
            metadataContainer = new MetadataContainer(objects);
            Controls.Add(text);
            Controls.Add(objects);
            AddObjectFormOptions = new AddObjectFormOptions();
            MetadataTreeOptions = new TreeOptions();
            QueryStructureTreeOptions = new TreeOptions();
        }

        public AddObjectFormOptions AddObjectFormOptions { get; private set; }
        public TreeOptions MetadataTreeOptions { get; private set; }
        public TreeOptions QueryStructureTreeOptions { get; private set; }
        public Color DiagramObjectColor { get; set; }
        public SQL92SyntaxProvider SyntaxProvider { get; set; }
        public MetadataContainer MetadataContainer { get { return metadataContainer; } }

        /// <summary>The builder's saved layout; the stand-in keeps it as given.</summary>
        public string LayoutSQL { get; set; }

        /// <summary>The query's text.</summary>
        public string SQL
        {
            get { return text.Text; }
            set { text.Text = value; }
        }
    }
}
