/*
 * Lists the top-level children of a project node. It first adds the classes and interfaces
 * directly in the root namespace, then the child namespaces that belong to the project and are not
 * deleted. The factory hands out a new performer on each call.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

using System.Collections;

namespace Elrevia.Together.ModelPerformers
{
	public class ProjectChildNodesPerformerFactory : PerformerFactory
	{
		#region Performer creation

		public Performer createPerformer()
		{
			return new ProjectChildNodesPerformer();
		}

		#endregion //Performer creation
	}

	public class ProjectChildNodesPerformer : BasicChildNodesPerformer
	{
		#region Private Methods

		/// <summary>
		/// Adds no descriptors when no project is found or its root namespace is missing or
		/// deleted.
		/// </summary>
		protected override void DoGet(Entity objEntity)
		{
			SciProject project = SciHelper.FindSciProject(objEntity);
			if (project == null)
			{				
				return;
			}

			SciNamespace __root = project.RootNamespace;
			if (__root == null || __root.Deleted)
			{
				return;
			}

			IEnumerator iter = __root.Classes.GetEnumerator();
			while (iter.MoveNext())
			{
				SciClass sciClass = iter.Current as SciClass;
				if (sciClass == null)
				{
					continue;
				}
				// Root-namespace types of any other kind are skipped, as are entries that are not
				// SciClass.
				if (sciClass.Kind == SciElementKind.Class || sciClass.Kind == SciElementKind.Interface)
				{
					this.AddDescriptor(CMUtil.CreateUNDescriptor(sciClass));
				}
			}

            IEnumerator iterator = __root.Namespaces.GetEnumerator();
            if (iterator != null)
            {
                while (iterator.MoveNext())
                {
                    SciNamespace child = iterator.Current as SciNamespace;
                    // Namespaces that fail the project-namespace check are left out, so only
                    // project-owned child packages appear.
                    if ((CMUtil.IsProjectSciNamespace(child)) && (!child.Deleted))
                    {
                        this.AddDescriptor(CMUtil.CreateUNDescriptor(child));
                    }
                }
            }
		}

		#endregion //Private Methods
	}
}
