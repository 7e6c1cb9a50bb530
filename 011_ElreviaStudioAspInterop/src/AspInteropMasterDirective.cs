/*
 * Wraps a MasterDirective; attribute access comes entirely from the shared markup-directive base,
 * with a typed reference kept here.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropMasterDirective implements the IAspInteropMasterDirective interface.
	/// </summary>
	internal class AspInteropMasterDirective : AspInteropMarkupFileDirective, IAspInteropMasterDirective
	{
		private MasterDirective masterDirective;

		public AspInteropMasterDirective(MasterDirective masterDirective) : base(masterDirective)
		{
			this.masterDirective = masterDirective;
		}
	}
}
