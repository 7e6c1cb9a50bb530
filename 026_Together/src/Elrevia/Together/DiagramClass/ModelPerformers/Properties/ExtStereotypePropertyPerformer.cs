/*
 * Derives a built-in stereotype name from the kind of the source-code element behind a model
 * element. The code element is found through SciUtils, and its kind maps to a fixed string such as
 * "struct" or "delegate". A null result means no stereotype. Fields and methods get one only in
 * special cases.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Properties
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.OpenAPI3.SCI;
	using Elrevia.SCI;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Properties.ExtStereotypePropertyPerformer) ENABLED START*/
	internal class ExtStereotypePropertyPerformer : StereotypePropertyPerformer
	{
		#region Overrides of StereotypePropertyModelPerformer
		protected override string GetInternalStereotype(Element element)
		{
			string stereotype = null;
			Elrevia.Together.OpenAPI3.Model.Elements.Entity entity = ModelSearchHelper.GetEntity(element);
			// With no code element found, the method returns null.
			SciElement sciElement = SciUtils.FindCodeElement(element);
			if (sciElement != null)
			{
				switch (sciElement.Kind)
				{		
					// Plain classes, and any kind not listed, get no stereotype.
					case SciElementKind.Class:
						break;
					case SciElementKind.Struct:
						stereotype = "struct";
						break;
					case SciElementKind.Union:
						stereotype = "union";
						break;
					case SciElementKind.TypeDef:
						stereotype = "type";
						break;
					case SciElementKind.Enum:
						stereotype = "enumeration";
						break;
					case SciElementKind.Delegate:
						stereotype = "delegate";
						break;
					case SciElementKind.Module:
						stereotype = "module";
						break;
					case SciElementKind.Event:
						stereotype = "event";
						break;
					case SciElementKind.Property:
						stereotype = "property";
						break;
					case SciElementKind.Field:
						// A field counts as an enum value only when the code element of its parent
						// entity is an Enum. Other fields get null.
						Entity parent = entity.getParent();
						SciElement parentSciElement = SciHelperAccess.SciHelper.FindSciElement(parent);
						if (parentSciElement.Kind == SciElementKind.Enum)
						{
							stereotype = "enum_value";
						}
						break;
					case SciElementKind.Indexer:
						stereotype = "indexer";
						break;
					case SciElementKind.Constructor:
						stereotype = "constructor";
						break;
					case SciElementKind.Destructor:
						stereotype = "destructor";
						break;
					case SciElementKind.Method:
						// Accessors are excluded, so only ordinary methods flagged Operator become
						// "operator". All other methods get null.
						if(!(sciElement is SciAccessor) && sciElement.SciProperties[SciProperty.Operator])
						{
							stereotype = "operator";
						}
						break;
				}
			}
			return stereotype;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
