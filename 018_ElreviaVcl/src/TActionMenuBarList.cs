using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.ActnMenus
{
	/// <summary>
	/// List of action menu bars (the ActnMenus unit's TMenuList: AddMenuToList, RemoveMenuFromList);
	/// entries are read back typed through the Menus indexer.
	/// </summary>
	internal class TMenuList : Elrevia.Vcl.Classes.TList
	{
	    static TMenuList()
	    {
	        RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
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
			TCustomActionMenuBar result = base[Index] as TCustomActionMenuBar;
			return result;
		}
	}
}
