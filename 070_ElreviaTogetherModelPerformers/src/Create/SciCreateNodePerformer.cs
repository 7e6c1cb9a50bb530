using System;
using System.Collections;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.ModelPerformers.Create
{
	/// <summary>
	/// SciCreateNodePerformer implements C# element creation. It should be inherited
	/// by all the C# creation performers and will provide common functions for the inheritor.
	/// It inherits from BasicCreateNodePerformer.
	/// </summary>
	public abstract class SciCreateNodePerformer : BasicCreateNodePerformer
	{
		/// <summary>
		/// calls a create routine to create a SCI element
		/// 
		/// ModelPerformers: Overrides BasicCreateNodePerformer
		/// </summary>
		protected override UniqueNameDescriptor Create(Entity parent, string childMetaclass, Entity template)
		{

			UniqueNameDescriptor result = null;

			// This solves a reported problem when the user attempts to create a new element
			// when there are no csharp files or projects in the model.
			SciHelperAccess.SciHelper.setSciPolicy(parent);

			// Nothing is created unless the code model has at least one project; otherwise the
			// result stays null.
			if (SciModelAccess.Model.Projects().GetEnumerator().MoveNext())
			{
				// If the template is attached to a Sci Element, its descriptor is used.
				// Otherwise, the element is created in the SCI parent of the Together parent.
				SciElement attachedTemplateElement = this.getAttachedSciElement(template);
				// A template already bound to a code element reuses that element instead of adding
				// a new one.
				if (attachedTemplateElement != null)
				{
					result = SciUtils.CreateUNDescriptor(attachedTemplateElement);
				}
				else
				{
					SciElement sciParent = this.GetSciParent(parent);
					result = this.CreateUNDescriptor(sciParent, template);
				}
			}

			return result;
		}// Create

		/// <summary>
		/// Checks whether the element can be created in the given parent.
		/// 
		/// ModelPerformers: Overrides BasicCreateNodePerformer
		/// </summary>
		protected override bool CanCreate(Entity parent, string childMetaclass, Entity template)
		{
			bool result = base.CanCreate(parent, childMetaclass, template);
			// If the base does not allow create return false.
			// Classifiers additionally check that the new type can be pasted into the parent.
			if (result && this is ClassifierTrait)
			{
				result = this.DoCanCreate(parent, childMetaclass, template);
			}

			return result;
		}

		/// <summary>
		/// Tests creation by building a scratch type of this performer's kind and asking the parent
		/// container whether it would accept a paste of it.
		/// </summary>
		private bool DoCanCreate(Entity parent, string childMetaclass, Entity template)
		{
			bool result = false;

			// This solves a reported problem when the user attempts to create a new element
			// when there are no csharp files or projects in the model.
			SciHelperAccess.SciHelper.setSciPolicy(parent);

			if (SciModelAccess.Model.Projects().GetEnumerator().MoveNext())
			{
				SciElement attachedTemplateElement = getAttachedSciElement(template);
				if (attachedTemplateElement != null)
				{
					result = true;
				}
				else
				{
					// Take the parent's namespace/class as the default location for the class,
					// create a throw-away SCI class, and test paste with it.
					SciElement sciParent = GetSciParent(parent);
					SciClass p = SciUtils.MakeNewType(sciParent, GetElementKind(), template);
					SciContainer cont = sciParent as SciContainer;
					// A code parent that is not a container leaves cont null here, and creation
					// is refused.
					result = cont != null && cont.CanPaste(p, null, false);
				}
			}

			return result;
		}

		/// <summary>
		/// called after a SCI element has been created
		/// </summary> 
		protected virtual void afterCreateSciElement(SciElement element, Entity template)
		{ }

		/// <summary>
		/// binds the new node with the model
		/// </summary>
		protected override void bindModelElement(Entity entity)
		{
			SciUtils.BindNodeWithModel(entity);
		}


		/// <summary>
		/// if a template exists, set the simple properties on the new element
		/// 
		/// ModelPerformers: Overrides BasicCreateNodePerformer
		/// </summary>
		protected override void setPropertiesFromTemplate(Entity entity, Entity template)
		{
			// Property values are set in the order SortProperties gives, and a property the entity
			// vetoes is skipped without stopping the rest.
			if (template == null)
				return;

			Hashtable properties = template.getObjectPropertyValue(
				"ElementProperties") as Hashtable;
			if (properties == null)
				return;

			ArrayList names = new ArrayList();
			ArrayList values = new ArrayList();
			SciUtils.SortProperties(names, values, properties);

			// Names and values are matched by index, so lists of different lengths abandon the
			// whole copy.
			if (names.Count != values.Count)	// Esto no deberia pasar nunca
				return;
			for (int index = 0; index < names.Count; index++)
			{
				string key = names[index] as string;
				string value = values[index] as string;
				if (key != null)
				{
					try
					{
						entity.setPropertyValue(key, value);
					}
					// Some property maps will not allow to set application defined
					// properties that do not belong to them, and they will raise vetoes.
					catch (VetoException)
					{ }
				}
			}
		}// setPropertiesFromTemplate

		/// <summary>
		/// creates a new SCI element of the performer's kind in the parent
		/// 
		/// ModelPerformers: Details
		/// 
		/// parentClass is a C# container for element creation
		/// template might be a list of string properties to be set to 
		/// newly created element
		/// </summary>
		protected virtual UniqueNameDescriptor CreateUNDescriptor(SciElement parentClass, Entity template)
		{
			UniqueNameDescriptor result = null;
			SciElement element = SciUtils.AddNewType(parentClass, this.GetElementKind(), template);
			if (element != null)
			{
				afterCreateSciElement(element, template);
				result = SciUtils.CreateUNDescriptor(element);
			}
			return result;
		}//CreateUnDescriptor

		/// <summary>
		/// Each performer should define its own element kind, override null method for its class
		/// 
		/// ModelPerformers: Details
		/// </summary>
		protected virtual SciElementKind GetElementKind()
		{
			// None means this performer cannot add a type through AddNewType until a subclass
			// overrides it.
			return SciElementKind.Other;
		}

		/// <summary>
		/// finds the SCI parent of the C# element to be created;
		/// a project parent maps to the root namespace of its SCI project
		/// </summary>
		protected virtual SciElement GetSciParent(Entity parent)
		{
			SciElement sciParent = null;

			if ("Project".Equals(parent.getUniqueName().getMetaclass()))
			{
				sciParent = SciHelperAccess.SciHelper.FindSciProject(parent).RootNamespace;
			}
			else
			{
				sciParent = SciUtils.FindCodeElement(parent);
			}
			return sciParent;
		}

		/// <summary>
		/// Returns the code element stored on the template under "SciElement", or null when there
		/// is no template or none is attached.
		/// </summary>
		protected SciElement getAttachedSciElement(Entity template)
		{
			SciElement result = null;
			if (template != null)
				result = template.getObjectPropertyValue("SciElement") as SciElement;
			return result;
		}
	}//SciCreateNodePerformer
}
