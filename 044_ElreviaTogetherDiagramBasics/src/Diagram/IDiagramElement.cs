using System;
using System.Collections;
using System.Drawing;
using System.Collections.Specialized;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/**
	 * Represents a visible element of a diagram.
	 * An element has either no or one parent, and can have any amount of children.
     *
	 * 
	 * @since 11.0
	 */
    public interface IDiagramElement : IShape, IVisibleObject
    {
        /**
         * Returns a {@link Reference reference} of the Element
         * within Together model that this diagram element represents.
         *
         * @return Element represented by this element
         *
         * @since 11.0
         */
        Reference ElementReference { get; }

        /**
         * Returns the {@link Entity} element within Together model that
         * this diagram element represents.
         *
         * @return reference to entity
         *
         * @since 11.0
         */
	    Entity ElementEntity { get; }

        /**
         * Returns a metaclass of the Element
         * {@link #getElementReference() reference} within Together model that
         * this diagram element represents.
         *
         * @return Element metaclass of the element represented by this element
         *
         * @since 11.0
         */
	    String getMetaclass();

        /**
         * Returns a registration class of the Element
         * {@link #getElementReference() reference} within Together model that
         * this diagram element represents.
         *
         * @return Element registration class of the element represented by this element
         *
         * @since 11.0
         */
        String getRegistrationClass();

        /**
         * Returns an id of the Element
         * {@link #getElementReference() Element} within Together model that
         * this diagram element represents.
         *
         * @return Element id of the element represented by this element
         *
         * @since 11.0
         */
        int Id { get; }

        /**
         * @return container sets of direct diagram child elements.
         *
         * @see IDiagramElementContainerSet
         *
         * @since 11.0
         */
        IDiagramElementContainerSet ElementContainer { get; }

        /**
         * Returns the parent of this element, the element in general
         * that owns this element, or null if no element owns it (i.e
         * this is the {@link IDrawing#getRootShape() root element}).
         *
         * @return IShape
         * @since 11.0
         */
        IDiagramElement Parent { get; }

		/**
		 * Gets a collection of Strings containing decorable labels.
		 *
		 * @return Collection of Strings such as LabelNames
		 * @since 11.0
		 */
	    StringCollection getLabelCollection();

		/**
		 * Marks the children in the container as ordered.
		 *
		 * @param oneOfContainedElements
		 * @param value
		 * @since 11.0
		 */
	    void setContainerOrdered(IDiagramElement oneOfContainedElements, bool value);

		/**
		 * @return how the given element is shown on a diagram,
		 * see {@link ShapeViews shape views}
		 *
		 * @since 11.0
		 */
	    string ShapeView {get;}
        
        /**
         * @return how elements are positioned on a diagram,
         * see {@link ShapePositions shape positions}
         *
         * @since 11.0
         */
	    string ShapePosition {get;}

		/**
		 * Reconstructs the element appearance.
		 * <p>
		 * If the element knows how to update its view after model change, updates the
		 * diagram element according to the modified Element. Otherwise replaces it with 
		 * the new element.
		 * </p>
		 *
		 * @since 11.0
		 */
	    void updateView();

		/**
		 * Event invoked when the view of an element is changed.
		 *
		 * @since 11.0
		 */
        event ElementViewChangedHandler ViewChanged;

		/**
		 * @return the diagram within this element resides
		 * @since 11.0
		 */
        IDiagramDrawing Diagram { get; }

		/**
		 * Returns the child offset represective to its parent.
		 *
		 * @param child reference of the given child element
		 * @return point
		 * @since 11.0
		 */
        Point getChildOffset(Reference child);

        /**
         * @return <code>true</code> if this shape is currently selected
         * @since 11.0
         *
         * @see #setSelected
         */
        new bool Selected { get; set; }

        /**
        * @see #setHidden
        * @since 11.0
        */
        bool Hidden { get; set; }

        /**
         * @return <code>true</code> if this shape is selectable (if
         * <code>setSelected</code> changes the state); <code>false</code>
         * otherwise
         * @since 11.3
         */
        bool Selectable { get; }

        /**
         * Returns whether this diagram element has a bounding box that is
         * supposed to persist accross diagram layouts.
         *
         * @see Elrevia.Together.Diagram.Extensions.Diagram.Layout.IPersistentBoundingBoxCalculator
         * @see Elrevia.Together.Diagram.Extensions.Diagram.Layout.IPersistentBoundingBoxList
         * @see Elrevia.Together.Diagram.Extensions.Diagram.Layout.IPersistentBoundingBoxToggle
         *
         * @since 11.0
         */
        bool IsBoundsPersistent { get; }

        /**
         * Returns the paint layer.
         *
         * @return the paint layer for this diagram element
         *
         * @since 11.0
         */
        int getPaintLayer();

        /**
         * Returns the {@link ICollection ICollection} of {@link
         * Elrevia.Together.DrawingSurface.Instance#getTarget targets} of
         * {@link Elrevia.Together.DrawingSurface.PaintPredecessorRelation
         * paint-predecessor relation} {@link Elrevia.Together.DrawingSurface.Instance
         * instances} this diagram element is target of.
         *
         * @return the collection of source diagram elements
         *
         * @since 11.0
         */
        ICollection getPaintPredecessors();

		/**
		 * @since 11.0
		 */
        IShapeInplace BaseShapeInplace { get; }

		/**
		 * Gets shape inplace object on the given point
		 * and returns the inplaceShape.
		 *
		 * @param p point where to return inplace shape
		 * @return shape inplace object
		 * @since 11.0
		 */
        IShapeInplace getShapeInplace(Point p);

		/**
		 * A hook that enables an implementation to gain focus even when
		 * the click is not on the shape.
		 *
		 * @param p point
		 * @param ctrl if ctrl was pressed during touching
		 * @since 11.0
		 */
        void pointTouched(Point p, bool ctrl);
    }
}
