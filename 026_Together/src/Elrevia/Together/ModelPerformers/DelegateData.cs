/*
 * Node metadata for Delegate: outgoing note links to notes, dependency links to eight node kinds
 * including Object and Package, and an association link to itself.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class DelegateData : NodeMetaData
	{
		public DelegateData()  : base("Delegate")
		{
			addOutgoing("Note Link", new String[] { "Note" });
			addOutgoing("Dependency Link", new String[] { "Class", "Interface", "Object", "Package", "Struct", "Enum", "Delegate", "Module" });
			addSelfLink("Association Link");
		}
	}
}
