using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Security.Permissions;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using RTLConsts = Elrevia.Vcl.RTLConsts;

namespace Elrevia.Vcl.ExtCtrls
{
 /* TPageAccess */ 
internal partial class TPageAccess : TStrings
{
	internal TList FPages;
	
	public override int Count
	{
		get { return FPages.Count; }
	}
	
	public override string Get(int Index)
	{
		return (FPages[Index] as TPage).Caption;
	}
	public override void Put(int Index, string S)
	{
		(FPages[Index] as TPage).Caption = S;
	}
	
	public override object GetObject(int Index)
	{
		return FPages[Index];
	}	

	protected override void SetUpdateState(bool Updating)
	{
	}

	public TPageAccess(TList APageList, TNotebook ANotebook)
	{
		FPages = APageList;
		FNotebook = ANotebook;
	}

	/// <summary>
	/// Each page is freed before the list is cleared, because the list only holds references to the
	/// pages.
	/// </summary>
	public override void Clear()
	{
		int LIndex;
		int stop = (FPages.Count - 1);
		if (stop >= 0)
		    for (LIndex = 0; LIndex <= stop; LIndex++)
				TObjectHelper.Free(FPages[LIndex] as TPage);
		FPages.Clear();
	}
	
	/// <summary>
	/// After a delete, the notebook always goes back to page 0, and a designer form is marked
	/// modified.
	/// </summary>
	public override void Delete(int Index)
	{
		TObjectHelper.Free(FPages[Index] as TPage);
		FPages.Delete(Index);
        FNotebook.PageIndex = (0);
        if ((TComponentHelper.get_ComponentState(FNotebook) & TComponentState.csDesigning) != 0)
		{
			Forms.TCustomForm Form = Forms.Unit.GetParentForm(FNotebook, true);
			if (Form != null && Form.Designer != null)
				Form.Designer.Modified();
		}
	}

	public override void Insert(int Index, string S)
	{
		TPage Page = new TPage(FNotebook);
        Page.Parent = FNotebook;
		Page.Caption = S;
		FPages.Insert(Index, Page);
        FNotebook.PageIndex = (Index);
		if ((TComponentHelper.get_ComponentState(FNotebook) & TComponentState.csDesigning) != 0)
		{
			Forms.TCustomForm Form = Forms.Unit.GetParentForm(FNotebook, true);
			if (Form != null && Form.Designer != null)
				Form.Designer.Modified();
		}
	}

	/// <summary>
	/// Move swaps the two pages instead of shifting the pages between them; for example, moving 0
	/// to 2 in A,B,C gives C,B,A.
	/// </summary>
	public override void Move(int CurIndex, int NewIndex)
	{
		if (CurIndex != NewIndex)
		{
			Object TempPage = FPages[CurIndex];
			FPages[CurIndex] = FPages[NewIndex];
			FPages[NewIndex] = TempPage;
		}
	}
}
}
