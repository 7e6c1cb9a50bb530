/*
 * Lists the node children of a design-model element. A diagram contributes its root elements and a
 * diagram element contributes its direct children. Each candidate becomes a descriptor unless it
 * is a reference or has participants; elements with participants are links, which
 * DMChildLinksPerformer reports instead. An entity with no design-store counterpart, or whose
 * counterpart is neither kind, yields nothing.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;


namespace Elrevia.Together.ModelBasics.DesignPerformers {
	public class DMChildNodesPerformerFactory : PerformerFactory {
		public Performer createPerformer() {
			return new DMChildNodesPerformer();
		}
	}

	public class DMChildNodesPerformer : BasicChildNodesPerformer {

		protected override void DoGet(Entity objEntity) {
			IDSElement dsElement = FindDSElement(objEntity);
			if( null != dsElement ) {
				if( dsElement is IDSDiagram ) {
					iterate( dsElement as IDSDiagram );
				}
				else if( dsElement is IDSDiagramElement ) {
					iterate( dsElement as IDSDiagramElement );
				}
			}
		}

		private void iterate( IDSDiagram dsDiagram ) {
			for (int ii = 0; ii < dsDiagram.RootElementsCount; ii++) {
				IDSDiagramElement element = dsDiagram.getRootElementAt(ii);
				AddElement( element );
			}
		}

		private void iterate( IDSDiagramElement dsDiagramElement ) {
			for (int ii = 0; ii < dsDiagramElement.ChildElementsCount; ii++) {
				IDSDiagramElement element = dsDiagramElement.getChildElementAt(ii);
				AddElement( element );
			}
		}

		private void AddElement( IDSDiagramElement childElement ) {
			if (childElement.IsReference) {
				return;			//do not deal with references
			}
			if (childElement.getParticipants().getCount() > 0) {
				//An association or link; should be handled by 
				//DMChildLinksPerformer.
				return;
			}
			// Only one level is listed; nested children are not searched.
			UniqueNameDescriptor descr = new DesignUniqueNameDescriptorAdapter(childElement);
			AddDescriptor( descr);
		}
	}
}
