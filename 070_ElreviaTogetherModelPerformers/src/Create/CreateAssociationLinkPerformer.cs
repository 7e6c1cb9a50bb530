/*
 * Creates association links whose source end is a field in the parent class, typed by the
 * destination. Create resolves the parent and destination classes and instantiates a generic
 * destination into the parent. It then takes the template's attached code element as the end, or
 * creates a new field entity under GetParent's result, and builds the link descriptor. CanCreate
 * refuses only a struct linked to itself, and the two virtual hooks let subclasses change the
 * field's owner and registration class.
 */
using System;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;

using System.Collections;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using m1 = Elrevia.Together.ModelPerformers;
using m2 = Elrevia.Together.ModelPerformers.Basics;
using m3 = Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelPerformers.Create
{
	public class CreateAssociationLinkPerformer : SciCreateLinkPerformer
	{
		protected override UniqueNameDescriptor Create(Entity parent, string chilRegclass, Entity template, Entity source, Entity destination)
		{
			chilRegclass = SciUtils.AssociationLink.AdjustRegistrationClass(source, destination, chilRegclass);

			// Find the project by searching the parents, and read its profile.
			Entity project = m3.ModelSearchHelper.FindParentByMetaclass(parent, "Project", true);
			string profile = project.getPropertyValue("$profile");

			UniqueNameDescriptor result = null;

			SciClass parentClass = (Elrevia.Together.OpenAPI3.SCI.SciHelperAccess.SciHelper.FindSciElement(parent) as SciClass);
			if (parentClass == null)
			{
				return result;
			}

			SciElement destinationCodeElement = SciUtils.FindCodeElement(destination) as SciClass;
			if (destinationCodeElement == null)
			{
				return result;
			}

			// A generic destination is instantiated in the context of the parent class. A null
			// instantiation ends creation with null.
			if (SciUtils.Generics.isTemplateClass(destinationCodeElement))
			{
				destinationCodeElement = SciUtils.Generics.InstantiateTemplateClass(destinationCodeElement as SciTemplate, parentClass, null);
			}
			if (destinationCodeElement == null)
			{
				return result;
			}
			if (destinationCodeElement is SciClass)
			{
				string endClassQualifiedName = (destinationCodeElement as SciClass).ContainingNamespace.QualifiedName;
			}
			else if (destinationCodeElement is SciTemplateInstantiation)
			{
				string endTemplateClassQualifiedName = ((SciClass)((SciTemplateInstantiation)destinationCodeElement).InstantiatedTemplate).ContainingNamespace.QualifiedName;
			}

			SciElement associationEnd = null;
			if (template != null)
			{
				associationEnd = template.getObjectPropertyValue("SciElement") as SciElement;
			}

			// GetParent can redirect the owner, as the association end subclass does. A null owner
			// prevents a new field from being created.
			parent = GetParent(parent);
			if (associationEnd == null && parent != null)
			{
				Entity fieldEntity = ModelAccess.getInstance().createEntityTemplate();
				Hashtable properties1 = new Hashtable();
				fieldEntity.setObjectPropertyValue("ElementProperties", properties1);
				// The new field's type reference is the destination's ID as a string, which ties
				// the field to the destination type.
				properties1["$TypeRefElement"] = destination.getUniqueName().getID().ToString();
				Entity newFieldEntity = parent.createChildEntity(GetSourceCodeMemberRegClass(profile), fieldEntity);
				associationEnd = SciUtils.FindCodeElement(newFieldEntity);
			}

			if (associationEnd != null)
			{
				string localizedMetaclassName = getLocalizedMetaclassName(chilRegclass);
				result = SciUinDescriptorAdapter.CreateLinkUNDescriptor(chilRegclass, localizedMetaclassName, associationEnd, destinationCodeElement);
			}
			return result;
		}
		protected virtual Entity GetParent(Entity parent)
		{
			return parent;
		}

		protected override bool CanCreate(Entity parent, string chilRegclass, Entity template, Entity source, Entity destination)
		{
			bool result = false;
			chilRegclass = SciUtils.AssociationLink.AdjustRegistrationClass(source, destination, chilRegclass);
			if (base.CanCreate(parent, chilRegclass, template, source, destination))
			{
				MetaInfo sourceInfo = ModelAccess.getInstance().getMetaInfo(source.getPropertyValue("$registrationClass"));
				// Example: a struct S linked to itself is refused, while a class C linked to
				// itself, or S linked to another type, is allowed.
				if (source != null && source == destination && sourceInfo.TheMetaType == "mt:Struct")
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}
		protected virtual string GetSourceCodeMemberRegClass(string profile)
		{
			// Only the "uml15" profile maps to rc:Attribute; every other profile yields null.
			if ("uml15" == profile)
			{
				return "rc:Attribute";
			}

			return null;
		}
	}
}
