/*
 * Node metadata for Struct: twelve child kinds covering nested types and members, generalization
 * and implementation links to interfaces only, association and dependency links, note links, and
 * an association link to itself.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class StructData : NodeMetaData
	{
		public StructData()  : base("Struct")
		{
			addChild("Class");
			addChild("Struct");
			addChild("Interface");
			addChild("Enum");
			addChild("Delegate");
			addChild("Attribute");
			addChild("Operation");
			addChild("Operator");
			addChild("Constructor");
			addChild("Property");
			addChild("Event");
			addChild("Indexer");
			addOutgoing("Generalization Link", new String[] { "Interface" });
			addOutgoing("Implementation Link", new String[] { "Interface" });
			// The association targets leave out Object, Package and Module, all three of which the
			// dependency list allows.
			addOutgoing("Association Link", new String[] { "Class", "Interface", "Struct", "Enum", "Delegate" });
			addOutgoing("Dependency Link", new String[] { "Class", "Interface", "Object", "Package", "Struct", "Enum", "Delegate", "Module" });
			addOutgoing("Note Link", new String[] { "Note" });
			addSelfLink("Association Link");
		}
	}
}
