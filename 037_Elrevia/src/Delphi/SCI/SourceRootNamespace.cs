/*
 * Top namespace of a project, built from the root Space with no parent. Only namespaces can be
 * pasted into it, and it can never be deleted.
 */
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Summary description for SourceRootNamespace.
	/// </summary>
	internal class SourceRootNamespace: SourceNamespace
	{
		internal SourceRootNamespace(SourceProject project, Space rootSpace):
			base(project, null, rootSpace)
		{
		}

		public override bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return (obj is SciNamespace && base.CanPaste( obj, anchor, before ));
		}

		public override bool CanDelete()
		{
			return false;
		}
	}
}
