/*
 * Checks and creates inheritance links from a class in the code model. A generalization to a class
 * is pasted into the parent's extends list, and an implementation to an interface into its
 * implements list. CanCreate and Create both first adjust the registration class from the source
 * and destination. CanCreate then tries a throw-away inheritance, which is never pasted, before
 * applying the model-level checks. Create clears the existing base classes first, then pastes a
 * real inheritance and wraps it in a link descriptor.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// ClassCreateGeneralizationLinkPerformer is an implementation of SciCreateLinkPerformer.
	/// Its purpose is to create generalizations and implementations.
	/// </summary> 
	public class ClassCreateGeneralizationLinkPerformer : SciCreateLinkPerformer
	{

		protected override bool CanCreate(Entity parent, string chilRegclass, Entity template, Entity source, Entity destination)
		{
			// The sealed test below compares this adjusted class, not the one passed in, with
			// rc:sc:GeneralizationLink.
			chilRegclass = SciUtils.InheritanceLink.AdjustRegistrationClass(source, destination, chilRegclass);
			bool result = base.CanCreate(parent, chilRegclass, template, source, destination);

			if (result && destination != null)
			{
				// bool.TrueString is "True", so only that exact text in $Sealed blocks a
				// generalization; implementations to a sealed destination go on to the other
				// checks.
				if (chilRegclass == "rc:sc:GeneralizationLink" &&
					bool.TrueString == destination.getPropertyValue("$Sealed"))
				{
					result = false;
				}
				else
				{
					SciClass sciParent = SciUtils.FindCodeElement(parent) as SciClass;
					SciElement sciEnd = SciUtils.FindCodeElement(destination) as SciClass;
					SciInheritance sciInheritance = SciUtils.GetSciFactory(sciParent).NewInheritance();
					// The trial inheritance tests whether the destination can be referenced and
					// pasted into the extends list (class) or implements list (interface). If no
					// inheritance is made, or it cannot reference the destination, result keeps
					// the base answer.
					if (sciInheritance != null &&
						sciInheritance.CanSetReferencedElement(sciEnd) == true)
					{
						result = sciInheritance.CanSetReferencedElement(sciEnd);
						if (result == true)
						{
							sciInheritance.ReferencedElement = sciEnd;
							if (sciEnd.Kind == SciElementKind.Class)
								result = sciParent.ExtendsList.CanPaste(sciInheritance, null, false);
							else if (sciEnd.Kind == SciElementKind.Interface)
								result = sciParent.ImplementsList.CanPaste(sciInheritance, null, false);
						}
					}
					if (result == true)
					{
						// Interface meta type: allowed only when parent and destination are not
						// parts and IsGeneralizationLinkOk holds. Any other type: source and
						// destination must be parts and IsGeneralizationLinkOk must hold.
						if ("mt:Interface" == destination.getMetaInfo().TheMetaType)
						{
							result = !(SciUtils.AreParts(parent, destination) ||
								!SciUtils.IsGeneralizationLinkOk(source, destination));
						}
						else
						{
							result = SciUtils.AreParts(source, destination) &&
								SciUtils.IsGeneralizationLinkOk(source, destination);
						}
					}
				}
			}
			return result;
		}

		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template, Entity source, Entity destination)
		{
			childMetaclass = SciUtils.InheritanceLink.AdjustRegistrationClass(source, destination, childMetaclass);
			SciClass sciParent = SciUtils.FindCodeElement(parent) as SciClass;

			if (sciParent == null)
				return null;

			MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(
				destination.getPropertyValue("$registrationClass"));
			UniqueNameDescriptor result = null;
			SciClass sciEnd = SciUtils.FindCodeElement(destination) as SciClass;

			if (sciEnd == null)
				return null;
			// A class destination first deletes every current extends entry, so the new
			// generalization replaces any base class. The entries are copied to a list first, so
			// deletion does not change the collection being enumerated.
			if (sciEnd.Kind == SciElementKind.Class)
			{
				System.Collections.ArrayList inheritences = new System.Collections.ArrayList();
				System.Collections.IEnumerator enumerator = sciParent.ExtendsList.Inheritences.GetEnumerator();
				while (enumerator.MoveNext())
				{
					SciInheritance inheritance = enumerator.Current as SciInheritance;
					if (inheritance != null)
						inheritences.Add(inheritance);
				}
				foreach (SciInheritance inheritance in inheritences)
					inheritance.Delete();
			}

			{
				string typeRefName = null;
				// When the template has a $name, the inheritance refers to the type by that text
				// instead of by element.
				if (template != null)
				{
					typeRefName = this.getTemplateElementProperty(template, "$name");
				}
				{
					SciInheritance sciInheritance = SciUtils.GetSciFactory(sciParent).NewInheritance();
					if ((sciInheritance != null) && (sciInheritance.CanSetReferencedElement(sciEnd) == true))
					{
						if (typeRefName == null)
						{
							sciInheritance.ReferencedElement = sciEnd;
						}
						else
						{
							sciInheritance.ReferenceText = typeRefName;
						}
						if (sciEnd.Kind == SciElementKind.Class)
						{
							if (sciParent.ExtendsList.CanPaste(sciInheritance, null, false))
							{
								sciInheritance = sciParent.ExtendsList.Paste(sciInheritance, null, false) as SciInheritance;
								result = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Generalization Link", sciInheritance);
							}
						}
						else if (sciEnd.Kind == SciElementKind.Interface)
						{
							if (sciParent.ImplementsList.CanPaste(sciInheritance, null, false))
							{
								sciInheritance = sciParent.ImplementsList.Paste(sciInheritance, null, false) as SciInheritance;
								result = SciUinDescriptorAdapter.CreateLinkUNDescriptor("Implementation Link", sciInheritance);
							}
						}
					}
					// Null when the parent or destination is not a class, the inheritance cannot
					// reference the destination, or the paste is refused.
					return result;
				}
			}
		}



	}//ClassCreateGeneralizationLinkPerformer
}
