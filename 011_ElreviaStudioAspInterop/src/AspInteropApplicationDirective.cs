/*
 * Wraps a DocumentDirective as the application-file directive; all attribute access comes from the
 * shared markup-directive base, and this class keeps its own reference to the same directive.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropApplicationDirective implements the IAspInteropApplicationDirective interface.
	/// </summary>
	internal class AspInteropApplicationDirective : AspInteropMarkupFileDirective, IAspInteropApplicationDirective
	{
		private DocumentDirective applicationDirective;

		public AspInteropApplicationDirective(DocumentDirective applicationDirective) : base(applicationDirective)
		{
			this.applicationDirective = applicationDirective;
		}
	}
}
