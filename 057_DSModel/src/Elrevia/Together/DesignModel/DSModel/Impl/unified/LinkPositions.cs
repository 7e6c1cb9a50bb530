/*
 * Holds one link's geometry as a source point, a target point and a flat list of bend coordinates.
 * It converts between two text forms: the native one, a single comma list running source, bends,
 * target, and the external one, with separate sourceAnchor, targetAnchor and bendpoints values.
 * Parsing turns a null or empty string into zeros and any unparsable number into 0. An optional
 * seq_ or col_ prefix travels with the value so the external property names can be rebuilt with
 * it.
 */
using System;


#pragma warning disable 0414
#pragma warning disable 0162

namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{
	/// <summary>
	/// Value object to remember link positions values - sourceAnchor point, targetAnchor point, bending points
	/// </summary>
	public class LinkPositions
	{
		static LinkPositions()
		{
			EMPTY_INT_ARRAY = new int[0];
		}

		/// <summary>
		/// Each anchor string needs at least two numbers; a null or empty one becomes (0,0).
		/// Example: "10,20", "50,60" and "30,40" give source (10,20), target (50,60) and bends
		/// {30,40}.
		/// </summary>
		public static LinkPositions parseSelenaPositions(string sourceAnchor,
			string targetAnchor, string bendingPoints)
		{
			LinkPositions ret = null;
			int[] _spt = getPositionData(sourceAnchor, 2);
			int[] _epoint = getPositionData(targetAnchor, 2);
			int[] _bends = getPositionData(bendingPoints, 0);
			
			ret = new LinkPositions(_spt[0], _spt[1], _epoint[0], _epoint[1], _bends);
			return ret;
		}
		
		public static LinkPositions parseSelenaPositions(string sourceAnchor,
			string targetAnchor, string bendingPoints, string prefix)
		{
			LinkPositions ret = LinkPositions.parseSelenaPositions(sourceAnchor, targetAnchor, bendingPoints);
			ret.prefix = prefix;
			return ret;
		}

		/// <summary>
		/// linkPoints needs at least four numbers; with fewer the bend length is negative and the
		/// allocation throws, while null or empty yields four zeros. Example: "10,20,30,40,50,60"
		/// gives source (10,20), bends {30,40}, target (50,60).
		/// </summary>
		public static LinkPositions parseNativePositions(string propertyName, string linkPoints)
		{
			LinkPositions ret = null;
			int[] allPoints = getPositionData(linkPoints, 4);
			int[] sndendPoints = new int[allPoints.Length - 4];
			Array.Copy(allPoints, 2, sndendPoints, 0, sndendPoints.Length);
			ret = new LinkPositions(allPoints[0], allPoints[1], allPoints[allPoints.Length - 2], allPoints[allPoints.Length - 1], sndendPoints);
			// The prefix is taken from the property name so getPrefixedPropertyName can rebuild
			// seq_ or col_ names; any other name leaves it null.
			if (propertyName.StartsWith("seq_"))
			{
				ret.prefix = "seq_";
			}
			else if (propertyName.StartsWith("col_"))
			{
				ret.prefix = "col_";
			}
			return ret;
		}

		/// <summary>
		/// Determines if our property name is native enough to inspect
		/// the value for link points. Takes no account of any prefixes
		/// (seq_|col_).
		/// </summary>
		public static bool isNativeLinkPositionsProperty(string propertyName)
		{
			string[] nameParts = PositionsTranslator.splitPrefixedNativePropertyName(propertyName);
			// Example: "seq_LinkPoints" splits into {"seq_", "LinkPoints"} and returns true; a
			// plain "LinkPoints" also returns true.
			return (nameParts[1] != null && "LinkPoints".Equals(nameParts[1]));
		}

		/// <summary>
		/// Determines if our property name is external enough to inspect
		/// the value for link points. Aware of prefixes.
		/// </summary>
		public static bool isExternalLinkPositionsProperty(string propertyName)
		{
			string[] nameParts = PositionsTranslator.splitPrefixedExternalPropertyName(propertyName);
			return (nameParts[1] != null && ("bendpoints".Equals(nameParts[1])
				|| "sourceAnchor".Equals(nameParts[1]) || "targetAnchor".Equals(nameParts[1])));
		}

		public string getSourceAnchor()
		{
			return sourceX + "," + sourceY;
		}

		public string getTargetAnchor()
		{
			return targetX + "," + targetY;
		}

		public string getBendingPoints()
		{
			System.Text.StringBuilder buff = new System.Text.StringBuilder();
			for (int i = 0; i < bends.Length; i++)
			{
				buff.Append(bends[i]);
				if (i + 1 < bends.Length)
				{
					buff.Append(",");
				}
			}
			return buff.ToString();
		}
		
		/// <summary>
		/// Reverses the external split: bends {30,40} give "10,20,30,40,50,60" and no bends give
		/// "10,20,50,60", which is the form parseNativePositions reads.
		/// </summary>
		public string getNativeString()
		{
			System.Text.StringBuilder buff = new System.Text.StringBuilder(getSourceAnchor());
			buff.Append(',');
			string bendingPoints = getBendingPoints();
			if (bendingPoints.Length > 0)
			{
				buff.Append(bendingPoints);
				buff.Append(',');
			}
			buff.Append(getTargetAnchor());
			return buff.ToString();
		}

		public string getPrefixedPropertyName(string propertyName)
		{
			if (prefix == null)
			{
				return propertyName;
			}
			else
			{
				return prefix + propertyName;
			}
		}

		private static int[] getPositionData(string str, int defaultLength)
		{
			int[] ret;
			// Empty input gives defaultLength zeros; otherwise there is one entry per
			// comma-separated piece, so "5,,x" gives {5,0,0}, because int.Parse fails on the empty
			// and non-numeric pieces.
			if (str == null || str.Length == 0)
			{
				ret = new int[defaultLength];
				Array.Clear(ret, 0, defaultLength);
			}
			else
			{
				string[] poss = str.Split(new char[] { ',' });
				ret = new int[poss.Length];
				for (int i = 0; i < poss.Length; i++)
				{
					try
					{
						ret[i] = int.Parse(poss[i]);
					}
					catch (Exception)
					{
						ret[i] = 0;
					}
				}
			}
			return ret;
		}

		private LinkPositions(int saX, int saY, int taX, int taY, int[] bps)
		{
			sourceX = saX;
			sourceY = saY;
			targetX = taX;
			targetY = taY;
			bends = bps;
		}

		private int sourceX;

		private int sourceY;

		private int targetX;

		private int targetY;

        private static int[] EMPTY_INT_ARRAY;

		/// <summary>
		/// Flat x,y values of the bend points in path order; the parse methods never leave it null,
		/// but it may be empty.
		/// </summary>
		private int[] bends;

		/// <summary>
		/// Null, "seq_", "col_" or a caller-given string prepended to external property names.
		/// </summary>
		private string prefix;
	}
}
