using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// One section of a header control, an item of its sections collection; the unit's event types
	/// hand it to their handlers. No file held it; written from those callers.
	/// </summary>
	public partial class THeaderSection : TCollectionItem
	{
		public THeaderSection(TCollection Collection) : base(Collection)
		{
		}
	}

	/// <summary>
	/// The element of TTBCustomDrawFlags: each flag's bit is 1 shifted left by its ordinal.
	/// </summary>
	public enum TTBCustomDrawFlag : byte
	{
		tbNoEdges,
		tbHiliteHotTrack,
		tbNoOffset,
		tbNoMark,
		tbNoEtchedEffect
	}
}
