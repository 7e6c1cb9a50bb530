using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Selection;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.Core.Config.UI;
using System.Windows.Forms;
namespace Elrevia.Together.Core.Config
{
	/// <summary>
	/// Caches the project and diagram designer-config contexts. It fills them lazily from the
	/// selection or the first project, or from the user's choice in the chooser dialogs.
	/// </summary>
	internal class DesignerConfigContextHelper
	{
		#region Private members

		private DesignerConfigContextInfo m_diagramDesignerConfigContextInfo;
		private DesignerConfigContextInfo m_projectDesignerConfigContextInfo;

		#endregion

		#region Constructors

		internal DesignerConfigContextHelper()
		{
		}

		#endregion

		#region Internals

		/// <summary>
		/// Project designer config
		/// If it hasn't been set, call it for automatic setting
		/// </summary>
		internal DesignerConfigContextInfo ProjectDesignerConfigContextInfo
		{
			get
			{
				if (m_projectDesignerConfigContextInfo == null)
				{
					AutoSelectConfigContext();
				}
				return m_projectDesignerConfigContextInfo;
			}
		}

		/// <summary>
		/// Diagram designer config
		/// If it hasn't been set, call it for automatic setting
		/// </summary>
		internal DesignerConfigContextInfo DiagramDesignerConfigContextInfo
		{
			get
			{
				if (m_diagramDesignerConfigContextInfo == null)
				{
					AutoSelectConfigContext();
				}
				return m_diagramDesignerConfigContextInfo;
			}
		}

		#endregion

		#region UI Logic

		/// <summary>
		/// Shows the project chooser, when a new project is chosen
		/// the default class diagram of that project will be used
		/// </summary>
		/// <returns>Whether the operation was successful</returns>
		internal bool ChooseProject()
		{
			bool result = false;
			ProjectChooser dlg = new ProjectChooser();
			if (DialogResult.OK == dlg.ShowDialog())
			{
				Entity project = dlg.SelectedElement as Entity;
				if (project != null)
				{
					// The diagram is always replaced when a project is chosen. If the project has
					// no default class diagram, the diagram context is cleared and filled again
					// from the project on next access.
					m_diagramDesignerConfigContextInfo = null;
					SetProjectDesignerConfigContextInfo(project);
					//Ignore the diagram file
					//Use the default class diagram if any
					SetDiagramDesignerConfigContextInfo((Entity) ModelSearchHelper.FindDefaultClassDiagram(project));
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Shows the designer config chooser for the current diagram
		/// </summary>
		/// <returns>Whether the operation was successful</returns>
		internal bool ChooseDiagram()
		{
			bool result = false;
			// No project could be chosen automatically when
			// ProjectDesignerConfigContextInfo returns null.
			DesignerConfigContextInfo projectInfo = ProjectDesignerConfigContextInfo;
			if (projectInfo == null)
			{
				return result;
			}
			Entity project = projectInfo.ModelElement;
			DiagramChooser dlg = new DiagramChooser(project);
			if (DialogResult.OK == dlg.ShowDialog())
			{
				Entity diagram = dlg.SelectedElement as Entity;
				if (diagram != null)
				{
					SetDiagramDesignerConfigContextInfo(diagram);
					result = true;
				}
			}
			return result;
		}

		#endregion

		#region Auto selection logic

		/// <summary>
		/// The designer config context chosen automatically according to the
		/// following rules:
		/// 1. Use the designer config of the selected model element.
		/// 2. Use the designer config of the first model project.
		/// </summary>
		private void AutoSelectConfigContext()
		{
			//If not running in Together after initialize
			if (ModelAccess.getInstance() == null)
			{
				return;
			}
			//Automatic first selection
			if (m_projectDesignerConfigContextInfo == null)
			{
				ISelection selection = SelectionManagerAccess.Manager.Selection;
				if (selection != null)
				{
					Entity project = null;
					Entity entity = null;
					// Every selected id is visited and later ones overwrite earlier ones. So with
					// several elements selected, the last diagram-like or last ordinary element
					// wins.
					foreach (int id in selection.SelectedElementIds)
					{
						Element element = ModelAccess.getInstance().findElement(id);
						if (element != null)
						{
							if (element is ReferenceCollection)
							{
								entity = (Entity) element;
							}
							else if (element is Reference)
							{
								entity = ((Reference) element).getReferenceCollection();
							}
							else
							{
								// Any element that is neither a ReferenceCollection nor a
								// Reference is cast to Entity. The cast throws if the element
								// found is not an Entity.
								project = ModelSearchHelper.FindParentByMetaclass((Entity) element,
							                                                       "Project",
							                                                       true);
							}
						}
					}
					// A diagram found in the selection takes priority over a project found from
					// other selected elements. Its project is taken from the diagram's own parent
					// chain, not from the selected project.
					if (entity != null)
					{
						SetProjectDesignerConfigContextInfo(ModelSearchHelper.FindParentByMetaclass(entity,
						                                                                             "Project",
						                                                                             true));
						SetDiagramDesignerConfigContextInfo(entity);
					}
					else if (project != null)
					{
						SetProjectDesignerConfigContextInfo(project);
						SetDiagramDesignerConfigContextInfo((Entity) ModelSearchHelper.FindDefaultClassDiagram(project));
					}
				}
				

				// Also runs when the selection gave nothing usable, or when the selection's
				// project lookup returned null.
				if (m_projectDesignerConfigContextInfo == null)
				{
					//Automatically select the first project
					EntityEnumeration childProjectElements = ModelAccess.getInstance().childEntities();
					while (childProjectElements.hasMoreElements())
					{
						Entity project = childProjectElements.next();

						// Only top-level children whose metaclass is exactly "Project" are
						// considered. Library projects are skipped, and the first remaining one is
						// used.
						if ("Project" != project.getUniqueName().getMetaclass())
						{
							continue;
						}
						if (LibraryUtils.IsLibraryElement(project))
						{
							continue;
						}

						SetProjectDesignerConfigContextInfo(project);
						SetDiagramDesignerConfigContextInfo((Entity) ModelSearchHelper.FindDefaultClassDiagram(project));
						break;
					}
				}
			}
			else
			{
				if (m_diagramDesignerConfigContextInfo == null)
				{
					// Only reached when a project is set but no diagram is. The project's own
					// element is looked up by its UIN and used as the diagram context, so the
					// project and diagram contexts then refer to the same element.
					SetDiagramDesignerConfigContextInfo(
						(Entity) ModelAccess.getInstance().findElement(m_projectDesignerConfigContextInfo.ModelElement.getUniqueName().getUin()));
				}
			}
		}

		/// <summary>
		/// Sets the DesignerConfigContextInfo for a project
		/// </summary>
		/// <param name="project">project</param>
		private void SetProjectDesignerConfigContextInfo(Entity project)
		{
			// A null element leaves the existing context untouched instead of clearing it.
			if (project == null)
			{
				return;
			}
			// The project config is keyed by the "$name" property. The diagram config is keyed by
			// UIN, so renaming a project changes which config is found.
			string projectName = project.getPropertyValue("$name");
			IDesignerConfig designerConfig =
					TogetherConfigManagerAccess.Instance.GetConfigForProject(projectName);
			m_projectDesignerConfigContextInfo =
					new DesignerConfigContextInfo(project,
					                              projectName,
					                              designerConfig);
		}

		/// <summary>
		/// Sets the DesignerConfigContextInfo for a diagram
		/// </summary>
		/// <param name="diagram">leafModelElement</param>
		private void SetDiagramDesignerConfigContextInfo(Entity diagram)
		{
			if (diagram == null)
			{
				return;
			}
			// The display name comes from the diagram's "$file" property, not from its name.
			string diagramName = diagram.getPropertyValue("$file");
			IDesignerConfig designerConfig =
					TogetherConfigManagerAccess.Instance.GetConfigForDiagram(diagram.getUniqueName().getUin());
			m_diagramDesignerConfigContextInfo =
					new DesignerConfigContextInfo(diagram,
					                              diagramName,
					                              designerConfig);
		}

		#endregion
	}

	/// <summary>
	/// Immutable pairing of a model element, the name shown for it, and the designer config
	/// resolved for it.
	/// </summary>
	internal class DesignerConfigContextInfo
	{
		private Entity m_modelElement;
		private string m_displayName;
		private IDesignerConfig m_designerConfig;

		internal DesignerConfigContextInfo(Entity entity, string displayName, IDesignerConfig designerConfig)
		{
			m_displayName = displayName;
			m_modelElement = entity;
			m_designerConfig = designerConfig;
		}

		internal string DisplayName
		{
			get
			{
				return m_displayName;
			}
		}

		internal IDesignerConfig DesignerConfig
		{
			get
			{
				return m_designerConfig;
			}
		}

		internal Entity ModelElement
		{
			get
			{
				return m_modelElement;
			}
		}
	}
}
