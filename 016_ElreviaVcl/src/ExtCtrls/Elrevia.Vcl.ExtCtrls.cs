/*
 * THeaderStrings is a TStrings whose items are THeaderSection records (title, width, attached
 * object) kept in the FSections list. Every edit builds new sections through CreateSection and
 * releases old ones through FreeSection. When FHeader is set, an edit also invalidates it, and new
 * titles are measured on its canvas. DefineProperties streams the list as a "Sections" property,
 * and WriteSections and ReadSections share one string format. TDockPos is a record of position,
 * size, row and link fields.
 */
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
 
internal partial class THeaderStrings : TStrings, IDisposable
{
	internal TList FSections;
	protected internal bool Disposed_;
	
	/// <summary>
	/// Each stored string is either a plain title, which gets width 75, or a NUL, decimal width,
	/// NUL, title. For example, "\0120\0Name": i stops at 5 on the second NUL, Copy(s, 2, 3) yields
	/// "120", and Delete(ref s, 1, 5) leaves "Name".
	/// </summary>
	internal void ReadSections(TReader Reader)
	{
		Reader.ReadListBegin();
		Clear();
		while (!Reader.EndOfList())
		{
			string s;
			int n = 75;
			int i = 1;
			s = Reader.ReadString();
			if (s[0] == (char) 0)
			{
				do
				{
					i = i + 1;
				}
				while (!(i > (s?.Length ?? 0) || s[i - 1] == (char) 0));
				// A width that does not parse as an integer falls back to 75.
				n = Elrevia.Vcl.Units.SysUtils.StrToIntDef(Delphi.Units.System.Copy(s, 2, i - 2), 75);
				Delphi.Units.System.Delete(ref s, 1, i);
			}
			// Appends at index Count, so sections keep their stream order.
			FSections.Expand().Insert(FSections.Count, Unit.CreateSection(s, n, null));
		}
		Reader.ReadListEnd();
	}
	
	internal void WriteSections(TWriter Writer)
	{
		Writer.WriteListBegin();
		int stop = Count - 1;
		for (int i = 0; i <= stop; i++)
		{
			THeaderSection hs = FSections[i] as THeaderSection;
			// Produces exactly the NUL-width-NUL-title form that ReadSections parses back.
			Writer.WriteString(Elrevia.Vcl.Units.SysUtils.Format("\0%d\0%s", new object[]{hs.Width, hs.Title}));
		}
		Writer.WriteListEnd();
	}
	
	protected internal virtual void DefineProperties(TFiler Filer)
	{
		// The base properties are defined only when reading. The last argument makes Sections
		// written only when the list is non-empty.
		if (Filer as TReader != null)
			TPersistentHelper.DefineProperties(this, Filer);
		Filer.DefineProperty("Sections", ReadSections, WriteSections, Count > 0);
	}
	
	public override string Get(int Index)
	{
		return (FSections[Index] as THeaderSection).Title;
	}
	
	public override int Count
	{
		get { return FSections.Count; }
	}
	
	public override object GetObject(int Index)
	{
		return (FSections[Index] as THeaderSection).FObject;
	}
	
	/// <summary>
	/// Replacing a title re-measures it as TextWidth + 8, or 75 without a header. The old object is
	/// carried into the new section, and the old section is freed only after the new one is stored.
	/// </summary>
	public override void Put(int Index, string S)
	{
		THeaderSection hs = FSections[Index] as THeaderSection;
		int width;
		if (FHeader != null)
			width = FHeader.Canvas.TextWidth(S) + 8;
		else
			width = 75;
		FSections[Index] = Unit.CreateSection(S, width, hs.FObject);
		Unit.FreeSection(hs);
		if (FHeader != null)
			FHeader.Invalidate();
	}
	
	public override void PutObject(int Index, object AObject)
	{
		(FSections[Index] as THeaderSection).FObject = AObject;
		if (FHeader != null)
			FHeader.Invalidate();
	}

	protected override void SetUpdateState(bool Updating)
	{
		if (FHeader != null)
        {
            // While updating, wParam is 0 and header drawing is switched off. When updating ends,
            // wParam is 1 and Refresh repaints the changes batched in the meantime.
            Windows.Unit.SendMessage(FHeader.Handle, /*WM_SETREDRAW*/11, (int)(( !Updating ? 1 : 0)), 0);
			if (!Updating)
				FHeader.Refresh();
		}
	}

	public THeaderStrings()
	{
		FSections = new TList();
	}	

	/// <summary>
	/// Clear frees every section before the list itself is released and nulled. Disposed_ makes any
	/// later call do nothing.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			if (FSections != null)
			{
				Clear();
				Object tempObj = FSections as Object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempObj);
				FSections = (TList) tempObj;
			}
			Disposed_ = true;
		}
	}
	
	/// <summary>
	/// Sections are reused only when their titles match the source in order; for those, the width
	/// and object are kept and new ones are measured, or 75 wide without a header. Sections missing
	/// from the source are deleted first, and if an error occurs the partly built list is freed
	/// before the exception is rethrown.
	/// </summary>
	public override void Assign(TStrings Source)
	{
		// Sources that are not a TStrings go to the inherited Assign.
		if (Source as TStrings != null)
		{
			TStrings s = Source as TStrings;
			BeginUpdate();
			try
			{
				TList LList = new TList();
				try
				{
					bool found;
					THeaderSection hs;
					// The loop walks downward, so Delete(i) only shifts items that have already
					// been checked.
					for (int i = FSections.Count - 1; i >= 0; i--)
					{
						string LItem = Get(i);
						found = false;
						int lastSource = (s.Count - 1);
					    for (int j = 0; j <= lastSource; j++)
						{
							found = Elrevia.Vcl.Units.SysUtils.CompareStr(s[j], LItem) == 0;
							if (found)
							    break;
						}
						if (!found)
							Delete(i);
					}
					int I = 0;
					int lastItem = (s.Count - 1);
					for (int i = 0; i <= lastItem; i++)
					{
						if (I < FSections.Count && Elrevia.Vcl.Units.SysUtils.CompareStr(s[i], Get(I)) == 0)
						{
							hs = Unit.CreateSection(Get(I), (FSections[I] as THeaderSection).Width, GetObject(I));
							I++;
						}
						else
							hs = Unit.CreateSection(s[i], FHeader != null ? FHeader.Canvas.TextWidth(s[i]) + 8 : 75, s.GetObject(i));
						LList.Add(hs);
					}
					// Clear frees the old sections, including those whose width and object were
					// copied into LList. Only then is the old list replaced.
					Clear();
					FSections.Free();
					FSections = LList;
					if (FHeader != null)
						FHeader.Invalidate();
				}
				catch (Exception)
				{
					int stop = LList.Count - 1;
					for (int i = 0; i <= stop; i++)
						Unit.FreeSection(LList[i] as THeaderSection);
					LList.Free();
					throw;
				}
			}
			finally
			{
				// Runs even when an exception escapes, keeping EndUpdate paired with BeginUpdate.
				EndUpdate();
			}
		}
		else
			base.Assign(Source);
	}
	
	public override void Delete(int Index)
	{
		// The section is freed before its slot is removed. The indexer reads the slot, so this
		// order is required.
		Unit.FreeSection(FSections[Index] as THeaderSection);
		FSections.Delete(Index);
		if (FHeader != null)
			FHeader.Invalidate();
	}
	
	public override void Insert(int Index, string S)
	{
		int width;
		if (FHeader != null)
			width = FHeader.Canvas.TextWidth(S) + 8;
		else
			width = 75;
		FSections.Expand().Insert(Index, Unit.CreateSection(S, width, null));
		if (FHeader != null)
			FHeader.Invalidate();
	}
	
	/// <summary>
	/// Frees each section and empties the list, but does not invalidate the header.
	/// </summary>
	public override void Clear()
	{
		int LIndex;
		int stop = (FSections.Count - 1);
		if (stop >= 0)
		    for (LIndex = 0; LIndex <= stop; LIndex++)
				Unit.FreeSection(FSections[LIndex] as THeaderSection);
		FSections.Clear();
	}
}

internal partial class THeaderSection
{
	/// <summary>
	/// Attached by PutObject or Insert callers. It is carried over when Put or Assign rebuilds the
	/// section.
	/// </summary>
	public Object FObject;
	/// <summary>
	/// Measured text width plus 8, or 75 when there is no header or when streamed without a width.
	/// This is the number WriteSections stores.
	/// </summary>
	public int Width;
	public string Title;

	public void Free()
	{
		TObjectHelper.Free((Object) this);
	}

	[return: TAliasType(typeof(TClass))]
	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(MetaClass Self, [In]string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static ClassReference ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In]string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
}
}

namespace Elrevia.Vcl.ExtCtrls
{
 

public partial class TDockPos
{
	/// <summary>
	/// Pure data with no behaviour. Parent and SubItem let positions link to other TDockPos
	/// instances, and the Temp fields sit beside Break, Pos, Width and RowCount.
	/// </summary>
	public TRect Insets;
	public bool Visible;
	public bool Break;
	public TPoint Pos;
	public int Width;
	public int Height;
	public int RowCount;
	public int TempRow;
	public TDockPos Parent;
	public TDockPos SubItem;
	public bool TempBreak;
	public TPoint TempPos;
	public int TempWidth;

	public void Free()
	{
		TObjectHelper.Free((Object) this);
	}

	[return: TAliasType(typeof(TClass))]
	public ClassReference ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(MetaClass Self, [In]string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static ClassReference ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In]string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
}
}
