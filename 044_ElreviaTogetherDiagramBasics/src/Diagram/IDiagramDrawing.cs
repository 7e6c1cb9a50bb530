using System.Collections;
using System.Drawing;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents the model of a {@link IDiagramView diagram view}.
	 * Delegates when each function has been invoked.
	 *
	 * <p>This object contains a hierarchical model of {@link IDiagramElement elements}
	 * that constitute the diagram. The diagram model normally corresponds to a part
	 * of the Together model, but this is optional. The diagram can hold any number
	 * of additional elements that are not part of the Together model.</p>
	 *
	 *
	 * @since 11.0
	 */
    public interface IDiagramDrawing : IDrawing
    {
    	/**
    	 * @return root diagram node of the hierarchical representation
    	 * 		of the model structure of the diagram.
    	 *
    	 * @since 11.0
    	 */
        IDiagramNode RootDiagramNode { get; }

        /**
         * @return all elements of this diagram
         *
         * @since 11.0
         */
        ICollection Elements { get; }

		/**
		 * @param element diagram element
		 * @return ICollection of connected links
		 *
		 * @since 11.0
		 */
        ICollection getConnectedLinks(IDiagramElement element);

        /**
         * @return diagram wide selection object
         *
         * @since 11.0
         */
        IDiagramSelection DiagramSelection { get; }

        /**
         * @return diagram wide visibility object
         *
         * @since 11.0
         */
        IDiagramVisibility DiagramVisibility { get; }

        /**
         * @return id of this diagram as integer
         *
         * @since 11.0
         */
        int DiagramId { get; }

        /**
         * @return {@link Reference reference} object of this diagram as ReferenceCollection
         *
         * @since 11.0
         */
        ReferenceCollection DiagramReference { get; }

		/**
		 * @return metaclass of this diagram as string
		 *
		 * @since 11.0
		 */
        string DiagramMetaclass { get; }

		/**
		 * @return registration class of this diagram as string
		 *
		 * @since 11.0
		 */
        string DiagramRegclass { get; }

		/**
		 * @return view type of this diagram as string
		 *
		 * @since 11.0
		 */
        string DiagramViewtype { get; }

		/**
		 * Returns diagram element by id.
		 *
		 * @param refId which of the diagram elements to return
		 * @return diagram element
		 *
		 * @since 11.0
		 */
        IDiagramElement getDiagramElement(int refId);

		/**
		 * Finds a {@link IDiagramElement} by point in this diagram.
		 *
		 * @param x
		 * @param y
		 * @param checkers shape applicability checkers
		 * @return diagram element
		 * @since 11.0
		 */
        IDiagramElement findElement(int x, int y, params ApplicableShape[] checkers);

        /**
        * Finds a top level {@link IDiagramElement} by point in this diagram.
        *
        * @param x
        * @param y
		* @param checkers shape applicability checkers
        * @return diagram element
        * @since 11.0
        */
	    IDiagramElement findTopLevelElement(int x, int y, params ApplicableShape[] checkers);

		/**
		 * Finds a {@link IDiagramElement} by point under the given diagram element.
		 *
		 * @param startNode diagram element under which the element should be found
		 * @param x
		 * @param y
		 * @param checkers shape applicability checkers
		 * @return diagram element
		 *
		 * @since 11.0
		 */
        IDiagramElement findElement(IDiagramElement startNode, int x, int y, params ApplicableShape[] checkers);

		/**
		 * Finds {@link IDiagramElement IDiagramElements} by point
		 * in this diagram.<br>
		 * The elements returned are in the correct <i>z-order<i>, with the top
		 * (first) element being on the top (closest to the viewer).
		 *
		 * @param x
		 * @param y
		 * @param checkers shape applicability checkers
		 * @return ICollection of IDiagramElements
		 *
		 * @since 11.0
		 */
        ICollection findElements(int x, int y, params ApplicableShape[] checkers);

		/**
		 * Finds IDiagramElements by point under the given diagram element.<br>
		 * The elements returned are in the correct z-order, with the top
		 * (first) element being on the top (closest to the viewer).
		 *
		 * @param startNode diagram node under which the element should be found
		 * @param x
		 * @param y
		 * @param checkers shape applicability checkers
		 * @return ICollection of IDiagramElements
		 *
		 * @since 11.0
		 */
        ICollection findElements(IDiagramElement startNode, int x, int y, params ApplicableShape[] checkers);

		/**
		 * Moves diagram element to the top of the z-order.
		 *
		 * @param diagElem diagam element
		 * @since 11.0
		 */
        void moveElementToFront(IDiagramElement diagElem);

        /**
         * Layouts this diagram using the default layout settings for printing.
         *
         * @param forPrinting should the layout be optimized for printing
         * @since 11.0
         */
	    void layout(bool forPrinting);

        /**
         * Invokes the diagram's partial layout.
         * The atomic diagram elements are supposed to be of interest of a) the first
         * level of top divergence and b) link itself.
         *
         * @param elements atomic diagram elements
         */
        void partialLayout(ICollection elements);

		/**
		 * Specifies the inheritance link representation.
		 *
		 * @param hierarchical if true, the inheritance links are hierarchical
		 * @since 11.0
		 */
        void setInheritanceLinksHierarchical(bool hierarchical);

		/**
		 * Routes the selected links in this diagram according to the current layout
		 * algorithm settings.
		 *
		 * @param linkIds links to be routed
		 * @since 11.0
		 */
        void routeLinks(ICollection linkIds);

		/**
		 * Gets actual point of a link for a destination Box behaviour determination.
		 *
         * @param link
         * @param actPoint
         * @param segNo segment number
		 * @param changeType what is the change made
         * @param applyDefaultBody apply default body, if link is not routed yet
		 *
		 * @return point
		 * @since 11.0
		 */
        Point[] calculateLink(IDiagramLink link, Point actPoint, int segNo, int changeType, bool applyDefaultBody);

		/**
		 * Adjust position of the child element in relation to its parent
		 * through predicting of its future position during layout processing.
		 *
		 * @param node node to be adjusted on
		 * @param pt a point of the new position of the child node that
		 * should be arranged
		 *
		 * @return a point that contains arranged coordinates of child node
		 */
        Point adjustAffixedChildPosition(IDiagramNode node, Point pt);

		/**
		 * Calls in-palce layout algorithm as the one named 'InnerLayout'
		 * that processes immediate child nodes of the given diagram element.
		 *
		 * @param diagnode
		 * @since 11.0
		 */
        void layoutInnerSubstructure(IDiagramNode diagnode);

		/**
		 * Groups given actions together and executes them as one single action.
		 *
		 * @param batch batch of actions
		 * @param data parameters for
		 * 		{@link Elrevia.Together.Diagram.Basics.Diagram.DiagramBatch batch}
		 * @since 11.0
		 */
	    void execute(DiagramBatch batch, params object[] data);

		/**
		 * Groups actions on the given diagram together
		 * executing them as one single operation. Uses the given
		 * {@link DiagramNotifyMode notify mode} while executing
		 * the batch.
		 *
		 * @param notifyMode used {@link DiagramNotifyMode notify mode}
		 * @param batch batch of actions
		 * @param data parameters for
		 * 		{@link Elrevia.Together.Diagram.Basics.Diagram.DiagramBatch batch}
		 * @since 11.0
		 */
        void execute(int notifyMode, DiagramBatch batch, params object[] data);

		/**
		 * Optimizes sizes of all diagram elements.
		 *
		 * @since 11.0
		 */
	    void optimizeAllShapeSizes();

		/**
		 * Optimizes sizes of all selected diagram elements.
		 *
		 * @since 11.0
		 */
	    void optimizeSelectedShapeSizes();

		/**
		 * Stores the diagram option.
		 *
		 * @param opName name of the option. To see all passible
		 * 		values, refer to the definition of valid options' names
		 * 		{@link DiagramViewmapOptions diagram viewmap options}
		 * @param opValue value of the option
		 * @since 11.0
		 */
        void setOption(string opName, object opValue);

		/**
		 * Reads the stored diagram option.
		 * 
		 * @param opName name of the option
		 * @since 11.0
		 */
        object getOption(string opName);

		/**
		 * Refreshes the diagram.
		 *
		 * @since 11.0
		 */
        void refresh();

		/**
		 * Updates diagram regardless the observed changes in the repository.
		 *
		 * @since 11.0
		 */
        void update();

        /**
         * Release all resources this diagram has allocated, i.e this method
         * should free all locked resources by closing streams, etc.
         *
         * @since 11.0
         */
        new void dispose();
    }
}
