/*
 * Chooses the registration class of a class-like element, splitting on whether it sits in a design
 * project. In a design project, the design-model element's "mod__interface" flag picks interface
 * or class. In a source project, the code element's kind and flags pick the class, with an eco
 * identity as the fallback. New elements follow the template's "mod__interface" value or its
 * stereotypes instead.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Registration
{
	using Elrevia.Together.DesignModel.DSModel;
	using Elrevia.Together.ModelBasics.BasicPerformers;
	using Elrevia.Together.ModelBasics.DesignPerformers;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.EcoBase;
	using Elrevia.SCI;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Registration.ClassRegPropertyPerformer) ENABLED START*/

	internal class ClassRegPropertyPerformer : RegistrationClassPropertyPerformer
	{
		#region ctor

		public ClassRegPropertyPerformer()
		{
		}
		#endregion

		#region Overrides of RegaistrationClassPropertyPerformer
		protected override string GetRegistrationClassForElement(Element element)
		{
			string regclass = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			if (ProjectUtils.IsDesignProject(entity))
			{	//design model
				IDSElement dsEl = DMPerformerUtil.FindDSElement(entity);
				// A design entity with no design-model element gets null.
				if (dsEl != null)
				{
					regclass = DMPerformerUtil.IsTrueValue(dsEl.getProperty("mod__interface")) ? "rc:design:Interface" : "rc:design:Class";
				}
			}
			else
			{	//source model
				SciElement sciElement = SciUtils.FindCodeElement(entity);
				if (sciElement != null)
				{
					switch (sciElement.Kind)
					{
						// Interfaces, Other and any unlisted kind get null here.
						case SciElementKind.Interface:
						case SciElementKind.Other:
							break;
						case SciElementKind.Class:
							// ClassHelper is tested before ClassOf, so a class with both flags
							// becomes "rc:ClassHelper".
							if (sciElement.SciProperties[SciProperty.ClassHelper]) 
							{
								regclass = "rc:ClassHelper";
							}
							else if (sciElement.SciProperties[SciProperty.ClassOf])
							{
								regclass = "rc:ClassOf";
							}
							else 
							{
								regclass = "rc:Class";
							}
							break;
						case SciElementKind.Struct:
							regclass = "rc:Struct";
							break;
						case SciElementKind.Enum:
							regclass = "rc:Enum";
							break;
						case SciElementKind.Union:
							regclass = "rc:Union";
							break;
						case SciElementKind.TypeDef:
							regclass = "rc:Typedef";
							break;
						case SciElementKind.Delegate:
							regclass = "rc:Delegate";
							break;
						case SciElementKind.Module:
						// Module and UnitClass share one registration class.
						case SciElementKind.UnitClass:
							regclass = "rc:Module";
							break;
					}
				}
				else
				{
					// Reached only when no code element is found. Without an eco identity the
					// result stays null.
					object ecoUin = element.getUniqueName().getIdentityObject(EcoConstants.ECO_IDENTITY_OBJECT);
					if (ecoUin != null)
					{
						regclass = "eco:Class";
					}
				}
			}
			return regclass;
		}
    
		protected override string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent)
		{
			string realClass = null;
			if (ProjectUtils.IsDesignProject(parent))
			{
				// Only a template value exactly equal to bool.TrueString gives an interface. Any
				// other value gives a design class.
				if (GetTemplateProperty(template, "mod__interface") == bool.TrueString)
				{
					realClass = "rc:design:Interface";
				}
				else
				{
					realClass = "rc:design:Class";
				}
			}
			else
			{
				// Parents registered as "eco:Package" give "eco:Class" before any template check.
				if (parent.getMetaInfo().TheRegistrationClass == "eco:Package")
					return "eco:Class";
				realClass = "rc:Class";
				// Without a template, or without stereotypes, the default "rc:Class" is returned.
				if (template == null)
				{
					return realClass;
				}
				Hashset stereotypes = GetStereotypes(template);
				if (stereotypes == null) 
				{
					return realClass;
				}
				//UML 1.x specific
				if (stereotypes.Contains("struct"))
				{
					realClass = "rc:Struct";
				}
				else if (stereotypes.Contains("enumeration"))
				{
					realClass = "rc:Enum";
				}
				else if (stereotypes.Contains("delegate"))
				{
					realClass = "rc:Delegate";
				}
				else if (stereotypes.Contains("module"))
				{
					realClass = "rc:Module";
				}
				else if (stereotypes.Contains("union"))
				{
					realClass = "rc:Union";
				}
			}
			return realClass;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
