/*
 * A diagram element that links one source element to an ordered set of destination elements. The
 * destinations never hold null or duplicates, and the first one is exposed as the main
 * Destination.
 */
namespace Elrevia.Together.DiagramCore.Elements {
    using System;
    using System.Collections;
    using Elrevia.Together.OpenAPI3.Diagram.Shape;
    using Elrevia.Together.OpenAPI3.Diagram.Element;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    public class DiagramLink : DiagramElement, IDiagramLink  {
        /// <summary>
        /// Destinations in insertion order; index 0 is what Destination returns.
        /// </summary>
        private ArrayList destElem = new ArrayList();
        private IDiagramElement source;
        public DiagramLink (Reference reference): base(reference) {
        }

        /// <summary>
        /// Copies the reference and the source but only the first destination of the given link. A
        /// link with no destinations gives none here, because addDestination ignores null.
        /// </summary>
        public DiagramLink(IDiagramLink diagLink): base(diagLink.ElementReference) {
            Source = diagLink.Source;
            addDestination (diagLink.Destination);
        }

        public IDiagramElement Source {
            get {
  	            return source;
            }
            set {
  	            source = value;
            }
        }

        public IEnumerator DestinationEnumerator {
            get {
                return destElem.GetEnumerator ();
            }
        }

        /// <summary>
        /// Null when the link has no destinations.
        /// </summary>
        public IDiagramElement Destination {
            get {
                if (DestinationCount > 0)
                    return (IDiagramElement)destElem[0];
                return null;
            }
        }

        public void addDestination(IDiagramElement dest) {
            // Null and already-present elements are ignored, so adding the same destination twice
            // keeps one entry.
            if (dest != null && !destElem.Contains (dest))
                destElem.Add (dest);
        }

        public void removeDestination (IDiagramElement dest) {
            destElem.Remove (dest);	
        }

        public void removeDestinations() {
            destElem.Clear();
        }

        public int DestinationCount {
            get {
                return destElem.Count;
            }
        }

        /// <summary>
        /// Null when the element's shape is not an IElementLinkShape.
        /// </summary>
        public IElementLinkShape LinkShape {
            get {
                return Shape as IElementLinkShape;
            }
        }
    }
}
