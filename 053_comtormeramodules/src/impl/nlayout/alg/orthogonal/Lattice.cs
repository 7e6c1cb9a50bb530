namespace com.tormera.modules.impl.nlayout.alg.orthogonal
{
	using System;
	using System.Text;

	/// <summary>
	/// This class hold vertical and horizontal lines dividing space on rectangles(colomn width=row height=DISTANCE_BETWEEN_ELEMENTS).
	/// Narrow position is determined as position of corresponding line. Width position is determined as length of all intersected lines.
	/// Lattice defined self size (colomnsAmount x rowsAmount).
	/// Row or colomn can have different width and height.
	/// Each element don't have own position, because  position instead it is determined via index in list.
	/// </summary>
	public class Lattice
	{
		/// <summary>
		/// List of java.util.Collection of ROW
		/// </summary>
		private java.util.ArrayList rows;

		/// <summary>
		/// java.util.Collection of COLOMN
		/// </summary>
		private java.util.ArrayList colomns;

		/// <summary>
		/// Distance between adjacent and parallel lines of this LINE.
		/// </summary>
		public static int DISTANCE_BETWEEN_ELEMENTS;

		/// <summary>
		/// Creates lattice from specified number of colomns and rows.
		/// </summary>
		/// <param name="squareSize">Size of the square lattice.</param>
		public Lattice(int squareSize, com.tormera.modules.nlayout.util.ObjectManager objectManager, java.util.List borrowedObjects) : 
			this(squareSize, squareSize, objectManager, borrowedObjects)
		{
		}

		/// <summary>
		/// Creates lattice from specified number of colomns and rows.
		/// </summary>
		/// <param name="rowsAmount">number of rows.</param>
		/// <param name="colomnsAmount">number of colomns.</param>
		public Lattice(int rowsAmount, int colomnsAmount, com.tormera.modules.nlayout.util.ObjectManager objectManager, java.util.List borrowedObjects)
		{
			// Both lists come from the object manager rather than from new, so they may be reused
			// instances registered in borrowedObjects.
			this.rows = (java.util.ArrayList) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), borrowedObjects);
			this.colomns = (java.util.ArrayList) objectManager.getObject(java.lang.Class.FromType(typeof(java.util.ArrayList)), borrowedObjects);
			// Negative counts are clamped to zero, so both lists start valid even when empty.
			this.addLines(System.Math.Max(0, rowsAmount), true);
			this.addLines(System.Math.Max(0, colomnsAmount), false);
		}

		/// <param name="no">number of element</param>
		/// <param name="role">role of amuseted element.</param>
		/// <returns>
		/// Element object from this atice row or colomn, that have specified number.!
		/// </returns>
		public virtual Lattice.Element getElement(int no, bool role)
		{
			// The number is used directly as the list index, so it is valid only while numbers
			// equal indexes.
			return (Lattice.Element) this.getLines(role).get(no);
		}

		/// <summary>
		/// Creates specified number of elements into the specified role, adds that to list.
		/// </summary>
		/// <param name="cnt">number</param>
		/// <param name="role">role of added elements</param>
		private void  addLines(int cnt, bool role)
		{
			java.util.ArrayList lines = this.getLines(role);
			int len = lines.size();
			
			
			// New elements continue the numbering after the current last one. With 3 rows and cnt
			// = 2 they get numbers 3 and 4.
			for (int i = len; i < len + cnt; i++)
			{
				lines.add(new Lattice.Element(role, i));
			}
		}


		/// <summary>
		/// Inserts empty column or row before specified ELEMNT. Number of ELEMENT now will be more by 1.
		/// </summary>
		/// <param name="guidElement">ELEMENT before which new element will be created.</param>
		public virtual void insertElementBefore(Lattice.Element guidElement)
		{
			insertElementsBefore(guidElement, 1);
		}


		public virtual void removeElement(Lattice.Element gridElement)
		{
			java.util.ArrayList lines = this.getLines(gridElement.getRole());
			com.tormera.modules.nlayout.geometry.ListUtil.remove(lines, gridElement);
			// Re-numbering starts one slot before the removed element's old number, clamped to 0,
			// so every element after the gap gets no equal to its new list index.
			this.reSetNoToElementsInList(lines, gridElement.getNo() - 1);
		}


		/// <summary>
		/// Inserts amount empty columns or rows before specified ELEMNT. 
		/// Number of ELEMENT now will be more by elementsToAddAmount.
		/// </summary>
		/// <param name="guidElement">ELEMENT before which new element will be created.</param>
		/// <param name="elementsToAddAmount">number of new elements inserting.</param>
		public virtual void insertElementsBefore(Lattice.Element guidElement, int elementsToAddAmount)
		{
			// A zero count returns before any list is touched. A negative count adds nothing, yet
			// still renumbers from the guide element on.
			if (elementsToAddAmount == 0)
				return ;
			bool role = guidElement.getRole();
			int elementItdx = guidElement.getNo();
			java.util.ArrayList lines = this.getLines(role);

			for (int i = 0; i < elementsToAddAmount; i++)
			{
				// Each add at the same index pushes earlier inserts right. The new elements are
				// created with no = -1 and get real numbers only in the re-numbering below.
				lines.add(elementItdx, new Lattice.Element(role));
			}
			// Renumbers from the insert point on, so the guide element's number grows by
			// elementsToAddAmount. Callers holding the old number must read it again.
			this.reSetNoToElementsInList(lines, elementItdx);
		}

		/// <param name="role">role of elements that will be iterated.</param>
		/// <returns>
		/// Collection of the Element class objects, that have specified role.
		/// Keys of Collection rows - coordinates in Y-direction,
		/// Key of Collection colomns - coordinates in X-direction.
		/// Sorted ascending of position. Element with position=0 first.
		/// </returns>
		public virtual java.util.Iterator getElements(bool role)
		{
			return ((java.util.AbstractList) this.getLines(role)).iterator();
		}

		/// <param name="role">role of lines collection</param>
		/// <returns>
		/// all elements in lattice with the specified role.!
		/// </returns>
		private java.util.ArrayList getLines(bool role)
		{
			// true selects rows and false selects columns, matching Element.ROW and
			// Element.COLOMN.
			return role?rows:colomns;
		}


		/// <summary>
		/// Resets number of elements placed and following after placeItx index. (no = index for each element)
		/// </summary>
		/// <param name="placeItdx">index of first element with changing number.</param>
		private void  reSetNoToElementsInList(java.util.ArrayList gridElements, int placeItdx)
		{
			// Clamped to [0, size], so a start index of -1 or one past the end never causes an
			// out-of-range get. An empty list renumbers nothing.
			placeItdx = System.Math.Max(0, placeItdx);
			placeItdx = System.Math.Min(placeItdx, gridElements.size());
			for (int i = placeItdx; i < gridElements.size(); i++)
			{
				Lattice.Element gridElement = (Lattice.Element) gridElements.get(i);
				gridElement.setNo(i);
			}
		}

		/// <summary>
		/// Sets each element in role of lines position of corresponding line . Sorted in order of position.
		/// Lines added to last collection position+size.
		/// </summary>
		/// <param name="role"></param>
		/// <param name="startPosition">position of first element in list</param>
		public virtual void setPositionsToElements(bool role, int startPosition)
		{
			java.util.ArrayList gridElements = this.getLines(role);
			int position = 0;

			for (int i = 0; i < gridElements.size(); i++)
			{
				Lattice.Element gridElement = (Lattice.Element) gridElements.get(i);
				// Positions add up sizes from startPosition. With start 10 and sizes 5, 0, 7 the
				// positions are 10, 15, 15. A zero-size element shares its position with the next
				// one.
				gridElement.setPosition(startPosition + position);
				position += gridElement.getSize();
			}
		}

		/// <returns>the width size of this lattice</returns>
		public virtual int getWidth()
		{
			return this.getSizeOfColumn(colomns);
		}

		/// <returns>the height size of this lattice</returns>
		public virtual int getHeight()
		{
			return this.getSizeOfColumn(rows);
		}

		/// <param name="lines">of one role.</param>
		/// <returns>summary size of specified lines</returns>	
		private int getSizeOfColumn(java.util.ArrayList lines)
		{
			int size = 0;
			
			for (int i = 0; i < lines.size(); i++)
			{
				// The total is the sum of element sizes only. New elements have size 0, so a fresh
				// lattice reports 0 until sizes are set.
				size += ((Lattice.Element) lines.get(i)).getSize();
			}
			return size;
		}

		/// <param name="role">role of lines in this lattice.</param>
		/// <returns>count of lines of specified role in this lattice</returns>
		public virtual int getSize(bool role)
		{
			java.util.ArrayList gridElements = this.getLines(role);
			// The lists are assigned in the constructor. This null check returns 0 for a missing
			// list rather than throwing.
			return (gridElements != null?gridElements.size():0);
		}


		public override System.String ToString()
		{
			System.Text.StringBuilder strgb = new System.Text.StringBuilder("Lattice:");
			return strgb.ToString();
		}

		/// <summary> Returns a copy of this object.
		///
		/// </summary>
		/// <returns>	a copy of this object.
		/// </returns>
		public new virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/// <summary>
		/// Simple structure for keeping number and sizes
		/// </summary>
		public class Element
		{
			/// <returns>the number of this element in set ElementS</returns>
			public virtual int getNo()
			{
				return this.no;
			}

			/// <param name="no">number of this element in set elements</param>
			public virtual void setNo(int no)
			{
				this.no = no;
			}


			/// <returns>size of this element (value of x or y axes that is different from 0.)</returns>
			public virtual int getSize()
			{
				return this.size;
			}

			/// <param name="size">size of this element (value of x or y axes that is different from 0.)</param>
			public virtual void  setSize(int size)
			{
				this.size = size;
			}


			/// <returns>position of this element (value of x or y position that is different from 0.)</returns>
			public virtual int getPosition()
			{
				return this.position;
			}


			/// <param name="position">position of this element (value of x or y axes that is different from 0.)</param>
			public virtual void  setPosition(int position)
			{
				this.position = position;
			}

			/// <returns>true for rows, false for colomns element role</returns>
			public virtual bool getRole()
			{
				return this.role;
			}

			/// <param name="side">side of a box.</param>
			/// <returns>element role (for rows returns true, for colomns returns false)</returns>
			public static bool getSideRole(sbyte side)
			{
				// A vertical box side maps to the row role (true), and every other side maps to
				// the column role.
				if (com.tormera.modules.nlayout.geometry.BoxInfo.sideIsVertical(side))
					return true;
				return false;
			}

			/// <summary> Two elements are equal if they are equal for role and number.
			/// </summary>
			/// <param name="obj">anothe Lattice.Element</param>
			/// <returns> true if first and other elements are equals by number and role.
			/// </returns>
			public  override bool Equals(Object obj)
			{
				if (!(obj is Lattice.Element))
				{
					return false;
				}

				bool equals;
				// Equality compares only role and number, not size or position. Two elements
				// become equal after renumbering gives them the same no, and Equals can change as
				// the lattice changes.
				if (((Lattice.Element)obj).getRole() != this.role || ((Lattice.Element)obj).getNo() != this.no)
					equals= false;
				else
					equals= true;

				return equals;
			}


			public override System.String ToString()
			{
				return new System.Text.StringBuilder().Append(getRoleName(this.role)).Append("#").Append(no).Append("(size=").Append(size).Append(", pos=").Append(position).Append(")").ToString();
			}


			public static System.String getRoleName(bool role)
			{
				return role == true?"row":"col";
			}

			private int no;
			private int size;
			private int position;
			private bool role;
			public const bool ROW = true;
			public const bool COLOMN = !(true);


			/// <param name="role">role if this element is false - colomn otherwise - row.</param>
			public Element(bool role) : this(role, - 1)
			{
			}

			/// <param name="role">role if this element.</param>
			public Element(bool role, int no)
			{
				this.size = 0;
				this.position = 0;
				this.role = role;
				setNo(no);
			}

			/// <summary> Returns a copy of this object.
			///
			/// </summary>
			/// <returns>	a copy of this object.
			/// </returns>
			public new virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}


		/// <summary>
		/// Simple heap data structure with public inner aspect. It is used for moving
		/// real coordinates to nodes from specified node, placed at real coordinates.
		/// </summary>
		public class Pair
		{
			public Lattice.Element myRow;
			public Lattice.Element myColomn;


			/// <summary>
			/// Both sides start null and must be set before getLatticeElement results are used.
			/// </summary>
			public Pair() : this(null, null)
			{
			}

			public Pair(Element row, Element colomn)
			{
				myColomn = colomn;
				myRow = row;
			}

			public virtual Lattice.Element getColomn()
			{
				return myColomn;
			}

			public virtual void  setColomn(Lattice.Element colomn)
			{
				myColomn = colomn;
			}

			public virtual Lattice.Element getRow()
			{
				return myRow;
			}

			public virtual void  setRow(Lattice.Element row)
			{
				myRow = row;
			}

			public virtual void  setLatticeElement(Lattice.Element element, bool role)
			{
				if (role == true)
					setRow(element);
				else
					setColomn(element);
			}

			public virtual Lattice.Element getLatticeElement(bool role)
			{
				return role == true?getRow():getColomn();
			}

			public override System.String ToString()
			{
				return new java.lang.StringBuffer().append("(").append((object) myRow).append(", ").append((object) myColomn).append(")").ToString();
			}

			/// <summary> Returns a copy of this object.
			///
			/// </summary>
			/// <returns>	a copy of this object.
			/// </returns>
			/// <exception cref="java.lang.CloneNotSupportedException">object can't be cloned.
			/// </exception>
			public new virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
	}
}
