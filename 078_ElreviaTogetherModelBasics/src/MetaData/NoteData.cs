/*
 * Declares the node metadata named "Note" with three properties, each added with a false flag.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelBasics.MetaData
{
	public class NoteData  : NodeMetaData
	{
		public NoteData() : base("Note")
		{
			addProperty("$note_text",false);
			addProperty("text_only",false);
			addProperty("@url",false);
		}//NoteData
	}//NoteData 
}
