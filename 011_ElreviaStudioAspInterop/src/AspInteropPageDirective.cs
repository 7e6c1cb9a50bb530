/*
 * Wraps a PageDirective, adding the master-page file setting to the shared directive attributes.
 */
using Elrevia.Studio.AspHost;

namespace Elrevia.Studio.AspInterop
{
	/// <summary>
	/// AspInteropPageDirective implements the IAspInteropPageDirective interface.
	/// </summary>
	internal class AspInteropPageDirective : AspInteropMarkupFileDirective, IAspInteropPageDirective
	{
		private PageDirective pageDirective;

		public AspInteropPageDirective(PageDirective pageDirective) : base(pageDirective)
		{
			this.pageDirective = pageDirective;
		}

		/// <summary>
		/// Read and written on the typed PageDirective field, since the base class keeps only a
		/// DocumentDirective.
		/// </summary>
		string IAspInteropPageDirective.MasterPageFile
		{
			get { return pageDirective.MasterPageFile; }
			set { pageDirective.MasterPageFile = value; }
		}
	}
}
