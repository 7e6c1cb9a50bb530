/*
 * Declares callback delegates, small interfaces, a struct of working fields and enums, including a
 * flags set whose bits mirror a separate element enum.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Elrevia.Delphi
{
	public delegate string TVCLGetClassName(Type AType, string ASuggestedName);
	public delegate void TVCLFreeNotify(object AInstance);
	public delegate void TVCLInitLocaleOverride();
	public delegate void _FinalizeHandler();
	
	/// <summary>
	/// Auto layout lets the runtime reorder these fields, so this struct has no fixed memory layout
	/// for native code.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct FloatConversionLocals
	{
		// Fields
		public double LDouble;
		
		public double LResult;
		
		public int Digit;
		public int I;
		public int K;
		public int Len;
		public string S;
	}
	
	public enum TTextLineBreakStyle: byte
	{
		tlbsLF = 0,
		tlbsCRLF = 1
	}
	
	/// <summary>
	/// Each flag is 1 shifted left by the matching TPackageFlag ordinal; for example, pf_RunOnly
	/// has ordinal 2 and so value 4.
	/// </summary>
	[Flags()]
	[Serializable()]
	[TSetElementType(typeof(TPackageFlag))]
	public enum TPackageFlags: byte
	{
		pf_NeverBuild = 1,
		pf_DesignOnly = 2,
		pf_RunOnly = 4,
		pfDuplicateEnable = 8
	}
	
	[TInt32Subrange(-2147483648, 2147483647, typeof(WordBool))]
	[TSubrange()]
	public enum WordBool: short
	{
		MinValue = 0,
		/// <summary>
		/// As a short, -1 sets all 16 bits, so true is all bits on and false is zero.
		/// </summary>
		MaxValue = -1
	}
	
	[TInt32Subrange(-2147483648, 2147483647, typeof(ByteBool))]
	[TSubrange()]
	public enum ByteBool: sbyte
	{
		MinValue = 0,
		/// <summary>
		/// As an sbyte, -1 sets all 8 bits.
		/// </summary>
		MaxValue = -1
	}
	
	public interface IFreeNotify
	{
		void BeforeFree();
	}
	
	public interface IProxySystemSupport
	{
		bool GetMethodAddress([TAliasType(typeof(TClass))] ClassReference AClass, [In] string AName, out MemberInfo ACode);
	}
	
	public interface ITextDeviceFactory
	{
		int Open(Text t, ushort Mode);
		int Close(Text t);
	}
	
	public enum TPackageFlag: byte
	{
		pf_NeverBuild = 0,
		pf_DesignOnly = 1,
		pf_RunOnly = 2,
		pfDuplicateEnable = 3
	}
}
