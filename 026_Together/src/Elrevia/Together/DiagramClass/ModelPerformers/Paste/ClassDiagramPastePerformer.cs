/*
 * After a paste moves a node into a class diagram, adds a shortcut for the moved entity to the
 * target when the target is a ReferenceCollection. The shortcut is added only if the template
 * holds no "MovedReference". The new shortcut is stored on the template under "CreatedReference".
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Paste
{
	using Elrevia.Together.ModelPerformers.CopyPaste;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
	using Elrevia.Together.ModelBasics.DesignPerformers;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Paste.ClassDiagramPastePerformer) ENABLED START*/
	public class ClassDiagramPastePerformer : SciPasteNodePerformer
	{
		#region Overrides of ElementPasteModelPerformer

		protected override void PostMoveElement(Element element, Entity entity,
			Entity container, Entity target, Entity template, UniqueNameDescriptor descriptor)
		{
			base.PostMoveElement (element, entity, container, target, template, descriptor);
			ReferenceCollection newContainer = target as ReferenceCollection;
			Reference movedReference = template.getObjectPropertyValue("MovedReference") as Reference;
			// Nothing is added when a moved reference already exists, or when the target is not a
			// ReferenceCollection.
			if (movedReference == null && newContainer != null)
			{
				Reference reference = DMPerformerUtil.AddShortcut(newContainer, entity);
				template.setObjectPropertyValue("CreatedReference", reference);
			}
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
