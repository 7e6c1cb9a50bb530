/*
 * Gathers the changes made in a single diagram update, split into elements added, changed and
 * deleted, plus a flag for an update that replaces everything. Callers fill the three sets through
 * the add methods and read them through the interface; clear empties the sets and detaches the
 * diagram.
 */
using System;
using System.Collections;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.Diagram.Core {

    internal class DiagramUpdateDelta: IDiagramUpdateDelta {
        // ACCESSORS
        #region IDiagramUpdateDelta Members

        public IDiagramDrawing DiagramDrawing {
            get { return diagram; }
        }

        public bool IsTotalUpdate {
            get { return isTotal; }
        }

        public ICollection AddedDiagramElements {
            get { return addedDiagramElements; }
        }

        public ICollection ChangedDiagramElements {
            get { return changedDiagramElements; }
        }

        public ICollection DeletedDiagramElements {
            get { return deletedDiagramElements; }
        }

        #endregion

        // CONSTRUCTORS
        internal DiagramUpdateDelta(Diagram diagram, bool isTotal) {
            this.diagram = diagram;
            this.isTotal = isTotal;
        }

        // METHODS
        internal Diagram internalGetDiagram() {
            return diagram;
        }


        internal void clear() {
            changedDiagramElements.Clear();
            addedDiagramElements.Clear();
            deletedDiagramElements.Clear();
            // Once cleared, DiagramDrawing and internalGetDiagram return null.
            diagram = null;
        }

        internal void addChangedDiagramElement(IDiagramElement diagramElement) {
            // An element already recorded as added or deleted is not listed as changed, so an
            // element created and then edited in the same update appears only among the added
            // elements.
            if (!addedDiagramElements.Contains(diagramElement) && !deletedDiagramElements.Contains(diagramElement)) {
                changedDiagramElements.Add(diagramElement);
            }
        }

        internal void addAddedDiagramElement(IDiagramElement diagramElement) {
            addedDiagramElements.Add(diagramElement);
        }

        internal void addDeletedDiagramElement(IDiagramElement diagramElement) {
            // An element recorded as changed earlier stays in the changed set after it is deleted.
            deletedDiagramElements.Add(diagramElement);
        }

        // FIELDS

        // ..... Diagram
        private Diagram diagram;

        // ..... Changes to Diagram
        private bool isTotal;
        private Hashset changedDiagramElements = new Hashset();
        private Hashset addedDiagramElements = new Hashset();
        private Hashset deletedDiagramElements = new Hashset();
    }
}
