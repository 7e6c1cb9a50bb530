#region Using directives

using System;

#endregion

namespace com.tormera.modules.impl.nlayout.alg.sugiyama
{
	abstract public class Layered
	{
		/// <summary>
		/// A filed represents the layer number the method is located at
		/// </summary>
		public int myLayerNo;
		/// <summary>
		/// A field represents the overall pos-number of all layered vertices in all graphs
		/// </summary>
		public int myNoAtLayer;

		/// <summary>
		/// A field for the amount of vertices one specific vertex lie across (remains above or below)
		/// </summary>
		public int myLyings;

		/// <summary>
		/// Determines if vertex in the layered graph is actually either a vertex or a bend
		/// </summary>
		public bool myIsBend;

		/// <summary>
		/// Initiates method with specified parameters
		/// </summary>
		/// <param name="layerNo">number of layer</param>
		public virtual void init(int layerNo)
		{
			myLayerNo = layerNo;
		}

		/// <summary>
		/// Determines if the <code>Layered</code> vertex is "layered ancessor" or a  "vertex"
		/// </summary>
		/// <returns>if truw the <code>Layered</code> is represented by "layered ancessor", if false - by <code>Vertex</code></returns>
		public virtual System.Boolean isBend()
		{
			return myIsBend;
		}

		/// <summary>
		/// This method returns the layer where <code>Layered</code> instance is placed.
		/// </summary>
		/// <returns>the layer number</returns>
		public virtual int getLayerNo()
		{
			return myLayerNo;
		}

		/// <summary>
		/// Set position of instance among all layered vertices of all graphs
		/// </summary>
		/// <param name="noAtLayer">position of instance</param>
		public virtual void setNoAtLayer(int noAtLayer)
		{
			myNoAtLayer = noAtLayer;
		}

		/// <summary>
		/// Return position of instance among all vertices on given layer in all graphs.
		/// </summary>
		/// <returns></returns>
		public virtual int getNoAtLayer()
		{
			return myNoAtLayer;
		}


		/// <summary>
		/// Return amount of vertices the adjoined edge lie across (remains above or below)
		/// </summary>
		/// <returns></returns>
		public virtual int getLyings()
		{
			return myLyings;
		}

		/// <summary>
		/// Increase amount of vertices the adjoined edge lie across (remains above or below)
		/// </summary>
		/// <returns></returns>
		public virtual void increaseLyings()
		{
			myLyings++;
		}

		/// <summary>
		/// Return the <code>Layered</code> instance as string representative.
		/// </summary>
		/// <returns>instance's banner</returns>
		public override System.String ToString()
		{
			System.Text.StringBuilder BBC = new System.Text.StringBuilder();
			BBC.Append("(lyr, no)=(").Append(myLayerNo).Append(", ").Append(myNoAtLayer).Append(")");
			return BBC.ToString();
		}

		/// <summary>
		/// Clear method and invalidate local variables.
		/// </summary>
		public virtual void clear()
		{
			// 333 and -1 are reset values for the layer and the position.
			myLayerNo = 333;
			myNoAtLayer = -1;
			myLyings = 0;
		}
	}
}
