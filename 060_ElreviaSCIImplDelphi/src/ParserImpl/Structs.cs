/*
 * Declares parser data types: bit-valued procedure flags, a struct pairing a byte array with an
 * offset and length, and numbered visibility levels. None of them has behavior or shared state.
 */
namespace Elrevia.SCI.Impl.Delphi.ParserImpl
{
	internal enum ProcFlags
	{
		PF_NORMAL   =0x000000,
		PF_CLASSMETHOD  =0x000001,
		PF_FUNC      =0x000002,
		PF_METHOD    =0x000004,

		PF_ABSTRACT  =0x000020,
		PF_SELFPARAM  =0x000040,
		PF_CONSTRUCTOR  =0x000080,
		PF_DESTRUCTOR  =0x000100,
		PF_OVERLOAD  =0x000800,
//group2
		PF_FINAL     =0x040000,
//group3
		PF_BREAK     =0x080000,
		PF_CONTINUE  =0x100000,
		PF_EXIT      =0x200000,
		PF_OPERATOR  = 0x800000,
		PF_TYPEOF    =0x2000000,
		PF_EXCLUDE   =0x3000000,
		PF_INCLUDE   =0x4000000,
		PF_ASSIGNED  =0x5000000,
		PF_PROPERTY  =0x6000000
	};
	internal struct SourcePiece
	{
		public byte[] text;
		public int    offset, length;
	}
	internal enum Visibility
	{
		None	   =	0,
		Private	   =  1,
		Protected  =  2,
		Public	   =  3,
		Published  =  4,
		Automated  =  5,
		StrictPrivate  =6,
		StrictProtected=7,
		/// <summary>
		/// Count is one past StrictProtected, so it equals the eight levels numbered 0 through 7
		/// above it.
		/// </summary>
		Count			=8
	}
}
