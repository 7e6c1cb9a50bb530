namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry {
    /// <summary>
    /// Removal never stops early, so every cell in the element's footprint is visited.
    /// </summary>
    public sealed class RemoveAction : CellAction {
        
        /// <remarks>Idenitifies the Lattice that is used to remove the element.</remarks>
        private Lattice lattice;
        
        /// <remarks>Identifies the Element to be removed.</remarks>
        private Element element;
        
        /// <remarks>Empty constructor.</remarks>
        public RemoveAction()
        {
            this.lattice = null;
            this.element = null;
        }
        
        /// <remarks>Sets the lattice to remove the element from.</remarks>
        public void  setLattice(Lattice lattice)
        {
            this.lattice = lattice;
        }
        
        /// <remarks>Sets the element to be removed.</remarks>
        public void  setElement(Element element)
        {
            this.element = element;
        }
        
        /// <remarks>Callback method to remove element from the given position.</remarks>
        public void  process(int row, int col)
        {
            // The element is removed from this cell only. Other cells holding the same element
            // keep it until they are processed too.
            lattice.remove(element, (int) row, (int) col);
        }
        
        /// <remarks>Returns true to continue processing.</remarks>
        public bool getContinueFlag()
        {
            return true;
        }

        
        /// <remarks>Returns the Lattice assigned by this object.</remarks>
        public Lattice getLattice()
        {
            return lattice;
        }
    }
}
