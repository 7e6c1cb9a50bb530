/*
 * Lists the child nodes of a code class as unique-name descriptors in one set: fields and events,
 * methods, event, indexer and property compound members, and nested classes, delegates, enums,
 * interfaces and structs. A nested association class adds a second descriptor for its link aspect.
 * With onlyNew, elements already in the model are left out.
 */
namespace Elrevia.Together.ModelPerformers.Children 
{
	using System;
	using System.Collections;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.OpenAPI3.SCI;
	using Elrevia.Together.ModelPerformers.Basics;
	using Elrevia.SCI;

	public class ClassChildNodesPerformer : SciChildEntitiesPerformer
	{
		protected override ICollection GetChildNodes(Entity parent, bool onlyNew)
		{
			Hashset handledSCI = new Hashset();
			try
			{
				// Link aspects and parents without a code class yield null, not an empty set.
				if(SciUtils.IsAssociationClassLinkAspect(parent)) return null;
				SciClass cls = SciUtils.FindCodeElement(parent) as SciClass;
				if(cls == null) return null;

				// 1. Process Fields & Methods.
				IEnumerator enumMembers = cls.Members.GetEnumerator();
				while(enumMembers.MoveNext())
				{
					SciMember sciMember = enumMembers.Current as SciMember;
					if(isSkipRequiredForNode(sciMember, onlyNew)) continue;
					if (sciMember is SciField)
					{
						SciField sciField = sciMember as SciField;
						if (sciField.Kind == SciElementKind.Field || sciField.Kind == SciElementKind.Event)
						{
							handledSCI.Add(SciUtils.CreateUNDescriptor(sciMember as SciField));
						}
					}
					else if (sciMember is SciMethod)
					{
						handledSCI.Add(SciUtils.CreateUNDescriptor(sciMember as SciMethod));
					}
					else if (sciMember is SciCompoundMember)
					{
						SciCompoundMember sciCM = sciMember as SciCompoundMember;
						if ((sciCM.Kind == SciElementKind.Event) || (sciCM.Kind == SciElementKind.Indexer) || (sciCM.Kind == SciElementKind.Property))
							handledSCI.Add(SciUtils.CreateUNDescriptor(sciMember as SciCompoundMember));
					}
				}

				// 2. Process internal classes.
				IEnumerator enumClasses = cls.Classes.GetEnumerator();
				while (enumClasses.MoveNext())
				{
					SciClass subClass = enumClasses.Current as SciClass;
					if (isSkipRequiredForNode(subClass, onlyNew)) continue;
					switch (subClass.Kind)
					{
						case SciElementKind.Class:
						case SciElementKind.Delegate:
						case SciElementKind.Enum:
						case SciElementKind.Interface:
						case SciElementKind.Struct:
							handledSCI.Add(SciUtils.CreateUNDescriptor(subClass));
							if (SciUtils.IsAssociationClass(subClass))
							{
								// The link aspect is a node of its own; ClassChildLinksPerformer
								// returns null for such a parent.
								handledSCI.Add(SciUinDescriptorAdapter.CreateAssociationClassLinkAspectUNDescriptor(subClass, null));
							}
							break;
					}
				}
			}
			catch(Exception ex)
			{
				// On an exception the descriptors gathered so far are still returned.
				GlobalLog.Instance.TraceException("ModelPerformers", this, ex);
			}
			return handledSCI;
		}

		protected override void bindModelElement(Entity entity)
		{
			SciUtils.BindNodeWithModel(entity);
		}
	}
}
