/*
 * Wraps a DocumentDirective as the web-handler directive; attribute access comes entirely from the
 * shared markup-directive base class.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropWebHandlerDirective implements the IAspInteropWebHandlerDirective interface.
	/// </summary>
	internal class AspInteropWebHandlerDirective : AspInteropMarkupFileDirective, IAspInteropWebHandlerDirective
	{
		private DocumentDirective handlerDirective;

		public AspInteropWebHandlerDirective(DocumentDirective handlerDirective) : base(handlerDirective)
		{
			this.handlerDirective = handlerDirective;
		}
	}
}
