/*
 * Declares the link metadata named "Note Link" with the single property "$name", added with a true
 * flag.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
namespace Elrevia.Together.ModelBasics.MetaData
{
	public class NoteLinkData: LinkMetaData
	{
		public NoteLinkData() : base("Note Link")
		{
			addProperty("$name",true);
		}//NoteLinkData
	}//NoteLinkData
}
