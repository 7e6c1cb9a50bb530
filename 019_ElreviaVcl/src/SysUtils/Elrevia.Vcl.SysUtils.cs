/*
 * Declares a reader-writer lock contract and enums for date order, file name matching, float
 * formatting, multibyte byte kinds and replacement flags.
 */
using System;
using Elrevia.Delphi;
namespace Elrevia.Vcl.SysUtils
{

	public interface IReadWriteSync
	{
		void BeginRead();
		void EndRead();
		bool BeginWrite();
		void EndWrite();
	}

	internal enum TDateOrder : byte
	{
		doMDY = 0,
		doDMY = 1,
		doYMD = 2,
	}

	public enum TFilenameCaseMatch : byte
	{
		mkNone = 0,
		mkExactMatch = 1,
		mkSingleMatch = 2,
		mkAmbiguous = 3,
	}

	public enum TFloatFormat : byte
	{
		ffGeneral = 0,
		ffExponent = 1,
		ffFixed = 2,
		ffNumber = 3,
		ffCurrency = 4,
	}

	public enum TMbcsByteType : byte
	{
		mbSingleByte = 0,
		mbLeadByte = 1,
		mbTrailByte = 2,
	}

	internal enum TReplaceFlag : byte
	{
		rfReplaceAll = 0,
		rfIgnoreCase = 1,
	}

	/// <summary>
	/// Each flag is 1 shifted by its TReplaceFlag ordinal, so rfReplaceAll and rfIgnoreCase
	/// together make 3.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TReplaceFlag))]
	public enum TReplaceFlags : byte
	{
		rfReplaceAll = 1,
		rfIgnoreCase = 2,
	}

}
