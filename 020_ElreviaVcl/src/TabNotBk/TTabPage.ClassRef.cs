using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.TabNotBk
{
	public partial class TTabPage
	{
		/// <summary>
		/// The page's class reference, which the notebook registers so that a form's pages are
		/// made by class name when it is read. No file held it.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class TabPageClassRef : Elrevia.Vcl.Controls.TWinControl.ga
		{
			public static readonly TabPageClassRef Instance = new TabPageClassRef();

			public TabPageClassRef()
			{
				FInstanceTypeHandle = typeof(TTabPage).TypeHandle;
				FClassParent = Elrevia.Vcl.Controls.TWinControl.ga.cla;
			}

			public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TTabPage(AOwner);
			}
		}
	}
}
