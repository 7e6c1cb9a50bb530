using System;
using System.Collections;
using System.Xml;
using ZaldeTix.Common;
using ZaldeTix.Provider;
using ZaldeTix.Schema;

namespace ZaldeTix.Design
{
	/// <summary>
	/// The named BDP connections the designers offer, read from BdpConnections.xml, and the
	/// providers, read from BdpDataSources.xml, both in the application's base directory.
	/// </summary>
	public sealed class BdpConnectionManager
	{
		/// <summary>A named connection: its connection string and options.</summary>
		public sealed class ConnectionEntry
		{
			private string m_Name, m_Provider, m_ConnectionString, m_ConnectionOptions;

			internal ConnectionEntry(string name, string provider, string connectionString, string connectionOptions)
			{
				m_Name = name;
				m_Provider = provider;
				m_ConnectionString = connectionString;
				m_ConnectionOptions = connectionOptions;
			}

			public string name { get { return m_Name; } }
			public string Provider { get { return m_Provider; } }
			public string ConnectionString { get { return m_ConnectionString; } }
			public string ConnectionOptions { get { return m_ConnectionOptions; } }

			public override string ToString()
			{
				return m_ConnectionString;
			}
		}

		private BdpConnectionManager() {}

		private static XmlNodeList ReadNodes(string fileName)
		{
			string file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
			if (!System.IO.File.Exists(file))
				return null;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(file);
			return doc.DocumentElement.ChildNodes;
		}

		private static string Attribute(XmlNode node, string name)
		{
			XmlAttribute a = node.Attributes == null ? null : node.Attributes[name];
			return a == null ? "" : a.Value;
		}

		/// <summary>The named connections, in the order the file holds them.</summary>
		public static ArrayList ConnectionStrings
		{
			get
			{
				ArrayList list = new ArrayList();
				XmlNodeList nodes = ReadNodes("BdpConnections.xml");
				if (nodes != null)
					foreach (XmlNode node in nodes)
						if (node.NodeType == XmlNodeType.Element)
							list.Add(new ConnectionEntry(Attribute(node, "name"), Attribute(node, "provider"),
								Attribute(node, "connectionstring"), Attribute(node, "connectionoptions")));
				return list;
			}
		}

		/// <summary>The index of the named connection with the connection's string, -1 if none.</summary>
		public static int IndexOfConnectionProps(BdpConnection connection)
		{
			ArrayList list = ConnectionStrings;
			for (int i = 0; connection != null && i < list.Count; i++)
				if (String.Compare(((ConnectionEntry)list[i]).ConnectionString, connection.ConnectionString, true) == 0)
					return i;
			return -1;
		}

		/// <summary>Gives the connection the string and options of a named connection.</summary>
		public static void AssignConnectionProps(BdpConnection connection, int index)
		{
			ConnectionEntry entry = (ConnectionEntry)ConnectionStrings[index];
			connection.ConnectionString = entry.ConnectionString;
			connection.ConnectionOptions = entry.ConnectionOptions;
		}

		/// <summary>The providers BdpDataSources.xml names, each by its first attribute.</summary>
		public static string[] GetProviderNames()
		{
			ArrayList names = new ArrayList();
			XmlNodeList nodes = ReadNodes("BdpDataSources.xml");
			if (nodes != null)
				foreach (XmlNode node in nodes)
					if (node.NodeType == XmlNodeType.Element && node.Attributes.Count > 0)
						names.Add(node.Attributes[0].Value);
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>The names of a provider's connections.</summary>
		public static string[] GetConnectionNames(string providerName)
		{
			ArrayList names = new ArrayList();
			foreach (ConnectionEntry entry in ConnectionStrings)
				if (String.Compare(entry.Provider, providerName, true) == 0)
					names.Add(entry.name);
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>The kinds of database object a provider's metadata lists.</summary>
		public static string[] GetDbObjectTypes(string providerName)
		{
			return Enum.GetNames(typeof(ObjectType));
		}
	}
}
