/*
 * Routes a Text device to the printer. TPrinterTextFactory.Open accepts only mode 55218 and
 * attaches a TPrinterWriter. Constructing that writer starts a document on printerInstance. Each
 * Write overload forwards its characters to PrnString, WriteLine calls NewLine, and both receive
 * the same PrnRec by reference. Closing the writer ends the document, and the factory's Close
 * detaches reader and writer and sets mode 55216.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Printers;
using RTLConsts = Elrevia.Vcl.RTLConsts;
using System.IO;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Printers
{
[StructLayout(LayoutKind.Auto)]
internal struct PrnRec
{
public TPoint Cur;
public TPoint Finish;
public int Height;
}
}

namespace Elrevia.Vcl.Printers {
internal partial class TPrinterTextFactory : ITextDeviceFactory
{
	/// <summary>
	/// Any mode other than 55218 returns 102 and leaves t unchanged.
	/// </summary>
	public int Open(Text t, UInt16 Mode) 
	{
		if (Mode == 55218) 
		{
			t.Reader = null;
			t.Writer = new TPrinterWriter();
			t.Mode = 55218;
			return 0;
		}
		return 102;
	}
	
	/// <summary>
	/// Always succeeds and resets t to mode 55216 with no reader or writer.
	/// </summary>
	public int Close(Text t) 
	{
		t.Reader = null;
		t.Writer = null;
		t.Mode = 55216;
		return 0;
	}
		
	public void Free()
	{
		TObjectHelper.Free((Object) this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName((TClass) Self);
	}

	public static bool ClassNameIs(MetaClass Self, [In]string Name)
	{
		return TObjectHelper.ClassNameIs((TClass) Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent((TClass) Self);
	}

	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo((TClass) Self);
	}

	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom((TClass) Self, AClass);
	}

	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In]string AName)
	{
		return TObjectHelper.MethodAddress((TClass) Self, AName);
	}

	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName((TClass) Self, ACode);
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

namespace Elrevia.Vcl.Printers {
internal class TPrinterWriter : TextWriter
{
	/// <summary>
	/// Passed by ref to PrnString and NewLine, so they advance the position and line height across
	/// calls.
	/// </summary>
	internal Printers.PrnRec Rec;
	
	public TPrinterWriter()
	{
		Elrevia.Vcl.Printers.Unit.printerInstance.BeginDoc();
		// Printing starts at the origin, Finish holds the page width and height as the bounds, and
		// Height stays zero until text is placed.
		Rec.Cur.X = 0;
		Rec.Cur.Y = 0;
		Rec.Finish.X = Elrevia.Vcl.Printers.Unit.printerInstance.PageWidth;
		Rec.Finish.Y = Elrevia.Vcl.Printers.Unit.printerInstance.PageHeight;
		Rec.Height = 0;
	}

	public override void Close()
	{
		Elrevia.Vcl.Printers.Unit.printerInstance.EndDoc();
	}

	public override System.Text.Encoding Encoding
	{
		get => System.Text.Encoding.ASCII;
	}
	
	public override void Write(char Value) 
	{
		Printers.Unit.PrnString(ref Rec, Value.ToString(), 1);
	}
	
	public override void Write(params char[] buffer) 
	{
		string s = new string(buffer);
		Printers.Unit.PrnString(ref Rec, s, s?.Length ?? 0);
	}

	public override void Write(char[] buffer, int index, int count) 
	{
		string s = new string(buffer, index, count);
		// count is passed as the length, matching the characters copied from buffer at index.
		Printers.Unit.PrnString(ref Rec, s, count);
	}

	public override void Write(string Value) 
	{
		Printers.Unit.PrnString(ref Rec, Value, Value?.Length ?? 0);
	}
		
	public override void WriteLine() 
	{
		Unit.NewLine(ref Rec);
	}
}
}
