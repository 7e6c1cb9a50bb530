/*
 * Configures a link-destination chooser for the generalization targets of an artifact. A static
 * constructor fills two shared sets once. The selectable types are the Generalization20
 * destinations for Artifact20. The visible types add project, namespace and diagram-category
 * entries so the dialog tree can also show those entries. Every editor instance returns these same
 * two set objects.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DesignModel;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.Properties
{
    /**
     * Property dialog for reference editing for Artifact_Ancestor property
     */
    internal class ArtifactAncestorEditor : ChooseLinkDestinationsEditor
    {
		private static Hashset SINGLETON_VISIBLE_REG_CLASSES;//Entities that are visible in mode tree inside dialog
		private static Hashset SINGLETON_SELECTABLE_REG_CLASSES;//These entities are selectable for mark
        static ArtifactAncestorEditor()
        {
			SINGLETON_VISIBLE_REG_CLASSES = new Hashset();
			SINGLETON_SELECTABLE_REG_CLASSES = new Hashset();

            // Both sets start from the same destination list, so every selectable type is also
            // visible.
            string[] linkDestinations = ChooseLinkDestinationsEditor.getLinkDestinations("Artifact20", "Generalization20");
			SINGLETON_SELECTABLE_REG_CLASSES.AddRange(linkDestinations);
			SINGLETON_VISIBLE_REG_CLASSES.AddRange(linkDestinations);
            //Classifiers:
			SINGLETON_VISIBLE_REG_CLASSES.AddRange(new string[]{"Project", "rc:design:Namespace20", "Category_Diagram"});
        }

        /// <summary>
        /// Passes the Generalization20 link type to the base class, together with resource keys for
        /// the property, the dialog title and the help topic.
        /// </summary>
        public ArtifactAncestorEditor(Element element)
            : base("$property.deployment.artifact_editor", element, "property.editor.artifact.title", "Help.Topic.ArtifactAncestorEditorDialog", "Generalization20")
        {
        }

		
		protected override Hashset getVisibleRegClasses(){
			return SINGLETON_VISIBLE_REG_CLASSES;
		}
		protected override Hashset getSelectableRegClasses(){
			return SINGLETON_SELECTABLE_REG_CLASSES;
		}
    }
}
