using System.Drawing;
using System.Globalization;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Properties;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// The paste performers' helpers (PastePerformer, BasicPasteLinkPerformer): shortcuts, the
	/// places of pasted references and links, a copied link's ends; written from their callers.
	/// </summary>
	public sealed partial class DMPerformerUtil
	{
		/// <summary>A reference made for an entity in a collection (a diagram) and marked as a
		/// shortcut in the design storage, as the reference create performers mark one.</summary>
		public static Reference AddShortcut(ReferenceCollection collection, Entity entity)
		{
			if (collection == null || entity == null)
				return null;
			Reference reference = collection.addReference(entity, null);
			IDSElement dsElement = FindDSElement(reference);
			if (dsElement != null)
				dsElement.IsShortcut = true;
			return reference;
		}

		/// <summary>A copy takes the model properties of the original, one by one: a property the copy
		/// refuses stays its own; with keepName its name too (a package's default diagram, which is
		/// named after its package).</summary>
		public static void CopyMainProperies(Element destination, Element source)
		{
			CopyMainProperies(destination, source, false);
		}

		public static void CopyMainProperies(Element destination, Element source, bool keepName)
		{
			if (destination == null || source == null)
				return;
			PropertyEnumeration properties = source.properties();
			while (properties.hasMoreElements())
			{
				Property property = properties.next();
				if (keepName && property.getName() == "$name")
					continue;
				try
				{
					if (destination.canSetPropertyValue(property.getName(), property.getValue()))
						destination.setPropertyValue(property.getName(), property.getValue());
				}
				catch (VetoException)
				{
				}
			}
		}

		/// <summary>A reference copied into a diagram takes the original's design properties, and so
		/// do its child references whose entities the paste copied (PastePerformer's copy).</summary>
		public static void CopyDesignProperiesRecursively(Reference destination, Reference source, IClipboardBuffer buffer)
		{
			Elrevia.Together.ModelBasics.BasicPerformers.PastePerformer.CopyDesignProperies(destination, source, buffer);
		}

		/// <summary>A shortcut takes the design properties of the reference it was made from; with
		/// copyChildShortcuts so do its child references, each from the old child of the same entity.</summary>
		public static void CopyShortcutProperies(Reference shortcut, Reference source, bool copyChildShortcuts)
		{
			if (shortcut == null || source == null)
				return;
			CopyDesignProperies(shortcut, source);
			if (!copyChildShortcuts)
				return;
			System.Collections.Hashtable oldChildren = new System.Collections.Hashtable();
			ReferenceEnumeration children = source.references();
			while (children.hasMoreElements())
			{
				Reference oldChild = children.next();
				oldChildren[oldChild.getEntity().getUniqueName().getID()] = oldChild;
			}
			children = shortcut.references();
			while (children.hasMoreElements())
			{
				Reference newChild = children.next();
				Reference oldChild = oldChildren[newChild.getEntity().getUniqueName().getID()] as Reference;
				if (oldChild != null)
					CopyDesignProperies(newChild, oldChild);
			}
		}

		/// <summary>The top left corner of the saved locations (Left, Top, as 044's DesignPropUtil
		/// keeps them) of the references among the elements; (0,0) when none has one.</summary>
		public static Point CalculateBasePoint(Element[] elements)
		{
			Point result = Point.Empty;
			bool found = false;
			foreach (Element element in elements)
			{
				int left, top;
				Reference reference = element as Reference;
				if (reference == null || !getInt(reference, PropertySet.LEFT, out left) || !getInt(reference, PropertySet.TOP, out top))
					continue;
				result = found ? new Point(System.Math.Min(result.X, left), System.Math.Min(result.Y, top)) : new Point(left, top);
				found = true;
			}
			return result;
		}

		/// <summary>A pasted reference is placed at the template's Location (the point the paste
		/// was dropped at, as 044's drag tools set it); nothing without one.</summary>
		public static void SetElementLocation(Reference reference, Entity template)
		{
			object location = template == null ? null : ((Element)template).getObjectPropertyValue("Location");
			if (reference != null && location is Point)
				setLocation(reference, (Point)location);
		}

		/// <summary>One of several pasted references keeps its offset from the base point (the
		/// top left of them all) at the template's Location.</summary>
		public static void SetElementLocation(Reference reference, Entity template, Point basePoint)
		{
			object location = template == null ? null : ((Element)template).getObjectPropertyValue("Location");
			if (reference == null || !(location is Point))
				return;
			int left, top;
			Point at = (Point)location;
			if (getInt(reference, PropertySet.LEFT, out left) && getInt(reference, PropertySet.TOP, out top))
				at.Offset(left - basePoint.X, top - basePoint.Y);
			setLocation(reference, at);
		}

		/// <summary>A pasted link's saved points (LinkPoints, "x,y,x,y...") move by as much as its
		/// ends did: from the base point to the template's Location.</summary>
		public static void AdjustLinkPoints(Reference link, Entity template, Point basePoint)
		{
			object location = template == null ? null : ((Element)template).getObjectPropertyValue("Location");
			string points = link == null ? null : link.getPropertyValue(PropertySet.LINK_POINTS);
			if (!(location is Point) || points == null || points.Length == 0)
				return;
			int[] delta = { ((Point)location).X - basePoint.X, ((Point)location).Y - basePoint.Y };
			string[] parts = points.Split(',');
			for (int i = 0; i < parts.Length; i++)
			{
				int value;
				if (!System.Int32.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
					return;
				parts[i] = (value + delta[i % 2]).ToString(CultureInfo.InvariantCulture);
			}
			link.setPropertyValue(PropertySet.LINK_POINTS, string.Join(",", parts), null);
		}

		/// <summary>The ids a copied link's ends have in the paste: the copies of its source and
		/// destination where the clipboard copied them, else the originals.</summary>
		public static void ResolveLinkParticipants(Entity link, int newParentId, ref int clientId, ref int supplierId, IClipboardBuffer buffer)
		{
			Link modelLink = link as Link;
			if (modelLink == null || modelLink.Source == null || modelLink.Destination == null)
				return;
			clientId = modelLink.Source.getUniqueName().getID();
			supplierId = modelLink.Destination.getUniqueName().getID();
			if (buffer == null)
				return;
			if (buffer.getCreatedId(clientId) > -1)
				clientId = buffer.getCreatedId(clientId);
			if (buffer.getCreatedId(supplierId) > -1)
				supplierId = buffer.getCreatedId(supplierId);
		}

		private static bool getInt(Reference reference, string name, out int value)
		{
			value = 0;
			string text = reference.getPropertyValue(name);
			return text != null && System.Int32.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		private static void setLocation(Reference reference, Point location)
		{
			reference.setPropertyValue(PropertySet.LEFT, location.X.ToString(CultureInfo.InvariantCulture), null);
			reference.setPropertyValue(PropertySet.TOP, location.Y.ToString(CultureInfo.InvariantCulture), null);
		}
	}
}
