/*
 * Keeps a diagram view's zoom factor in the diagram's config: opening a view copies the stored
 * zoom into it, and closing writes the view's zoom back and saves the config. The one-argument
 * handle finds the diagram's view and treats the call as an open. On close, the project's
 * General.IncludeDiagramConfigs item can stop the save when it is false. Any exception is logged
 * rather than thrown.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.InternalAPI.Diagnostics;

namespace Elrevia.Together.Diagram.Basics.Diagram.Util
{
	/// <summary>
	/// The diagram view options handler needs to distinguish between two possible states.
	/// The state open.
	/// </summary>
	public class DiagramViewOptionsHandler : IDiagramViewHandler, Elrevia.Together.Diagram.Basics.Diagram.IDiagramOptionHandler
	{
		/// <summary>
		/// Config key under which the zoom is stored per diagram; it is read on open and written on
		/// close.
		/// </summary>
		public const string ZOOM_FACTOR_OPTION = "DiagramView.ZoomFactor";

		/// <summary>
		/// Created on first access of Instance; the private constructor keeps other code from
		/// making more.
		/// </summary>
		static DiagramViewOptionsHandler pinstance = null;
		public static Elrevia.Together.Diagram.Basics.Diagram.IDiagramOptionHandler Instance
		{
			get
			{
				if (pinstance == null)
					pinstance = new DiagramViewOptionsHandler();

				return pinstance;
			}
		}
		
		private	DiagramViewOptionsHandler() {}
		
		public void handle(Elrevia.Together.Diagram.Basics.Diagram.IDiagramDrawing diagram)
		{
			// Without a view there is nothing to zoom, so the call returns silently.
			Elrevia.Together.Diagram.Basics.Diagram.IDiagramView diagramView = DiagramDrawingManagerAccess.Manager.getDiagramView(diagram.DiagramReference);
			if(diagramView != null)
			{
				this.handle(diagramView, DiagramState.Open);
			}
		}

		public void handle(Elrevia.Together.Diagram.Basics.Diagram.IDiagramView diagramView, DiagramState state)
		{
			try
			{
				// The diagram's config is looked up by the diagram reference's unique identifier;
				// with no config nothing is read or saved.
				Elrevia.Together.OpenAPI3.Config.IDesignerConfig diagramConfig = Elrevia.Together.OpenAPI3.Config.TogetherConfigManagerAccess.Instance.GetConfigForDiagram(diagramView.Diagram.DiagramReference.getUniqueName().getUin());

				if(diagramConfig == null)
				{
					return;
				}

				Elrevia.Together.OpenAPI3.Config.IDesignerConfigItem diagramZoomFactorOption = diagramConfig.Items[ZOOM_FACTOR_OPTION];
				if(state == DiagramState.Open)
				{
					if(diagramZoomFactorOption != null)
					{
                        diagramView.ZoomFactor = (float)diagramZoomFactorOption.Value;
					}
				}
				else if(DiagramState.Close == state)
				{
					// Defaults to true, so the zoom is saved when the project, its config or the
					// item is missing, or the lookup throws.
					bool useDiagramConfig = true;
					//to be stored store only if "include diagram configs" (preferences->diagram) option was set to "true" (inherited from project config)
					try
					{	
						//get project config
						Elrevia.Together.OpenAPI3.Model.Elements.Entity projectEntity = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.FindParentByMetaclass(diagramView.Diagram.DiagramReference, "Project");
						Elrevia.Together.OpenAPI3.Config.IDesignerConfig projectConfig = Elrevia.Together.OpenAPI3.Config.TogetherConfigManagerAccess.Instance.GetConfigForProject(projectEntity.getPropertyValue("$name"));
						if(projectConfig != null)
						{
                            Elrevia.Together.OpenAPI3.Config.IDesignerConfigItem itemIncludeDiagramConfigs = projectConfig.Items["General.IncludeDiagramConfigs"];
							if(itemIncludeDiagramConfigs != null)
							{
								// The zoom is saved only when the item is true.
								useDiagramConfig = (bool) itemIncludeDiagramConfigs.Value;
							}
						}
					}
					catch(Exception e)
					{
                        GlobalLog.Instance.TraceException("DiagramBasics", this, e);
					}
			
					if(useDiagramConfig)
					{
						if (diagramZoomFactorOption == null)
						{
							// The default zoom of 1 is not stored: with no existing item, only a
							// changed zoom such as 1.5 creates one.
							if(diagramView.ZoomFactor != 1f)
							{
								diagramConfig.CreateItem(ZOOM_FACTOR_OPTION, typeof(float), diagramView.ZoomFactor, "Diagram");
							}
						}
						else
						{
							diagramZoomFactorOption.Value = diagramView.ZoomFactor;
						}
						diagramConfig.Save();
					}
				}
			}
			catch (Exception e)
			{
                GlobalLog.Instance.TraceException("DiagramBasics", this, e);
			}
		}
	}
}
