using System.Drawing;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.HyperLinks
{
	/// <summary>
	/// The kinds of hyperlink; UrlItem.CompareTo orders links by this value. GENERAL and
	/// JAVADOC_STRING are the kinds the link dialog asks CreateUrlItem for when the user types an
	/// address.
	/// </summary>
	public enum UrlType
	{
		ELEMENT,
		HTTP,
		FILE,
		GENERAL,
		JAVADOC_STRING
	}

	/// <summary>
	/// One hyperlink of an element: its address, the text and image it is listed with, and how it
	/// is followed.
	/// </summary>
	public interface IUrlItem : Elrevia.Together.InternalAPI.UI.Choosers.IAdvancedListBoxItem
	{
		string Url { get; }
		UrlType Type { get; }
		string ActionGroup { get; }
		void GoTo(IActionContext context);
	}

	/// <summary>
	/// The hyperlinks of an element.
	/// </summary>
	public interface IUrlItemEnumeration : Enumeration
	{
		IUrlItem next();
	}

	/// <summary>
	/// Adds, lists, removes and resolves the hyperlinks (the "@url" properties) of model elements.
	/// </summary>
	public interface IHyperlinkManager
	{
		IUrlItemEnumeration GetHyperlinks(Element element);
		void AddHyperlink(Element element, string url);
		void RemoveHyperlink(Element element, string url);
		bool ValidateHyperlink(string url, Property property);
		Element GetElement(string elementUrl);
		IUrlItem CreateUrlItem(string url);
		IUrlItem CreateUrlItem(string urlPart, UrlType type);
		IUrlItem CreateUrlItem(Element element);
		bool isHyperlinkToOtherProject(Entity anchor, string hyperlinkUrl);
	}
}
