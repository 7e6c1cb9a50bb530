using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface.Shapes.Link;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Properties;

namespace Elrevia.Together.Diagram.Basics.Util
{
	/// <summary>
	/// Saves the view of diagram elements as properties of their references, which the model keeps
	/// in the design storage: a node's bounds (Left, Top, Width, Height), a link's points
	/// (LinkPoints, "x,y,x,y..."), the hidden state, the member order number and the manual
	/// ordering of a compartment; and loads them back into the shapes.
	/// </summary>
	public class DesignPropUtil
	{
		private const string COMPARTMENT_ORDERED = "$compartment_ordered_";

		public static void SaveReferenceBounds(Reference reference, Rectangle bounds)
		{
			setInt(reference, PropertySet.LEFT, bounds.X);
			setInt(reference, PropertySet.TOP, bounds.Y);
			setInt(reference, PropertySet.WIDTH, bounds.Width);
			setInt(reference, PropertySet.HEIGHT, bounds.Height);
		}

		public static void SaveNodeLocation(IDiagramNode node, Point location)
		{
			Reference reference = node.ElementReference;
			setInt(reference, PropertySet.LEFT, location.X);
			setInt(reference, PropertySet.TOP, location.Y);
		}

		/// <summary> Saves the points (Point) of a link, source first and target last. </summary>
		public static void SaveReferencePoints(Reference reference, ICollection points)
		{
			StringBuilder buff = new StringBuilder();
			foreach (Point p in points)
			{
				if (buff.Length > 0)
				{
					buff.Append(',');
				}
				buff.Append(p.X.ToString(CultureInfo.InvariantCulture)).Append(',').Append(p.Y.ToString(CultureInfo.InvariantCulture));
			}
			setValue(reference, PropertySet.LINK_POINTS, buff.ToString());
		}

		/// <summary> The saved points of a link, null when none are saved or they don't parse. </summary>
		public static Point[] LoadReferencePoints(Reference reference)
		{
			string value = reference.getPropertyValue(PropertySet.LINK_POINTS);
			if (value == null || value.Length == 0)
			{
				return null;
			}
			string[] parts = value.Split(',');
			if (parts.Length < 4 || parts.Length % 2 != 0)
			{
				return null;
			}
			Point[] points = new Point[parts.Length / 2];
			for (int i = 0; i < points.Length; i++)
			{
				int x, y;
				if (!Int32.TryParse(parts[2 * i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out x) ||
					!Int32.TryParse(parts[2 * i + 1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out y))
				{
					return null;
				}
				points[i] = new Point(x, y);
			}
			return points;
		}

		public static void SaveReferenceHiddenProperty(Reference reference, bool hidden)
		{
			setValue(reference, PropertySet.HIDDEN, hidden ? Boolean.TrueString.ToLower() : null);
		}

		public static bool IsReferenceHidden(Reference reference)
		{
			string value = reference == null ? null : reference.getPropertyValue(PropertySet.HIDDEN);
			return value != null && Boolean.TrueString.Equals(value, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary> Numbers the references of the elements (IDiagramElement) in their order. </summary>
		public static void SaveReferencesOrderNumber(ICollection elements)
		{
			int number = 0;
			foreach (object element in elements)
			{
				IDiagramElement diagel = element as IDiagramElement;
				if (diagel != null && diagel.ElementReference != null)
				{
					setInt(diagel.ElementReference, PropertySet.MEMBER_ORDER_NUMBER, number++);
				}
			}
		}

		public static void ClearReferencesOrderNumber(ICollection elements)
		{
			foreach (object element in elements)
			{
				IDiagramElement diagel = element as IDiagramElement;
				if (diagel != null && diagel.ElementReference != null)
				{
					setValue(diagel.ElementReference, PropertySet.MEMBER_ORDER_NUMBER, null);
				}
			}
		}

		public static void SaveCompartmentOrdered(Reference reference, string compartment, bool ordered)
		{
			setValue(reference, COMPARTMENT_ORDERED + compartment, ordered ? Boolean.TrueString.ToLower() : null);
		}

		public static bool LoadCompartmentOrdered(Reference reference, string compartment)
		{
			string value = reference.getPropertyValue(COMPARTMENT_ORDERED + compartment);
			return value != null && Boolean.TrueString.Equals(value, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Saves the view of each element (IDiagramElement) whose bounds persist: a link's points,
		/// a node's location, and its size when the user set it.
		/// </summary>
		public static void Save(ICollection elements)
		{
			foreach (object element in elements)
			{
				IDiagramElement diagel = element as IDiagramElement;
				if (diagel == null || diagel.ElementReference == null || !diagel.IsBoundsPersistent)
				{
					continue;
				}
				if (diagel is IDiagramLink)
				{
					ILinkShape link = ((IDiagramLink)diagel).LinkShape;
					if (link != null)
					{
						SaveReferencePoints(diagel.ElementReference, link.getPointArray());
					}
				}
				else if (diagel.UserSize)
				{
					SaveReferenceBounds(diagel.ElementReference, diagel.DisplayBox);
				}
				else
				{
					setInt(diagel.ElementReference, PropertySet.LEFT, diagel.Location.X);
					setInt(diagel.ElementReference, PropertySet.TOP, diagel.Location.Y);
				}
			}
		}

		/// <summary>
		/// Puts the saved view of the element's reference on the element: a link's points, a node's
		/// location and its size (then set by the user). Returns whether anything was saved.
		/// </summary>
		public static bool Load(IDiagramElement diagel)
		{
			Reference reference = diagel.ElementReference;
			if (reference == null)
			{
				return false;
			}
			if (diagel is IDiagramLink)
			{
				Point[] points = LoadReferencePoints(reference);
				ILinkShape link = ((IDiagramLink)diagel).LinkShape;
				return points != null && link != null && link.setPoints(points);
			}
			bool loaded = false;
			int left, top, width, height;
			if (getInt(reference, PropertySet.LEFT, out left) && getInt(reference, PropertySet.TOP, out top))
			{
				diagel.Location = new Point(left, top);
				diagel.UserLocation = true;
				loaded = true;
			}
			if (getInt(reference, PropertySet.WIDTH, out width) && getInt(reference, PropertySet.HEIGHT, out height))
			{
				diagel.Size = new Size(width, height);
				diagel.UserSize = true;
				loaded = true;
			}
			return loaded;
		}

		private static bool getInt(Reference reference, string name, out int value)
		{
			value = 0;
			string text = reference.getPropertyValue(name);
			return text != null && Int32.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		private static void setInt(Reference reference, string name, int value)
		{
			setValue(reference, name, value.ToString(CultureInfo.InvariantCulture));
		}

		private static void setValue(Reference reference, string name, string value)
		{
			if (reference.getPropertyValue(name) != value)
			{
				reference.setPropertyValue(name, value, null);
			}
		}
	}
}
