/*
 * Node metadata for Indexer, allowing outgoing association links to classes, interfaces, structs,
 * enums, delegates and modules.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class IndexerData : NodeMetaData
	{
		public IndexerData()  : base("Indexer")
		{
			addOutgoing("Association Link", new String[] { "Class", "Interface", "Struct", "Enum", "Delegate", "Module" });
		}
	}
}
