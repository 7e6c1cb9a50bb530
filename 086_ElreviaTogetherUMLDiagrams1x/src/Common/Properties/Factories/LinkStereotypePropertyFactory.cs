using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories
{
	/// <summary>
	/// A link's stereotype (in no file; written from its caller, the common property provider): one
	/// value, chosen in the link stereotype editor, where the other "@stereotype" entries hold
	/// several.
	/// </summary>
	internal class LinkStereotypePropertyFactory : PropertyFactory
	{
		public LinkStereotypePropertyFactory(string id, string propertyName, string editorId, string categoryId, string displayName, string description, IResProvider resProvider)
			: base(id, propertyName, editorId, categoryId, displayName, description, resProvider)
		{
		}
	}
}
