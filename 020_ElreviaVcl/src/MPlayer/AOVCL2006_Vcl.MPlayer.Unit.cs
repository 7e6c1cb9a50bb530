/*
 * Declares the player's button kinds, a flag set of those buttons, device capability kinds and two
 * button event delegate types; nothing here runs code.
 */
namespace Elrevia.Vcl.MPlayer
{
	using Elrevia.Delphi;
    using Elrevia.Delphi.System;
	using System;
	using System.Runtime.CompilerServices;
	using Elrevia.Vcl;

	public enum TMPBtnType : byte
	{
		btPlay 	/* = 0 */,
		btPause 	/* = 1 */,
		btStop 	/* = 2 */,
		btNext 	/* = 3 */,
		btPrev 	/* = 4 */,
		btStep 	/* = 5 */,
		btBack 	/* = 6 */,
		btRecord 	/* = 7 */,
		btEject 	/* = 8 */
	}
	
	/// <summary>
	/// Nine buttons need bits up to 256, which is 1 shifted left by ordinal 8, so the set is a
	/// ushort rather than a byte.
	/// </summary>
	[Serializable, System.FlagsAttribute, TSetElementTypeAttribute(typeof(Elrevia.Vcl.MPlayer.TMPBtnType))]
	public enum TButtonSet : ushort
	{
		btPlay = 1,
		btPause = 2,
		btStop = 4,
		btNext = 8,
		btPrev = 16,
		btStep = 32,
		btBack = 64,
		btRecord = 128,
		btEject = 256
	}
	
	public enum TMPDevCaps : byte
	{
		mpCanStep 	/* = 0 */,
		mpCanEject 	/* = 1 */,
		mpCanPlay 	/* = 2 */,
		mpCanRecord 	/* = 3 */,
		mpUsesWindow 	/* = 4 */
	}

	public delegate void EMPPostNotify(object Sender, Elrevia.Vcl.MPlayer.TMPBtnType
		 Button);

	/// <summary>
	/// DoDefault is passed by ref, so the caller sees any value a handler writes to it.
	/// </summary>
	public delegate void EMPNotify(object Sender, Elrevia.Vcl.MPlayer.TMPBtnType Button
		, ref bool DoDefault);
}
