/*
 * Converts diagram geometry between two text forms. PositionsTranslator joins an element's Left,
 * Top, Width and Height properties into a comma-separated bounds string and splits such a string
 * back onto the element. LinkPositions holds a link's source anchor, target anchor and bend
 * points, built either from three separate strings or from one combined list, and can write either
 * form back out. Link parsing goes through parseStringCoord, which turns non-numeric parts into
 * zero.
 */
using System;
using System.Text;
using Elrevia.Together.DesignModel.DSModel.TgSupport;

namespace Elrevia.Together.DesignModel.DSModel.unified
{
	public abstract class PositionsTranslator
	{
		public static string createBoundsFromPositions(int x, int y, int w, int h)
		{
			StringBuilder sbBounds = new StringBuilder();
			sbBounds.Append(x.ToString() + ",");
			sbBounds.Append(y.ToString() + ",");
			sbBounds.Append(w.ToString() + ",");
			sbBounds.Append(h.ToString());
			return sbBounds.ToString();
		}

		public static string createBoundsFromPositions(string x, string y, string w, string h)
		{
			StringBuilder sbBounds = new StringBuilder();
			sbBounds.Append(x + ",");
			sbBounds.Append(y + ",");
			sbBounds.Append(w + ",");
			sbBounds.Append(h);
			return sbBounds.ToString();
		}

		public static string createReferenceBounds(IDSElement dsElement)
		{
			return createBoundsFromPositions(
				dsElement.getProperty(Constants.DSPropertyName.LEFT),
				dsElement.getProperty(Constants.DSPropertyName.TOP),
				dsElement.getProperty(Constants.DSPropertyName.WIDTH),
				dsElement.getProperty(Constants.DSPropertyName.HEIGHT));
		}

		/// <summary>
		/// Returns four zeros unless the string has exactly four comma-separated parts; an empty or
		/// non-numeric part becomes -1, so "5,7,,40" gives 5, 7, -1, 40.
		/// </summary>
		public static int[] createPositionsFromBounds(string bounds)
		{
			int[] values = new int[4];
			string[] valueStrings = bounds.Split(',');
			if (valueStrings.Length == 4)
			{
				for (int i = 0; i < 4; i++)
				{
					try
					{
						values[i] = valueStrings[i].Length == 0 ?
							-1 : Convert.ToInt32(valueStrings[i]);
					}
					catch (Exception)
					{
						values[i] = -1;
					}
				}
			}
			return values;
		}
		/// <summary>
		/// Left and Top are always written, even as -1, while a negative Width or Height is
		/// skipped, so a blank size part leaves the element's current value in place.
		/// </summary>
		public static void setReferenceBounds(IDSElement dsElement, string bounds)
		{
			int[] positions = createPositionsFromBounds(bounds);
			dsElement.setProperty(Constants.DSPropertyName.LEFT, positions[0].ToString());
			dsElement.setProperty(Constants.DSPropertyName.TOP, positions[1].ToString());
			if (positions[2] >= 0)
			{
				dsElement.setProperty(Constants.DSPropertyName.WIDTH, positions[2].ToString());
			}
			if (positions[3] >= 0)
			{
				dsElement.setProperty(Constants.DSPropertyName.HEIGHT, positions[3].ToString());
			}

		}
	}

	public class LinkPositions
	{
		private LinkPositions(int saX, int saY, int taX, int taY, int[] bps)
		{
			this.saX = saX;
			this.saY = saY;
			this.taX = taX;
			this.taY = taY;
			this.bps = bps;
		}

		private int saX;
		private int saY;
		private int taX;
		private int taY;
		private int[] bps;

		static int[] ZEROLENGTH_BENDINGPOINTS = new int[0];

		/// <summary>
		/// Only the first two values of each anchor string are used, and a null or empty anchor
		/// gives 0,0; the bend point string is kept whole as a flat list of x,y values.
		/// </summary>
		public static LinkPositions parseSelenaPositions(string sourceAnchor,
			string targetAnchor, string bendingPoints)
		{
			LinkPositions positions = null;

			int[] saIDandPosition = parseStringCoord(sourceAnchor, 2);
			int[] taIDandPosition = parseStringCoord(targetAnchor, 2);
			int[] bpPositions = parseStringCoord(bendingPoints, 0);

			positions = new LinkPositions(saIDandPosition[0], saIDandPosition[1],
				taIDandPosition[0], taIDandPosition[1], bpPositions);
			return positions;
		}

		/// <summary>
		/// Expects the source anchor first, the target anchor last and bend points in between, so
		/// "10,20,30,40,50,60" gives source 10,20, bend points 30,40 and target 50,60; an empty
		/// string gives all zeros and no bend points.
		/// </summary>
		public static LinkPositions parseNativePositions(string linkPoints)
		{
			LinkPositions positions = null;
			int[] allPoints = parseStringCoord(linkPoints, 4);
			int[] bendingPoints = new int[allPoints.Length - 4];
			System.Array.Copy(allPoints, 2, bendingPoints, 0, bendingPoints.Length);
			positions = new LinkPositions(allPoints[0], allPoints[1],
				allPoints[allPoints.Length - 2], allPoints[allPoints.Length - 1], bendingPoints);
			return positions;
		}

		public string getSourceAnchor()
		{
			return this.saX + "," + this.saY;
		}
		public string getTargetAnchor()
		{
			return this.taX + "," + this.taY;
		}
		public string getBendingPoints()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < this.bps.Length; i++)
			{
				sb.Append(this.bps[i]);
				if (i + 1 < this.bps.Length)
				{
					sb.Append(",");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Writes the same layout that parseNativePositions reads, leaving out the bend point part
		/// and its comma when there are none, as in "10,20,50,60".
		/// </summary>
		public string getNativeString()
		{
			StringBuilder linkPoints = new StringBuilder(getSourceAnchor());
			linkPoints.Append(',');
			string strBPs = getBendingPoints();
			if (strBPs.Length > 0)
			{
				linkPoints.Append(strBPs);
				linkPoints.Append(',');
			}
			linkPoints.Append(getTargetAnchor());

			return linkPoints.ToString();
		}

		/// <summary>
		/// minimalResultSize only sets the size of the zero-filled result for null or empty input;
		/// otherwise the result has one value per comma-separated part, with unparseable parts set
		/// to 0.
		/// </summary>
		private static int[] parseStringCoord(string coordStr,
			int minimalResultSize)
		{
			int[] result;
			if (coordStr == null || coordStr.Length == 0)
			{
				result = new int[minimalResultSize];
				Array.Clear(result, 0, minimalResultSize);
			}
			else
			{
				string[] coords = coordStr.Split(
					new char[] { ',' });
				result = new int[coords.Length];
				for (int i = 0; i < coords.Length; i++)
				{
					try
					{
						result[i] = int.Parse(coords[i]);
					}
					catch (Exception)
					{
						result[i] = 0;
					}
				}
			}
			return result;
		}
	}
}
