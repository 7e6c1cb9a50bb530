using System;

namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{
	/// <summary>
	/// Helper abstract class that translates properties between both file format apropriately.
	/// </summary>
	public abstract class PositionsTranslator
	{
		/// <summary>
		/// Selects the bounds property read by createReferenceBounds. NONE falls back to the
		/// regular "bounds".
		/// </summary>
		public struct PositionsType
		{
			public const int REGULAR = 4;
			public const int SEQUENCE = 1;
			public const int COLLABORATION = 2;
			public const int NONE = 0;
		}

		static PositionsTranslator()
		{

		}

		/// <summary>
		/// based on positions entirely separated from each other (Akita)
		/// </summary>
		/// <param name="x">x coordinate</param>
		/// <param name="y">y coordinate</param>
		/// <param name="w">width</param>
		/// <param name="h">height</param>			
		/// <returns>bounds in the Selena model</returns>
		public static string createBoundsFromPositions(int x, int y, int w, int h)
		{
			// Joins the four values with commas and no spaces, e.g. (1,2,3,4) gives "1,2,3,4".
			System.Text.StringBuilder buff = new System.Text.StringBuilder();
			buff.Append(x.ToString() + ",");
			buff.Append(y.ToString() + ",");
			buff.Append(w.ToString() + ",");
			buff.Append(h.ToString());
			return buff.ToString();
		}

		/// <summary>
		/// based on positions entirely separated from each other (Akita)
		/// </summary>
		/// <param name="x">x coordinate</param>
		/// <param name="y">y coordinate</param>
		/// <param name="w">width</param>
		/// <param name="h">height</param>
		/// <returns>bounds in the Selena model</returns>
		public static string createBoundsFromPositions(string x, string y, string w, string h)
		{
			System.Text.StringBuilder buff = new System.Text.StringBuilder();
			buff.Append(x + ",");
			buff.Append(y + ",");
			buff.Append(w + ",");
			buff.Append(h);
			return buff.ToString();
		}
	    /// <summary>
	    /// Convenience method
	    /// </summary>
	    /// <param name="dsElement">the IDSElement to ask for positions</param>
	    public static string createReferenceBounds(IDSElement dsElement)
		{
		    return createReferenceBounds(dsElement, PositionsType.NONE);
		}

        public static string createReferenceBounds(IDSElement dsElement, int positionsType)
        {
            string boundsPropName = null;
            // Unknown values are handled like REGULAR and read "bounds".
            switch (positionsType)
            {
                case PositionsType.SEQUENCE:
                    boundsPropName = "seq_bounds";
                    break;
                case PositionsType.COLLABORATION:
                    boundsPropName = "col_bounds";
                    break;
                case PositionsType.REGULAR:
                default:
                    boundsPropName = "bounds";
                    break;
            }
            return dsElement.getProperty(boundsPropName);
        }

		#region Name splitting
		/// <summary>
		/// Splits one prefixed property name into 2 parts: prefix and base name
		/// Split(seq_LinkPoints) = {"seq_","LinkPoints"}
		/// Split("name") = {"null","name"}
		/// </summary>
		public static string[] splitPrefixedNativePropertyName(string fullname)
		{
			// Only a "seq_" or "col_" prefix is split off. Any other name comes back whole with a
			// null prefix, and a null name gives {null, null}.
			string[] ret = new string[2];
			ret[0] = null;
			ret[1] = fullname;
			if (fullname != null)
			{
				if (fullname.StartsWith("seq_"))
				{
					ret[0] = "seq_";
					ret[1] = fullname.Substring("seq_".Length);
				}
				else if (fullname.StartsWith("col_"))
				{
					ret[0] = "col_";
					ret[1] = fullname.Substring("col_".Length);
				}
			}
			return ret;
		}

		/// <summary>
		/// Splits one prefixed property name into 2 parts: prefix and base name
		/// Split(seq_LinkPoints) = {"seq_","LinkPoints"}
		/// Split("name") = {"null","name"}
		/// </summary>
		public static string[] splitPrefixedExternalPropertyName(string fullname)
		{
			string[] ret = new string[2];
			ret[0] = null;
			ret[1] = fullname;
			if (fullname != null)
			{
				if (fullname.StartsWith("seq_"))
				{
					ret[0] = "seq_";
					ret[1] = fullname.Substring("seq_".Length);
				}
				else if (fullname.StartsWith("col_"))
				{
					ret[0] = "col_";
					ret[1] = fullname.Substring("col_".Length);
				}
			}
			return ret;
		}
		#endregion Name splitting
	}
}
