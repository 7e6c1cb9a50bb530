/*
 * Registers metadata for notes, note links and type links with the model extension provider built
 * for the given group.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for MDModelProvider.
	/// </summary>
	internal class MDModelProvider : ModelExtensionProvider
	{
		public MDModelProvider(string group) : base (group)
		{
			addMetaData(new NoteData());
			addMetaData(new NoteLinkData());
			addMetaData(new TypeLinkData());
		}
	}
}
