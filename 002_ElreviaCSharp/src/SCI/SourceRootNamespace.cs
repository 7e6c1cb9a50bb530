using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	/// <summary>
	/// The top level namespace for a project, somtimes the only namespace.
	/// </summary>
	internal class SourceRootNamespace : SourceNamespace, SciNamespace, SciObject
	{
		internal SourceRootNamespace(SourceProject project, Space rootSpace) : 
			base(project, null/*global namespace*/, rootSpace) 		
		{
		}

		protected override string PreprocessTextForPaste(string text)
		{
			// Pasted text is wrapped in newlines so it starts and ends on its own lines within the
			// root namespace.
			return "\n" + text + "\n";
		}
		
		/// <summary>
		/// The top-level namespace can never be deleted or renamed.
		/// </summary>
		public override bool CanDelete()
		{
			return false;
		}
		
		public override bool CanSetName(string newName)
		{
			return false;
		}
	}
}
