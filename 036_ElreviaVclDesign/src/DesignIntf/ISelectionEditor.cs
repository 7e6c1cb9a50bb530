/*
 * A contract for editor verbs over a selection: count them, name each by index, adjust its menu
 * item, run it on a selection list, and report required units through a callback.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignMenus;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface ISelectionEditor
	{
		void ExecuteVerb(int Index, [In] IDesignerSelections List);
		string GetVerb(int Index);
		int GetVerbCount();
		void PrepareItem(int Index, [In] IMenuItem AItem);
		void RequiresUnits(TGetStrProc Proc);
	}
}
