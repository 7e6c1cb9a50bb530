using System;
using java.util;
using static com.tormera.modules.impl.nlayout.alg.orthogonal.Lattice;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.impl.nlayout.alg.orthogonal
{
	/// <summary>
	/// Keeps the vertex's incident edges in four lists by side, vertical south and north,
	/// horizontal west and east; each list must be set before the size methods are used, as they
	/// are null after construction.
	/// </summary>
	public class OrthogonalVertexInfo : Pair
	{
		private ArrayList vincidenceS;
		private ArrayList vincidenceN;
		private ArrayList hincidenceW;
		private ArrayList hincidenceE;
		private bool dummyVertex = false;
		
		public static readonly ObjectManager.Guardian GUARDIAN = new VertexInfoGuardian();
		
		public OrthogonalVertexInfo(bool dummy)
			: base(null, null)
		{
			vincidenceS = null;
			vincidenceN = null;
			hincidenceW = null;
			hincidenceE = null;
			
			dummyVertex = dummy;
		}
		/// calcs the number of rows the vertex occupies in the lattice
		/// 
		public virtual int getAddedColomns()
		{
			// The widest horizontal side decides the extra lattice elements, minus one; for
			// example 3 west and 1 east edges gives 2, and no edges gives 0.
			return System.Math.Max(System.Math.Max(hincidenceW.size(), hincidenceE.size()), 1) - 1;
		}
		/// calcs the number of columns the vertex occupies in the lattice
		/// 
		public virtual int getAddedRows()
		{
			return System.Math.Max(System.Math.Max(vincidenceS.size(), vincidenceN.size()), 1) - 1;
		}
		/// vertical incidence (incidence edges that link vertex and neighbour vertices in adjacent rows),
		/// and horizontal incidence (excident edges, that link pair(s) of vertices within one row) are separated
		/// <returns> size of vertical incidence
		/// </returns>
		public virtual int getVerticalIncidenceSize()
		{
			return vincidenceS.size() + vincidenceN.size();
		}
		/// <returns> size of horizontal incidence
		/// 
		/// </returns>
		/// <seealso cref="getVerticalIncidenceSize">
		/// </seealso>
		public virtual int getHorizontalIncidenceSize()
		{
			return hincidenceW.size() + hincidenceE.size();
		}
		
		public virtual bool isLeaf()
		{
			// A leaf has exactly one incident edge counted over all four sides.
			return ((vincidenceS.size() + vincidenceN.size() + hincidenceW.size() + hincidenceE.size() == 1)?true:false);
		}
		
		public virtual sbyte getIncidentSide(Edge edge)
		{
			if (vincidenceS.contains(edge))
			{
				// Side codes are 18 south, 14 north, 12 west and 16 east; 77 means the edge is on
				// no side, and getIncidences returns null for any code it does not know.
				return 18;
			}
			else if (vincidenceN.contains(edge))
			{
				return 14;
			}
			else if (hincidenceW.contains(edge))
			{
				return 12;
			}
			else if (hincidenceE.contains(edge))
			{
				return 16;
			}
			return 77;
		}

		public virtual ArrayList getIncidences(sbyte side)
		{
			switch (side)
			{
				case 18:  return vincidenceS;

				case 12:  return hincidenceW;

				case 14:  return vincidenceN;

				case 16:  return hincidenceE;

			}
			return null;
		}
		/// <param name="side"> - window side
		/// side of vertex. it describes the way, leading to either one or another incidence (vertical, horizantal)
		/// </param>
		/// <returns> number of edges incidents to definite vertex's side
		/// </returns>
		public virtual int getIncidencesSize(sbyte side)
		{
			ArrayList incsideList = getIncidences(side);
			return (incsideList != null)?incsideList.size():0;
		}
		/// checks whether current side of the vertex has only one incence (excdept) or not
		public virtual bool isSimple(bool role)
		{
			bool isVertical = true;
			// role true checks the vertical sides and false the horizontal ones; a side counts as
			// simple with at most one edge.
			return role == isVertical?(vincidenceS.size() > 1 || vincidenceN.size() > 1?false:true):(hincidenceW.size() > 1 || hincidenceE.size() > 1?false:true);
		}
		
		public virtual void  setIncidences(ArrayList incidences, sbyte side)
		{
			switch (side)
			{
				case 14:  vincidenceN = incidences; 
					break;
				
				case 16:  hincidenceE = incidences; 
					break;
				
				case 12:  hincidenceW = incidences; 
					break;
				
				case 18:
				// Any unknown side code falls to the south list, unlike getIncidences which
				// returns null for it.
				default:  vincidenceS = incidences; 
					break;
				
			}
		}
		
		public virtual void  increaseLastElementSizes(int addToWidth, int addToHeight)
		{
			// The row's size grows by addToWidth and the column's size by addToHeight.
			myRow.setSize(myRow.getSize() + addToWidth);
			myColomn.setSize(myColomn.getSize() + addToHeight);
		}
		
		public override System.String ToString()
		{
			System.Text.StringBuilder strb = new System.Text.StringBuilder(base.ToString());
			return strb.ToString();
		}
		
		public virtual int getAddedElements(bool role)
		{
			// role true means vertical, matching isSimple.
			if (role == true)
			{
				return getAddedRows();
			}
			return getAddedColomns();
		}
		
		public virtual bool isDummy()
		{
			return dummyVertex;
		}
		
		public virtual void  setDummy(bool dummy)
		{
			dummyVertex = dummy;
		}

        public class VertexInfoGuardian : ObjectManager.Guardian
        {
            public VertexInfoGuardian()
            {
            }
            public virtual void  clear(System.Object o)
            {
                OrthogonalVertexInfo vi = (OrthogonalVertexInfo) o;
                vi.myRow = null;
                vi.myColomn = null;
                vi.vincidenceS = null;
                vi.vincidenceN = null;
                vi.hincidenceW = null;
                vi.hincidenceE = null;
                vi.dummyVertex = false;
            }
            
            public virtual System.Object create()
            {
                return new OrthogonalVertexInfo(false);
            }
        }
    }
}
