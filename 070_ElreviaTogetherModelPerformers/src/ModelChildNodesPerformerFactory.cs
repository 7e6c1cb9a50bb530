/*
 * Builds the child nodes of the model root from the projects in the code model. Each project whose
 * root namespace exists and is not deleted gets a project descriptor. An existing node for it that
 * carries the "$libraryImport" property is deleted first. Library projects reached through
 * dependencies are also added when they have no node yet or only such an imported node.
 * FindProjectNode resolves a project to its model node through its unique name.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class ModelChildNodesPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new ModelChildNodesPerformer();
		}
	}

	public class ModelChildNodesPerformer : BasicChildNodesPerformer
	{
		protected override void DoGet(Entity objEntity)
		{
			UniqueNameDescriptor descriptor;
			Entity projectNode;

			SciModel sciModel = SciModelAccess.Model;
			// With no code model loaded, no children are added.
			if (sciModel == null)
				return;

			foreach (SciProject project in sciModel.Projects())
			{
				// A failure on one project is swallowed, so the remaining projects are still
				// listed.
				try
				{
					//project nodes
					if (project != null)
					{
						// This skip also bypasses the dependency loop below for that project.
						if (project.RootNamespace == null || project.RootNamespace.Deleted)
							continue;

						projectNode = FindProjectNode(project);
						if (projectNode != null)
						{
							// A node marked as a library import is deleted before the project's
							// own descriptor is added.
							if (projectNode.getPropertyValue("$libraryImport") != null)
								projectNode.delete();
						}

						descriptor =
							SciUinDescriptorAdapter.CreateProjectUNDescriptor(project);
						AddDescriptor(descriptor);
					}

					//dependencies of each project, go deep into libraries, 
					//so Console project is able to found Libraries.Remoting.
					foreach (SciProject dependencyProject in sciModel.GetDependencies(project))
					{
						if (dependencyProject != null
							&& dependencyProject.Kind == SciProjectKind.Library)
						{
							projectNode = FindProjectNode(dependencyProject);
							// A library already present as an ordinary project node is not added
							// again.
							if (projectNode == null || (projectNode.getPropertyValue("$libraryImport") != null))
							{
								if (dependencyProject.RootNamespace != null && !dependencyProject.RootNamespace.Deleted)
								{
									UniqueNameDescriptor descriptor2 =
										SciUinDescriptorAdapter.CreateProjectUNDescriptor(dependencyProject);
									AddDescriptor(descriptor2);
								}
							}
						}
					}
				}
				catch (Exception ex) { }
			}
		}

		private SciProject FindProject(string projectName)
		{
			foreach (SciProject project in SciModelAccess.Model.Projects())
			{
				if (projectName.Equals(project.Name))
					return project;
			}
			return null;
		}
		/// <summary>
		/// Looks the project's unique name up in the model and returns null when no matching entity
		/// exists.
		/// </summary>
		private Entity FindProjectNode(SciProject project)
		{
			Entity node =
				ModelAccess.getInstance().findElement(
				SciHelperAccess.SciHelper.getUin(project)) as Entity;
			return node;
		}
	}
}
