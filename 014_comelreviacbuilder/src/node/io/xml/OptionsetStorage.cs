namespace com.elrevia.cbuilder.node.io.xml
{
	using System.Xml;

	/// <summary>
	/// Reads and writes an optionset file: an "optionset" element carrying the set's name and
	/// description, holding its properties.
	/// </summary>
	public class OptionsetStorage : RootStorage
	{
		private const string OPTIONSET_TAG = "optionset";

		private CBuilderOptionset optionset;
		private java.io.File url;

		public OptionsetStorage(CBuilderOptionset optionset, java.io.File url) : base(optionset)
		{
			this.optionset = optionset;
			this.url = url;
		}

		public override string getRootNodeTag()
		{
			return OPTIONSET_TAG;
		}

		/// <summary>
		/// An optionset has no child nodes.
		/// </summary>
		public override System.Collections.IList getNodes()
		{
			return new System.Collections.ArrayList();
		}

		public override void save()
		{
			save(url);
		}

		/// <summary>
		/// Reads the set's name, description and properties from its file.
		/// </summary>
		public virtual void initializeOptionset()
		{
			XmlTextReader reader = new XmlTextReader(url.getAbsolutePath());
			try
			{
				readData(reader);
			}
			finally
			{
				reader.Close();
			}
		}

		public override void readData(XmlTextReader reader)
		{
			reader.XmlResolver = null;
			XmlDocument doc = new XmlDocument();
			doc.Load(reader);
			XmlElement root = doc.DocumentElement;
			if (root != null && string.Equals(root.Name, OPTIONSET_TAG, System.StringComparison.OrdinalIgnoreCase))
			{
				optionset.setName(root.GetAttribute(NAME_ATTRIBUTE));
				optionset.setDescription(root.GetAttribute(DESC_ATTRIBUTE));
				readNodeContent(root, optionset);
			}
		}

		public override void appendNodeContent(XmlDocument document, XmlElement nodeElement, System.Collections.IList nodes, INode node)
		{
			if (node == optionset)
			{
				nodeElement.SetAttribute(NAME_ATTRIBUTE, optionset.getName());
				nodeElement.SetAttribute(DESC_ATTRIBUTE, optionset.getDescription());
			}
			base.appendNodeContent(document, nodeElement, nodes, node);
		}
	}
}
