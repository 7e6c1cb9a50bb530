/*
 * Picks the registration class for attribute-like members under the "uml15" profile; other
 * profiles get null. For an existing element, the kind of its source-code element decides: event,
 * property, field, enum value or indexer. Without a code element, an eco identity makes it
 * "eco:Attribute". For a new element, the parent's eco registration takes precedence, and
 * otherwise the template's stereotypes decide.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration
{
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.OpenAPI3.SCI;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.EcoBase;
	using Elrevia.SCI;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Registration.AttributeRegPropertyPerformer) ENABLED START*/
	internal class AttributeRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		#region ctor

		public AttributeRegPropertyPerformer()
		{
		}
		#endregion

		#region Overrides of RegaistrationClassPropertyPerformer
		protected override string GetRegistrationClassForElement(Element element)
		{
			string realClass = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string language = project.getPropertyValue("$profile");
			if ("uml15" == language)
			{
				// Design projects always get the design attribute class, whatever the code element
				// is.
				if (ProjectUtils.IsDesignProject(element))
				{
					realClass = "rc:design:Attribute";
				}
				else
				{
					SciElement sciElement = SciUtils.FindCodeElement(element);
					if (sciElement != null)
					{
						switch (sciElement.Kind)
						{
							// Other and Variable, and any kind not listed, leave the result null.
							case SciElementKind.Other:
							case SciElementKind.Variable:
								break;
							case SciElementKind.Event:
								realClass = "rc:Event";
								break;
							case SciElementKind.Property:
								realClass = "rc:Property";
								break;
							case SciElementKind.Field:
								Entity parent = entity.getParent();
								SciElement parentSciElement = SciHelperAccess.SciHelper.FindSciElement(parent);
								// A field whose parent's code element is an Enum becomes an enum
								// value. Otherwise the Pure flag chooses between the pure and the
								// plain attribute class.
								if (parentSciElement.Kind == SciElementKind.Enum)
								{
									realClass = "rc:EnumValue";
								}
								else if (sciElement.SciProperties[SciProperty.Pure])
								{
									realClass = "rc:pure:Attribute";
								}
								else
								{
									realClass = "rc:Attribute";
								}
								break;
							case SciElementKind.Indexer:
								realClass = "rc:Indexer";
								break;
						}
					}
					else
					{
						// Reached only when no code element exists. Without an eco identity the
						// result stays null.
						object ecoUin = element.getUniqueName().getIdentityObject(EcoConstants.ECO_IDENTITY_OBJECT);
						if (ecoUin != null)
						{
							realClass = "eco:Attribute";
						}
					}
				}
			}
			return realClass;
		}
    
		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
		{
			string realClass = null;       
			Entity project = ModelSearchHelper.FindParentByMetaclass(parent, "Project", true);
			string language = project.getPropertyValue("$profile");
			// Outside "uml15" the result is null, whatever the parent or template.
			if ("uml15" == language)
			{
				if (ProjectUtils.IsDesignProject(parent))
				{
					realClass = "rc:design:Attribute";
				}
				else
				{
					// A parent registered as "eco:Class" returns at once, before any stereotype is
					// read.
					if (parent.getMetaInfo().TheRegistrationClass == "eco:Class")
						return "eco:Attribute";
					realClass = "rc:Attribute";	      
					Hashset stereotypes = GetStereotypes(template);
					// With no stereotypes, the default "rc:Attribute" stands.
					if (stereotypes == null) 
					{
						return realClass;
					}
					//UML 1.x specific language
					if (stereotypes.Contains("event"))
					{
						realClass = "rc:Event";
					}
					else if (stereotypes.Contains("property"))
					{
						realClass = "rc:Property";
					}
					else if (stereotypes.Contains("indexer"))
					{
						realClass = "rc:Indexer";
					}
					else if (stereotypes.Contains("enum_value"))
					{
						realClass = "rc:EnumValue";
					}
				}
			}
			return realClass;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
