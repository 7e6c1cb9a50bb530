using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	/// <summary>
	/// Action for adding elements to lattice
	/// </summary>
	public sealed class AddAction : CellAction
	{
		private Lattice myLattice; // lattice into, whose element will be placed
		private Element myElement; // element to be placed

		public AddAction()
		{
			this.myLattice = null;
			this.myElement = null;
		}

		public void setLattice(Lattice lattice)
		{
			this.myLattice = lattice;
		}

		public void setElement(Element element)
		{
			this.myElement = element;
		}

		/// <summary>
		/// Called for each cell the element covers; always asks to continue.
		/// </summary>
		public void process(int row, int col)
		{
			this.myLattice.add(this.myElement, row, col);
		}

		public bool getContinueFlag()
		{
			return true;
		}

		public Lattice getLattice()
		{
			return this.myLattice;
		}
	}
}
