using System;
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
    /// <summary>
    /// IDiagramVisibility serves to enable and update 
    /// visibility of Diagram Elements using one or more 
    /// IDiagramFilter objects.
    /// </summary>
    public interface IDiagramVisibility
    {
        /// <summary>
        /// Turns "On" and "Off" the IDiagramFilter of the 
        /// given category, preserving visibility of elements.
        /// </summary>
        /// <param name="category">
        /// No effect if no filter found for the given category.
        /// </param>
        /// <param name="enable">
        /// Decides whether to reevaluate elemnts after enabling/disabling
        /// the filter of the given category.
        /// </param>
        void enableFilter(String category, bool enable);

        /// <summary>
        /// Marks the IsVisible flag for the given diagram element, and
        /// redraws the element and its relations in the diagram.
        /// </summary>
        /// <param name="diagElement">
        /// The element that should be shown or hidden.
        /// </param>
        /// <param name="visible">
        /// If IsVisible equals to the given value then returns silently.
        /// </param>
        void markHidddenElement(IDiagramElement diagElement, bool visible);

        /// <summary>
        /// Updates visibility of the elements of active 
        /// IDiagramFilter objects.
        /// </summary>
        void updateVisibility();

        /// <summary>
        /// Updates visibility of the diagram element and reacts on the user
        /// modification. The method is called when the diagram element needs 
        /// to be redrawn at once.
        /// The element is redrawn with help of the IShapeDecorator 
        /// and IVisibilityController facilities.
        /// </summary>
        void updateVisibility(IDiagramElement diagElem);

        /// <summary>
        /// Returns the set of elements that are filtered 
        /// (not "IsVisible") by the filter with the given category.
        /// </summary>
        /// <param name="category">
        /// The filter's category that the elements are to be filtered 
        /// by.
        /// </param>
        IDiagramElement[] filteredElements(String category);

        /// <summary>
        /// Returns the array of elements that are hidden (invisible) 
        /// in the diagram.
        /// </summary>
        IDiagramElement[] hiddenElements();

        /// <summary>
        /// Checks if the given element fails to pass the 
        /// visibility test of any visibility bridge or we 
        /// are hiding everything.
        /// </summary>
        bool IsElementFiltered(IDiagramElement diagElement);

        /// <summary>
        /// Checks if the given element was marked as in-visible 
        /// for the diagram.
        /// </summary>
        bool IsElementHidden(IDiagramElement diagElement);

    }
}
