using System;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	/// <summary>
	/// Action that checks if there is something in cell, that cannot coexist
	/// with given elements.
	/// </summary>
	public sealed class CheckAction : CellAction
	{
		private int currentMark; // to do not process an element twice

		private Geometer geometer;

		private Lattice lattice;

		private Element element;

		private Element reason;

		// accessor methods

		public CheckAction()
		{
			this.geometer = null;
			this.lattice = null;
			this.element = null;
			this.reason = null;
		}

		/// <summary>
		/// Sets current element mark (to do not process an element twice).
		/// </summary>
		public void setCurrentMark(int mark)
		{
			this.currentMark = mark;
		}


		/// <summary>
		/// Sets geometry rules for elements being checked
		/// </summary>
		/// <param name="geometer">Given rules</param>
		public void setGeometer(Geometer geometer)
		{
			this.geometer = geometer;
		}

		/// <summary>
		/// Sets lattice where elements are placed
		/// </summary>
		/// <param name="lattice">Given lattice</param>
		public void setLattice(Lattice lattice)
		{
			this.lattice = lattice;
		}

		/// <summary>
		/// Sets element to be checked
		/// </summary>
		/// <param name="element">Given element</param>
		public void setElement(Element element)
		{
			this.element = element;
		}

		// public methods

		public void start()
		{
			this.reason = null;
		}

		/// <summary>
		/// Skips elements already marked with the current mark; elements that may coexist get the
		/// mark so other cells of the same check skip them. On the first clash the scan stops with
		/// that element as the reason.
		/// </summary>
		public void process(int row, int col)
		{
			Cell cell = this.lattice.getCell(row, col);
			if (cell != null)
			{
				for (Element e = cell.getFirst(); e != null; e = cell.getNext())
				{
					if (e.mark != this.currentMark)
					{
						if (!this.geometer.mayCombine(this.element, e))
						{
							this.reason = e;
							break;
						}
						else
						{
							e.mark = this.currentMark;
						}
					}
				}
			}
		}

		/// <summary>
		/// False once a clashing element is found, which stops the walk over further cells.
		/// </summary>
		public bool getContinueFlag()
		{
			int i;
			if (this.reason != null)
			{
				i = 0;
			}
			else
			{
				i = 1;
			}
			return i != 0;
		}

		public Lattice getLattice()
		{
			return this.lattice;
		}

		public Element getReason()
		{
			return this.reason;
		}
	}
}
