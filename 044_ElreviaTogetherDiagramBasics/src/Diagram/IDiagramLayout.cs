using System.Collections;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents the manager for automatic diagram layout. Each diagram provides an
	 * instance of this interface that manages automatic layout for the diagram.
	 * This basic implementation of diagram layout interface is the manager that provides
	 * difference events distribution on node or link differences.<br>
     * Operations:<br>
	 * 		<ul> Layout: diagram top level layout, performing both click or atomic layout.
	 * 				Should not be connected with diagram elements validation.
	 * 		<ul> Click and go: occurs during determination of whether element intersection is valid.
	 *				(Validation is currently switched off for click and go operation.)
	 *		<ul> Atomic: invoked by difference events (paint, create, etc.) occurred outside of IDE.
	 *				Should be wrapped within IDE listener global update management system.
	 *	</ul>
	 *
	 * @since 11.0
	 */
    public interface IDiagramLayout
    {
        /**
         * Performs the action relied to diagram layout, such as drawing dividers or
         * dot layout.
         *
		 * @param forPrinting should the diagram layout be optimized for printing
		 *
		 * @since 11.0
		 */
	    void doLayout(bool forPrinting);

        /**
         * Invokes the diagram's partial layout.
         * The atomic diagram elements are supposed to be of interest of a) the first
         * level of top divergence and b) link itself.
         *
         * @param diagramElements atomic diagram elements
		 *
		 * @since 11.0
		 */
	    void doPartialLayout(ICollection diagramElements);

        /**
         * Routes links of the given diagram elements.
         *
         * @param linksEnum links to be routed
		 *
		 * @since 11.0
         */
	    void routeLinks(ICollection linksEnum);

		/**
		 * Layouts the inner substructure of the given diagram element. If the layout
		 * is not enforced and the default position prescription was valid from within the
		 * dot layout algorithm, this method will change the position prescription to manual.
		 *
		 * @param diagnode diagram element to layout its inner substructure
		 *
		 * @since 11.0
		 */
	    void layoutInnerSubstructure(IDiagramNode diagnode);

        /**
         * Distributes difference event about the changed diagram elements among layout
         * algorithms of each particular stage.
         * Common difference event listener connected with the given diagram has to be
         * enabled while processing events.
         *
         * @param diagEvent event that has to be processed
         *
		 * @since 11.0
		 */
	    void elementsChanged(IDiagramEvent diagEvent);

        /**
         * Distributes difference event about the changed diagram elements among layout
         * algorithms of each particular stage.
         * Common difference event listener connected with the given diagram can be either
         * enabled or disabled while processing events.
         *
         * @param diagEvent event that has to be processed
         *
		 * @since 11.0
		 */
	    void elementsChangedNoFeedback(IDiagramEvent diagEvent);

		/**
		 * Calculates taking actual point into account.
		 *
		 * @param link
		 * @param actPoint
		 * @param segNo
		 * @param changeType
		 * @param applyDefaultBody
		 * @return
		 *
		 * @since 11.0
		 */
	    Point[] calculateLink(IDiagramLink link, Point actPoint, int segNo, int changeType, bool applyDefaultBody);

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
		 * Set the option "Show Inheritance Links as Hierarchies". If hierarchy view is disabled
		 * the inheritance links are drawn as rectilinear links.
		 *
		 * @param rectilinear if true, inheritance links will be drawn as hierarchies
		 * @since 11.0
		 */
	    void setInheritanceLinksRectilinearRepresentation(bool rectilinear);
    }
}
