/*
 * Node metadata for Enum. EnumValue is its only child kind, and it has outgoing note links and
 * dependency links to eight node kinds.
 */
using System;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class EnumData : NodeMetaData
	{
		public EnumData()  : base("Enum")
		{
			addChild("EnumValue");
			addOutgoing("Note Link", new String[] { "Note" });
			addOutgoing("Dependency Link", new String[] { "Class", "Interface", "Object", "Package", "Struct", "Enum", "Delegate", "Module" });
		}
	}
}
