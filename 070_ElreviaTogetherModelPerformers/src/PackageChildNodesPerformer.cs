/*
 * Lists the child nodes of a package for the model tree. The factory creates the performer. DoGet
 * resolves the entity to its code namespace and adds a descriptor for each nested namespace, then
 * one for each nested class or interface.
 */
using System;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class PackageChildNodesPerformerFactory : PerformerFactory
	{
		#region PerformerFactory Members

		public Performer createPerformer()
		{
			return new PackageChildNodesPerformer();
		}

		#endregion

	}
	
	public class PackageChildNodesPerformer : BasicChildNodesPerformer
	{
		protected override void DoGet(Entity objEntity)
		{
			SciNamespace sciPackage = CMUtil.FindCodeElement(objEntity) as SciNamespace;
			// An entity that is not a SciNamespace gets no children.
			if (sciPackage == null)
			{
				return;
			}
			foreach (object nested in sciPackage.Namespaces)
			{
				// Namespaces come first, then classes, so descriptors are added in that order.
				AddDescriptor(CMUtil.CreateUNDescriptor(nested as SciNamespace));
			}

			foreach (object nestedItem in sciPackage.Classes)
			{
				SciClass nestedCl = nestedItem as SciClass;
				if (nestedCl != null)
				{
					// Only Interface and Class kinds are listed; other kinds in Classes are left out.
					if (nestedCl.Kind == SciElementKind.Interface || nestedCl.Kind == SciElementKind.Class)
					{
						AddDescriptor(CMUtil.CreateUNDescriptor(nestedCl));
					}
				}
			}
		}
	}
}
