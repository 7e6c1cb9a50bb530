/*
 * Wraps a DocumentDirective as the web-service directive; attribute access comes entirely from the
 * shared markup-directive base class.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropServiceDirective implements the IAspInteropServiceDirective interface.
	/// </summary>
	internal class AspInteropServiceDirective : AspInteropMarkupFileDirective, IAspInteropServiceDirective
	{
		private DocumentDirective serviceDirective;

		public AspInteropServiceDirective(DocumentDirective serviceDirective) : base(serviceDirective)
		{
			this.serviceDirective = serviceDirective;
		}
	}
}
