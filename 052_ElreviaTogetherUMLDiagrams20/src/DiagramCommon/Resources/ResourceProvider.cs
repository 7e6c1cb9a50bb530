/*
 * Registers image and string resources for four link kinds and the project element, drawn from the
 * assembly that contains this code. Each link key gets three entries: a GreenSmall image, a
 * TransparentSmall image and a MetaclassName string. All of them are passed as object arrays to
 * the base add methods.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Resources {
	using System.Reflection;
	using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
	public class ResourceProvider : Elrevia.Together.OpenAPI3.ModuleManager.Basics.ResourceExtensionProvider {
		
		public ResourceProvider(string group) : base(group, Assembly.GetExecutingAssembly()) {
			
			// The second element of each array is the link key. It is the same string
			// DiagramProvider uses for that link's viewmap, for example "Generalization20".
			addImageResource(new object[] {"GreenSmall", "Generalization20", "tb_link_generalization_20"});
			addImageResource(new object[] {"TransparentSmall", "Generalization20", "tran_link_generalization_20"});
			addStringResource(new object[] {"MetaclassName", "Generalization20", "RegistrationClass.LINK_GENERALIZATION_20"});
			addImageResource(new object[] {"GreenSmall", "KernelAssociation20", "tb_link_association_20"});
			addImageResource(new object[] {"TransparentSmall", "KernelAssociation20", "tran_link_association_20"});
			addStringResource(new object[] {"MetaclassName", "KernelAssociation20", "RegistrationClass.LINK_ASSOCIATION_20"});
			addImageResource(new object[] {"GreenSmall", "Dependency20", "tb_link_dependency_20"});
			addImageResource(new object[] {"TransparentSmall", "Dependency20", "tran_link_dependency_20"});
			addStringResource(new object[] {"MetaclassName", "Dependency20", "RegistrationClass.LINK_DEPENDENCY_20"});
			addImageResource(new object[] {"GreenSmall", "Implementation20", "tb_link_implementation_20"});
			addImageResource(new object[] {"TransparentSmall", "Implementation20", "tran_link_implementation_20"});
			addStringResource(new object[] {"MetaclassName", "Implementation20", "RegistrationClass.LINK_IMPLEMENTATION_20"});
			
			// Unlike the link entries, this array has five elements, with two extra strings
			// between "Project" and the last one.
			addImageResource(new object[] {"GreenSmall", "Project", "design", "uml20", "tb_uml_project20"});
		}
	}
}
