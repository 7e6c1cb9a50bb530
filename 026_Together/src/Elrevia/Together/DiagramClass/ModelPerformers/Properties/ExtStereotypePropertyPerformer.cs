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
		/// <summary>
		/// Maps the kind of the element's source code element to a stereotype. The result is null
		/// when no code element is found or the kind has no mapping.
		/// </summary>
		protected override string GetInternalStereotype(Element element)
		{
			string stereotype = null;
			Elrevia.Together.OpenAPI3.Model.Elements.Entity entity = ModelSearchHelper.GetEntity(element);
			SciElement sciElement = SciUtils.FindCodeElement(element);
			if (sciElement != null)
			{
				switch (sciElement.Kind)
				{		
					// Class templates get no stereotype.
					case SciElementKind.ENTITY_CLASS_TEMPLATE:
						break;
					case SciElementKind.ENTITY_STRUCT:
						stereotype = "struct";
						break;
					case SciElementKind.ENTITY_UNION:
						stereotype = "union";
						break;
					case SciElementKind.ENTITY_TYPEDEF:
						stereotype = "type";
						break;
					case SciElementKind.ENTITY_ENUM:
						stereotype = "enumeration";
						break;
					case SciElementKind.ENTITY_DELEGATE:
						stereotype = "delegate";
						break;
					case SciElementKind.ENTITY_NAMESPACE:
						stereotype = "module";
						break;
					case SciElementKind.ENTITY_EVENT:
						stereotype = "event";
						break;
					case SciElementKind.ENTITY_PROPERTY:
						stereotype = "property";
						break;
					case SciElementKind.ENTITY_FIELD:
						// A field gets a stereotype only when its parent's code element is an
						// enum. Other fields get none.
						Entity parent = entity.getParent();
						SciElement parentSciElement = SciHelperAccess.SciHelper.FindSciElement(parent);
						if (parentSciElement.Kind == SciElementKind.ENTITY_ENUM)
						{
							stereotype = "enum_value";
						}
						break;
					case SciElementKind.ENTITY_INDEXER:
						stereotype = "indexer";
						break;
					case SciElementKind.ENTITY_CONSTRUCTOR:
						stereotype = "constructor";
						break;
					case SciElementKind.ENTITY_DESTRUCTOR:
						stereotype = "destructor";
						break;
					case SciElementKind.ENTITY_METHOD:
						// Accessors are excluded before the operator flag is read. Non-operator
						// methods get no stereotype.
						if(!(sciElement is SciAccessor) && sciElement.SciProperties[SciProperty.IS_OPERATOR])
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
