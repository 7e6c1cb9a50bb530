using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Printers
{
	/// <summary>
	/// The text PrnString splits for printing: Text of Len characters, of which the first L are
	/// plain characters not printed yet.
	/// </summary>
	internal struct bz
	{
		public int Len;
		public string Text;
		public int L;
	}

	public partial class EPrinter
	{
		/// <summary>EPrinter's class reference, which its class methods take.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class jw : ClassReference
		{
			public jw() { FInstanceTypeHandle = typeof(EPrinter).TypeHandle; }
		}
	}
}

namespace Elrevia.Vcl.Printers
{
	partial class TPrinterCanvas
	{
		/// <summary>The printer whose device context the canvas draws on.</summary>
		internal TPrinter Printer;

		partial class fy
		{
			internal static fy cky;
		}
	}
}
