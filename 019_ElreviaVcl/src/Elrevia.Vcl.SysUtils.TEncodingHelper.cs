/*
 * Detects a byte-order mark at the start of a buffer and returns how many leading bytes it takes.
 * GetBufferEncoding picks an encoding from the preamble when none is given, or checks the given
 * encoding's preamble; StartsWith does the prefix comparison.
 */
using System.Runtime.CompilerServices;

using System;
using System.Text;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

using Elrevia.Vcl;
using Variant = Elrevia.Vcl.Variant;
using TObject = System.Object;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.SysUtils")]
	[TClassHelper(typeof(Encoding))]
	[ComVisible(false)]
	[CLSCompliant(false)]
	public class TEncodingHelper : TClassHelperBase
	{
		[TMethod(38u)]
		public static int GetBufferEncoding([In] byte[] Buffer, ref Encoding AEncoding)
		{
			int result = 0;
			byte[] Preamble;
			if (AEncoding == null)
			{
				if (StartsWith(Buffer, Encoding.Unicode.GetPreamble()))
				{
					AEncoding = Encoding.Unicode;
				}
				
				else 
				{
					if (StartsWith(Buffer, Encoding.BigEndianUnicode.GetPreamble()))
					{
						AEncoding = Encoding.BigEndianUnicode;
					}
					
					else 
					{
						if (StartsWith(Buffer, Encoding.UTF8.GetPreamble()))
						{
							AEncoding = Encoding.UTF8;
						}
						
						else 
						{
							AEncoding = Encoding.Default;
						}
						
					}
					
				}
				
				// The result is the preamble length of the chosen encoding, for example 2 for
				// Encoding.Unicode (FF FE) or 3 for UTF8 (EF BB BF).
				byte[] e2 = AEncoding.GetPreamble();
				result = e2 != null ? e2.Length : 0;
			}
			
			else 
			{
				Preamble = AEncoding.GetPreamble();
				// A caller-supplied encoding is kept even when its preamble is absent; the result
				// then stays 0, meaning no bytes to skip.
				if (StartsWith(Buffer, Preamble))
				{
					result = Preamble != null ? Preamble.Length : 0;
				}
				
			}
			
			return result;
		}
		private static bool StartsWith([In] byte[] Buffer, [In] byte[] Signature)
		{
			bool result = true;
			int e1 = Buffer != null ? Buffer.Length : 0;
			int e3 = Signature != null ? Signature.Length : 0;
			
			// A null or empty Signature matches any buffer, while a Buffer shorter than Signature
			// never matches; the loop is 1-based, hence I - 1.
			if (e1 >= e3)
			{
				for (int I = 1; I <= e3; I++)
				{
					if (Buffer[I - 1] != Signature[I - 1])
					{
						result = false;
						break;
					}
				}
			}
			
			else 
			{
				result = false;
			}
			
			return result;
		}
	}
	
}
