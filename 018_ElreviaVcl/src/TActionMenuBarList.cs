using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	/// <summary>
	/// List of action menu bars; entries are read back typed through the Menus indexer.
	/// </summary>
	internal class TActionMenuBarList : TList
	{
	    static TActionMenuBarList()
	    {
	        RuntimeHelpers.RunClassConstructor(typeof(ActnMenus).TypeHandle);
	    }

		[System.Runtime.CompilerServices.IndexerName("Menus"), System.ComponentModel.Browsable(false)]
		public TCustomActionMenuBar this[int Index]
		{
			get
			{
				TCustomActionMenuBar result = this.GetMenu(Index);
				return result;
			}
		}

		internal TCustomActionMenuBar GetMenu([param: System.Runtime.InteropServices.In] int Index)
		{
			// An entry that is not a TCustomActionMenuBar comes back as null instead of throwing.
			TCustomActionMenuBar result = base.get_Items(Index) as TCustomActionMenuBar;
			return result;
		}
	}
}
