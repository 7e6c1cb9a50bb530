/*
 * Offers a diagram stereotype as a combo box of eight stored values whose labels are "Stereotype."
 * resource keys.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class DiagramStereotypeEditor : ComboBoxEditor
	{
		public DiagramStereotypeEditor( ) : base( "$editor.diagram_stereotype", false )
		{
		}

		protected override string[,] GetData()
		{
			return new string[,] {
				{ "data_managment", "Stereotype.dataManagement" },
				{ "facade", "Stereotype.facade" },
				{ "framework", "Stereotype.framework" },
				{ "human_interaction", "Stereotype.humanInteraction" },
				{ "problem_domain", "Stereotype.problemDomain" },
				{ "system", "Stereotype.system" },
				{ "subsystem", "Stereotype.subsystem" },
				{ "system_interaction", "Stereotype.systemInteraction" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			// The core provider is used here rather than the caller's, so these keys are looked up
			// in the core resource set and not in the calling assembly's resources.
			return ResManager.CoreResourceProvider() ;
		}
	}
}
