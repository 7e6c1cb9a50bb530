/*
 * Offers the constraint language as a combo box with the stored values "ocl" and "text", whose
 * labels are resource keys resolved through the caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{
	internal class ConstraintLanguageEditor : ComboBoxEditor
	{
		public ConstraintLanguageEditor( ) : base( "$iproperty.common.editor.ocl.language", true )
		{
		}

		protected override string[,] GetData()
		{
			return new string[,] {
				{ "ocl", "Ocl.Constraint.Language.Ocl" },
				{ "text", "Ocl.Constraint.Language.Text" } } ;
		}

		protected override IResProvider GetResourceProvider()
		{
			return ResManager.CallerResourceProvider() ;
		}
	}
}
