using System.ComponentModel;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.ExtCtrls
{
	/// <summary>
	/// A stack of pages (TPage) of which one shows at a time (no file held it; written from its
	/// page list's, its pages' and the ExtCtrls unit's calls).
	/// </summary>
	public partial class TNotebook : TCustomControl
	{
		/// <summary>The pages in order; the page list and the form reader add to it.</summary>
		internal TList FPageList = new TList();
		internal int FPageIndex = -1;

		/// <summary>The page list under the name the ExtCtrls unit reads.</summary>
		internal TList awm { get { return FPageList; } }

		/// <summary>The pages as a string list: each page's caption, the page as its object.</summary>
		internal TStrings FAccess;

		public TNotebook(Component AOwner) : base(AOwner)
		{
			FAccess = new TPageAccess(FPageList, this);
		}

		public TStrings Pages { get { return FAccess; } }

		/// <summary>
		/// The page that shows: setting it shows that page and hides the one before; an index
		/// outside the pages changes nothing.
		/// </summary>
		public int PageIndex
		{
			get { return FPageIndex; }
			set
			{
				if (value < 0 || value >= FPageList.Count || value == FPageIndex)
					return;
				((TPage)FPageList[value]).Visible = true;
				if (FPageIndex >= 0 && FPageIndex < FPageList.Count)
					((TPage)FPageList[FPageIndex]).Visible = false;
				FPageIndex = value;
			}
		}
	}
}

namespace Elrevia.Vcl.ExtCtrls
{
	internal partial class TPageAccess
	{
		/// <summary>The notebook whose pages the list stands for.</summary>
		internal TNotebook FNotebook;
	}
}
