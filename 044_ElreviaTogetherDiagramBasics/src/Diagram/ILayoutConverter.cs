using System.Collections;
using System.Drawing;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Provides access to diagram layout features
	 * that could by invoked programaticaly.
	 *
	 * @since 11.0
	 */
	public interface ILayoutConverter
	{
		/**
		 * @return uin of diagram
		 *
		 * @since 11.0
		 */
		string getDiagramUin();

		/**
		 * Calculates taking actual point into account.
		 *
		 * @param link link to calculate coordinates for it destination point
		 * @param actPt actual points
		 * @param segNo
		 * @param changeType
		 * @param applyDefaultBody apply the default body if the link is not routed yet
		 *
		 * @return point
		 * @since 11.0
		 */
		Point[] calculateLink(IDiagramLink link, Point actPt, int segNo, int changeType, bool applyDefaultBody);

		/**
		 * Predicts future position of the child element in relation to its parent
		 * when layout algorithm will be processed.
		 *
		 * @param node node to complete prediction for
		 * @param pt a point of the new position of the child node that should be predicted
		 *
		 * @return a point that contains predicted coordinates of child node
         *
         * @since 11.0
		 */
		Point predictAffixedChild(IDiagramNode node, Point pt);

		/**
		 * Layouts group of diagram elements after they were inserted into a diagram.
		 *
		 * @param createdElements diagram elements
		 * @param avoidNodeOverlapping
		 * @param validCoordinates
		 * @since 11.0
		 */
		void selectedGroupCreated(ICollection createdElements, bool avoidNodeOverlapping, bool validCoordinates);

		/**
		 * Layouts group of diagram elements after they have been changed.
		 *
		 * @param reshapedElements changed diagram elements
		 * @param setDefaultPositionPrescription
		 *
		 * @since 11.0
		 */
		void selectedGroupReshaped(ICollection reshapedElements, bool setDefaultPositionPrescription);

		/**
		 * Layouts group of diagram elements after they have been changed.
		 *
		 * @param reshapedElements changed diagram elements
		 * @since 11.0
		 */
		void selectedGroupUpdated(ICollection reshapedElements);

		/**
		 * Layouts group of diagram elements after they have been deleted.
		 *
		 * @param deletedElements diagram elements
		 * @since 11.0
		 */
		void selectedGroupDeleted(ICollection deletedElements);

		/**
		 * Calls in-palce layout algorithm as the one named 'InnerLayout'
		 * that processes each element from the given collection: all immediate
		 * child nodes are layouted.
		 *
		 * @since 11.0
		 */
		void selectedGroupInnerLayout(ICollection reshapedElements);

		/**
		 * Routes links.
		 *
		 * @param diagramLinks link diagram elements
		 * @since 11.0
		 */
		void routeLinks(ICollection diagramLinks);

		/**
		 * Specifies the inheritance link representation.
		 *
		 * @param rectilinear if true, the inheritance links are rectilinear
		 * @since 11.0
		 */
		void setInheritanceLinksRectilinearRepresentation(bool rectilinear);

		/**
		 * Calls in-palce layout algorithm as the one named 'InnerLayout'
		 * that processes immediate child nodes of the given diagram element.
		 *
		 * @param diagnode diagram element to layout its inner substructure
         *
         * @since 11.0
		 */
        void layoutInnerSubstructure(IDiagramNode diagnode);

        /**
         * Does layout using the given print options.
         *
         * @param po options for diagram layout
         * @since 11.0
         */
        void doLayout(IPrintOptions po);

        /**
         * Performs dot partial layout for the given elements.
         *
         * @param diagramElements diagram elements
         */
	    void doPartialLayout(ICollection diagramElements);

		/**
		 * @return all registered layout algorithms, strings
		 *
		 * @since 11.0
		 */
	    System.Collections.IEnumerator getAlgorithmsNames();
    }
}
