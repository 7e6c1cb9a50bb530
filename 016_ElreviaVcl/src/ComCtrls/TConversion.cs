using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// A rich edit's file format converter: it hands the rich edit the bytes it reads from a
	/// stream and writes the bytes the rich edit gives it. The base converter passes them through
	/// unchanged (rich text or plain text as they are); a converter for another format overrides
	/// both and is registered for its file extension (TCustomRichEdit.RegisterConversionFormat).
	/// No per-unit file held it (the flat ComCtrls.ToolBarFlatCopy.cs holds an empty one).
	/// </summary>
	public class TConversion
	{
		/// <summary>Fills Buffer with at most BufSize bytes of Stream; the count read.</summary>
		public virtual int ConvertReadStream(TStream Stream, byte[] Buffer, int BufSize)
		{
			return Stream.Read(ref Buffer, 0, BufSize);
		}

		/// <summary>Writes BufSize bytes of Buffer to Stream; the count written.</summary>
		public virtual int ConvertWriteStream(TStream Stream, byte[] Buffer, int BufSize)
		{
			return Stream.Write(Buffer, 0, BufSize);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>TConversion's class reference: a format names its converter class by it.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class hr : ClassReference
		{
			public static readonly hr cmr = new hr();
			public hr() { FInstanceTypeHandle = typeof(TConversion).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307() { return new TConversion(); }
		}
	}

	/// <summary>The alias of TConversion's class reference.</summary>
	public class TConversionClass : TAliasTypeBase
	{
		public Type GetOriginalType() { return typeof(TConversion.hr); }
	}

	/// <summary>A registered file format: the extension (without its dot) and the converter class for it.</summary>
	public class TConversionFormat
	{
		public TConversion.hr ConversionClass;
		public string Extension;
	}

	public partial class Unit
	{
		/// <summary>The format of a file whose extension no registered format names: passed through unchanged.</summary>
		internal static readonly TConversionFormat dbm = new TConversionFormat { ConversionClass = TConversion.hr.cmr, Extension = "rtf" };
		/// <summary>The registered conversion formats.</summary>
		internal static readonly TList dbn = new TList();

		/// <summary>RegisterConversionFormat: files with AExtension read and write through AConversionClass.</summary>
		internal static void a(string AExtension, TConversion.hr AConversionClass)
		{
			TConversionFormat Format = new TConversionFormat();
			Format.Extension = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase(AExtension);
			Format.ConversionClass = AConversionClass;
			dbn.Add(Format);
		}
	}
}
