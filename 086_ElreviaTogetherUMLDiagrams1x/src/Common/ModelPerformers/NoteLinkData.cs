using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for NoteLinkData.
	/// </summary>
	public class NoteLinkData : LinkMetaData
	{   
		/// <summary>
		/// Registers link metadata named "Note Link", the key used by the create, paste and
		/// reference-updater registrations.
		/// </summary>
		public NoteLinkData() : base("Note Link")
		{    }
	}
}
