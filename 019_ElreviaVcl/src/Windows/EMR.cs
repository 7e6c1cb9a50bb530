/*
 * Declares value types that lay out enhanced-metafile records field by field; every one except
 * tagEMRFORMAT starts with a tagEMR header followed by that record's own parameters. Each struct
 * uses sequential layout with Pack = 1, so fields sit back to back with no padding, and each
 * field's offset is the sum of the sizes before it. Trailing variable data appears either as
 * System.IntPtr fields or, in tagEMRSETPALETTEENTRIES, as a managed array. The three structs that
 * hold an array or a nested value with its own DeepCopy pair an __Initialize__ method with a short
 * copy method, because copying a struct duplicates only references.
 */
using Elrevia.Delphi;
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Windows
{
	using System;
	using Elrevia.Delphi;

	/// <summary>
	/// With Pack = 1 the record is the header size plus 4 bytes, since iMode follows the header
	/// with no gap.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSELECTCLIPPATH*/]
	public struct tagEMRSELECTCLIPPATH
	{
		public tagEMR emr;
		public uint iMode;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETMITERLIMIT*/]
	public struct tagEMRSETMITERLIMIT
	{
		public tagEMR emr;
		/// <summary>
		/// Single-precision float, so it takes 4 bytes immediately after the header, the same width
		/// as the uint fields around it.
		/// </summary>
		public float eMiterLimit;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRRESTOREDC*/]
	public struct tagEMRRESTOREDC
	{
		public tagEMR emr;
		/// <summary>
		/// Signed, unlike the uint parameters in the neighbouring records, so this field can carry
		/// negative values.
		/// </summary>
		public int iRelative;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETARCDIRECTION*/]
	public struct tagEMRSETARCDIRECTION
	{
		public tagEMR emr;
		public uint iArcDirection;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETMAPPERFLAGS*/]
	public struct tagEMRSETMAPPERFLAGS
	{
		public tagEMR emr;
		public uint dwFlags;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETTEXTCOLOR*/]
	public struct tagEMRSETTEXTCOLOR
	{
		public tagEMR emr;
		public uint crColor;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSELECTOBJECT*/]
	public struct tagEMRSELECTOBJECT
	{
		public tagEMR emr;
		public uint ihObject;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETCOLORSPACE*/]
	public struct tagEMRSETCOLORSPACE
	{
		public tagEMR emr;
		public uint ihCS;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSELECTPALETTE*/]
	public struct tagEMRSELECTPALETTE
	{
		public tagEMR emr;
		public uint ihPal;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRRESIZEPALETTE*/]
	public struct tagEMRRESIZEPALETTE
	{
		public tagEMR emr;
		public uint ihPal;
		/// <summary>
		/// Two consecutive uints, so the record is the header size plus 8 bytes, with cEntries
		/// starting 4 bytes after ihPal.
		/// </summary>
		public uint cEntries;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETPALETTEENTRIES*/]
	public struct tagEMRSETPALETTEENTRIES
	{
		/// <summary>
		/// A default struct leaves aPalEntries null; this gives it a one-element array so element 0
		/// can be read or written right away.
		/// </summary>
		public void __Initialize__()
		{
			aPalEntries = new tagPALETTEENTRY[1];
		}

		public tagEMR emr;
		public uint ihPal;
		public uint iStart;
		public uint cEntries;
		/// <summary>
		/// Holds a managed array reference, not inline entries, so assigning the struct to another
		/// variable leaves both copies pointing at the same array.
		/// </summary>
		public tagPALETTEENTRY[] aPalEntries;

		/// <summary>
		/// Array.Clone builds a new array of the same length with the same elements. For example,
		/// after b = a and b.qi(), setting b.aPalEntries[0] no longer changes a.aPalEntries[0]. If
		/// aPalEntries is still null this throws NullReferenceException, so __Initialize__ or an
		/// explicit assignment must come first.
		/// </summary>
		public void qi()
		{
			aPalEntries = (tagPALETTEENTRY[]) aPalEntries.Clone();
		}
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETCOLORADJUSTMENT*/]
	public struct tagEMRSETCOLORADJUSTMENT
	{
		public tagEMR emr;
		public tagCOLORADJUSTMENT ColorAdjustment;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRGDICOMMENT*/]
	public struct tagEMRGDICOMMENT
	{
		public tagEMR emr;
		public uint cbData;
		/// <summary>
		/// System.IntPtr is 4 bytes in a 32-bit process and 8 in a 64-bit one, so this struct's
		/// size differs between them; the field holds an address value, not the comment bytes.
		/// </summary>
		public System.IntPtr Data;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMREOF*/]
	public struct tagEMREOF
	{
		public tagEMR emr;
		public uint nPalEntries;
		public uint offPalEntries;
		/// <summary>
		/// The three uints after the header make the record the header size plus 12 bytes.
		/// </summary>
		public uint nSizeLast;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRLINETO*/]
	public struct tagEMRLINETO
	{
		public tagEMR emr;
		public TPoint ptl;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMROFFSETCLIPRGN*/]
	public struct tagEMROFFSETCLIPRGN
	{
		public tagEMR emr;
		public TPoint ptlOffset;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRFILLPATH*/]
	public struct tagEMRFILLPATH
	{
		public tagEMR emr;
		public TRect rclBounds;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMREXCLUDECLIPRECT*/]
	public struct tagEMREXCLUDECLIPRECT
	{
		public tagEMR emr;
		public TRect rclClip;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETVIEWPORTORGEX*/]
	public struct tagEMRSETVIEWPORTORGEX
	{
		public tagEMR emr;
		public TPoint ptlOrigin;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETVIEWPORTEXTEX*/]
	public struct tagEMRSETVIEWPORTEXTEX
	{
		public tagEMR emr;
		public TSize szlExtent;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSCALEVIEWPORTEXTEX*/]
	public struct tagEMRSCALEVIEWPORTEXTEX
	{
		public tagEMR emr;
		/// <summary>
		/// Four signed ints, 16 bytes after the header, stored as x numerator, x denominator, y
		/// numerator, y denominator in that order.
		/// </summary>
		public int xNum;
		public int xDenom;
		public int yNum;
		public int yDenom;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETWORLDTRANSFORM*/]
	public struct tagEMRSETWORLDTRANSFORM
	{
		public tagEMR emr;
		public tagXFORM xform;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRMODIFYWORLDTRANSFORM*/]
	public struct tagEMRMODIFYWORLDTRANSFORM
	{
		public tagEMR emr;
		public tagXFORM xform;
		/// <summary>
		/// iMode follows the whole embedded tagXFORM, so its offset depends on that type's size.
		/// </summary>
		public uint iMode;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRSETPIXELV*/]
	public struct tagEMRSETPIXELV
	{
		public tagEMR emr;
		public TPoint ptlPixel;
		public uint crColor;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMREXTFLOODFILL*/]
	public struct tagEMREXTFLOODFILL
	{
		public tagEMR emr;
		public TPoint ptlStart;
		public uint crColor;
		public uint iMode;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRELLIPSE*/]
	public struct tagEMRELLIPSE
	{
		public tagEMR emr;
		public TRect rclBox;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRROUNDRECT*/]
	public struct tagEMRROUNDRECT
	{
		public tagEMR emr;
		public TRect rclBox;
		public TSize szlCorner;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRARC*/]
	public struct tagEMRARC
	{
		public tagEMR emr;
		public TRect rclBox;
		public TPoint ptlStart;
		public TPoint ptlEnd;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRANGLEARC*/]
	public struct tagEMRANGLEARC
	{
		public tagEMR emr;
		public TPoint ptlCenter;
		public uint nRadius;
		/// <summary>
		/// Both angles are 4-byte floats placed after nRadius, so they start 4 and 8 bytes past the
		/// end of nRadius.
		/// </summary>
		public float eStartAngle;
		public float eSweepAngle;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRPOLYLINE*/]
	public struct tagEMRPOLYLINE
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint cptl;
		/// <summary>
		/// The count is a plain uint stored before the pointer; neither field is checked against
		/// the other here.
		/// </summary>
		public System.IntPtr aptl;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRPOLYLINE16*/]
	public struct tagEMRPOLYLINE16
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint cpts;
		/// <summary>
		/// Same field shapes and order as tagEMRPOLYLINE, so the two structs have identical sizes;
		/// only the field names differ.
		/// </summary>
		public System.IntPtr apts;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRPOLYDRAW*/]
	public struct tagEMRPOLYDRAW
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint cptl;
		public System.IntPtr aptl;
		/// <summary>
		/// Two pointer-sized fields at the end: 8 bytes together in a 32-bit process, 16 in a
		/// 64-bit one.
		/// </summary>
		public System.IntPtr abTypes;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRPOLYDRAW16*/]
	public struct tagEMRPOLYDRAW16
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint cpts;
		public System.IntPtr apts;
		public System.IntPtr abTypes;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRPOLYPOLYLINE*/]
	public struct tagEMRPOLYPOLYLINE
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint nPolys;
		public uint cptl;
		/// <summary>
		/// aPolyCounts comes before aptl, so the point pointer is always the last field.
		/// </summary>
		public System.IntPtr aPolyCounts;
		public System.IntPtr aptl;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRPOLYPOLYLINE16*/]
	public struct tagEMRPOLYPOLYLINE16
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint nPolys;
		public uint cpts;
		public System.IntPtr aPolyCounts;
		public System.IntPtr apts;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRINVERTRGN*/]
	public struct tagEMRINVERTRGN
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint cbRgnData;
		public System.IntPtr RgnData;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRFILLRGN*/]
	public struct tagEMRFILLRGN
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint cbRgnData;
		/// <summary>
		/// ihBrush sits between cbRgnData and RgnData, so RgnData's offset here is 4 bytes later
		/// than in tagEMRINVERTRGN.
		/// </summary>
		public uint ihBrush;
		public System.IntPtr RgnData;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRFRAMERGN*/]
	public struct tagEMRFRAMERGN
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint cbRgnData;
		public uint ihBrush;
		/// <summary>
		/// szlStroke pushes RgnData further back again, past the size of one TSize.
		/// </summary>
		public TSize szlStroke;
		public System.IntPtr RgnData;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRGRADIENTFILL*/]
	public struct tagEMRGRADIENTFILL
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint nVer;
		public uint nTri;
		public uint ulMode;
		/// <summary>
		/// Ver follows three uints, so it starts 12 bytes after the end of rclBounds.
		/// </summary>
		public System.IntPtr Ver;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMREXTSELECTCLIPRGN*/]
	public struct tagEMREXTSELECTCLIPRGN
	{
		public tagEMR emr;
		public uint cbRgnData;
		public uint iMode;
		public System.IntPtr RgnData;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMREXTTEXTOUTA*/]
	public struct tagEMREXTTEXTOUTA
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint iGraphicsMode;
		public float exScale;
		public float eyScale;
		/// <summary>
		/// The text record is embedded by value, so its fields follow eyScale directly with no
		/// pointer in between.
		/// </summary>
		public tagEMRTEXT emrtext;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRPOLYTEXTOUTA*/]
	public struct tagEMRPOLYTEXTOUTA
	{
		public tagEMR emr;
		public TRect rclBounds;
		public uint iGraphicsMode;
		public float exScale;
		public float eyScale;
		/// <summary>
		/// Signed int, unlike the uint counts used elsewhere in this file.
		/// </summary>
		public int cStrings;
		public System.IntPtr aemrtext;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMREXTCREATEFONTINDIRECTW*/]
	public struct tagEMREXTCREATEFONTINDIRECTW
	{
		/// <summary>
		/// Hands off to elfw's own __Initialize__, so the nested font value is prepared together
		/// with the record.
		/// </summary>
		public void __Initialize__()
		{
			elfw.__Initialize__();
		}

		public tagEMR emr;
		public uint ihFont;
		public tagEXTLOGFONTW elfw;

		/// <summary>
		/// Calls DeepCopy on elfw and discards any return value, so any effect comes from DeepCopy
		/// acting on elfw itself.
		/// </summary>
		public void qj()
		{
			elfw.DeepCopy();
		}
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRCREATEPALETTE*/]
	public struct tagEMRCREATEPALETTE
	{
		public tagEMR emr;
		public uint ihPal;
		public tagLOGPALETTE lgpl;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRCREATECOLORSPACE*/]
	public struct tagEMRCREATECOLORSPACE
	{
		public tagEMR emr;
		public uint ihCS;
		public tagLOGCOLORSPACEW lcs;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRCREATEPEN*/]
	public struct tagEMRCREATEPEN
	{
		public tagEMR emr;
		public uint ihPen;
		public tagLOGPEN lopn;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMREXTCREATEPEN*/]
	public struct tagEMREXTCREATEPEN
	{
		public void __Initialize__()
		{
			// Same pattern as tagEMREXTCREATEFONTINDIRECTW: initialization is delegated to the
			// nested elp value.
			elp.__Initialize__();
		}

		public tagEMR emr;
		public uint ihPen;
		/// <summary>
		/// ihPen and the four offset and size uints take 20 bytes, so elp begins 20 bytes after the
		/// header.
		/// </summary>
		public uint offBmi;
		public uint cbBmi;
		public uint offBits;
		public uint cbBits;
		public tagEXTLOGPEN elp;

		public void qk()
		{
			// Calls DeepCopy on elp and discards any return value, as qj does for elfw.
			elp.DeepCopy();
		}
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRCREATEBRUSHINDIRECT*/]
	public struct tagEMRCREATEBRUSHINDIRECT
	{
		public tagEMR emr;
		public uint ihBrush;
		public tagLOGBRUSH lb;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRFORMAT*/]
	public struct tagEMRFORMAT
	{
		/// <summary>
		/// The only struct here without a tagEMR header: four uints, 16 bytes in total.
		/// </summary>
		public uint dSignature;
		public uint nVersion;
		public uint cbData;
		public uint offData;
	}

	[System.Runtime.InteropServices.StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)/*tagEMRGLSRECORD*/]
	public struct tagEMRGLSRECORD
	{
		/// <summary>
		/// Same layout as tagEMRGDICOMMENT (header, uint, IntPtr), so both have the same size in a
		/// given process.
		/// </summary>
		public tagEMR emr;
		public uint cbData;
		public System.IntPtr Data;
	}
}
