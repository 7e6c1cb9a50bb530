using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for NoteData.
	/// </summary>
	public class NoteData : NodeMetaData
	{   
		/// <summary>
		/// Registers node metadata named "Note"; the paste performers compare against this same
		/// metaclass string.
		/// </summary>
		public NoteData() : base("Note")
		{    }
	}
}
