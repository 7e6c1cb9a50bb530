/*
 * Base wrapper for a parsed directive: it holds the Directive it was built with and passes the
 * directive's name through unchanged.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropDirective implements the IAspInteropDirective interface.
	/// </summary>
	internal class AspInteropDirective : IAspInteropDirective
	{
		private Directive directive;

		public AspInteropDirective(Directive directive)
		{
			this.directive = directive;
		}

		string IAspInteropDirective.DirectiveName
		{
			get
			{
				return directive.DirectiveName;
			}
		}
	}
}
