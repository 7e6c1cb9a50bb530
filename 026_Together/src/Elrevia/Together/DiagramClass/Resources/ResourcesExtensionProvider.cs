using System.Reflection;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.DiagramClass.Resources
{
	/// <summary>
	/// The class diagram module's images and type labels by registration class, loaded at preload
	/// (DiagramModule.OnPreload); all names resolve in this assembly. Written from its caller, with
	/// the image names of the module's actions, as 086's class diagram registers its design ones.
	/// </summary>
	internal class ResourcesExtensionProvider : ResourceExtensionProvider
	{
		public ResourcesExtensionProvider(string group) : base(group, Assembly.GetExecutingAssembly())
		{
			AddElement("rc:Design Class Diagram", "class_diagram16", "DIAGRAM_CLASS");
			AddElement("rc:Namespace", "tb_package16", "NAMESPACE");
			AddElement("rc:Class", "tb_class16", "CLASS");
			AddElement("rc:Interface", "t_interface", "INTERFACE");
			AddElement("rc:Struct", "t_structure", "STRUCT");
			AddElement("rc:Enum", "t_enum", "ENUM");
			AddElement("rc:EnumValue", "t_enumitem", "ENUM_VALUE");
			AddElement("rc:Delegate", "t_delegate", "DELEGATE");
			AddElement("rc:Module", "tb_module16", "MODULE");
			AddElement("rc:Attribute", "tb_attribute16", "ATTRIBUTE");
			AddElement("rc:Property", "tb_property16", "PROPERTY");
			AddElement("rc:Indexer", "tb_indexer16", "INDEXER");
			AddElement("rc:Event", "t_event", "EVENT");
			AddElement("rc:Operation", "tb_operation16", "OPERATION");
			AddElement("rc:Constructor", "tb_operation16", "CONSTRUCTOR");
			AddElement("rc:Destructor", "tb_operation16", "DESTRUCTOR");
			AddElement("rc:AssociationClass", "tb_association_class", "ASSOCIATION_CLASS");
		}

		/// <summary>A registration class's toolbar icon and its type label.</summary>
		private void AddElement(string regClass, string image, string label)
		{
			addImageResource(new object[] { "GreenSmall", regClass, image });
			addStringResource(new object[] { "MetaclassName", regClass, "RegistrationClass." + label });
		}
	}
}
