/*
 * Wraps a DocumentDirective as the control-file directive; attribute access comes entirely from
 * the shared markup-directive base class.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropControlDirective implements the IAspInteropControlDirective interface.
	/// </summary>
	internal class AspInteropControlDirective : AspInteropMarkupFileDirective, IAspInteropControlDirective
	{
		private DocumentDirective controlDirective;

		public AspInteropControlDirective(DocumentDirective controlDirective) : base(controlDirective)
		{
			this.controlDirective = controlDirective;
		}
	}
}
