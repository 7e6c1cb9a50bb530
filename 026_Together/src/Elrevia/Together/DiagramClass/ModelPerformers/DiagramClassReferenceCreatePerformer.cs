/*
 * After a reference is created on a class diagram, its design-side element is marked as a shortcut
 * when it sits directly on a diagram or has no parent.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSManager;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Model.Extension;

namespace Elrevia.Together.DiagramClass.ModelPerformers
{
	public class DiagramClassReferenceCreatePerformer : ReferenceCreatePerformer
	{
		protected override void AfterReferenceCreate(OpenAPI3.Model.Elements.Element origin, DesignModel.DSModel.IDSElement referenceDSElement, PropertyMap template)
		{
			IDSDiagramElement diagramElement = referenceDSElement as IDSDiagramElement;

			if(diagramElement != null)
			{
				// Elements nested under another diagram element keep their IsShortcut value
				// unchanged, and design elements that are not diagram elements are ignored.
				if(diagramElement.Parent is IDSDiagram || diagramElement.Parent == null)
				{
					referenceDSElement.IsShortcut = true;
				}
			}
		}
	}
}
