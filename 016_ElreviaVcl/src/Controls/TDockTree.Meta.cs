using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
	public partial class TDockTree
	{
		/// <summary>
		/// TDockTree's class reference (ckz its one instance), as TDockTreeClass and the Controls
		/// unit's DefaultDockTreeClass name it; it makes the dock tree of a dock site.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class fz : ClassReference
		{
			public static readonly fz ckz = new fz();

			public fz()
			{
				FInstanceTypeHandle = typeof(TDockTree).TypeHandle;
			}

			public virtual object Create(TWinControl DockSite)
			{
				return new TDockTree(DockSite);
			}
		}
	}
}
