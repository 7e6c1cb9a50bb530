/*
 * Declares edge, edge-style and sizing-orientation enums, plus TEdgeBorders, a flags set whose bit
 * per edge is 1 shifted by that TEdgeBorder's ordinal.
 */
namespace Elrevia.Vcl.ToolWin
{

	public enum TEdgeBorder : byte {
		ebLeft , ebTop , ebRight , ebBottom 
		} ;

	[System.Serializable]
	[System.Flags]
	[Elrevia.Delphi.TSetElementType(typeof(TEdgeBorder))]
	public enum TEdgeBorders : byte {
		ebLeft  = 1, ebTop  = 2, ebRight  = 4, ebBottom  = 8
		} ;

	public enum TEdgeStyle : byte {
		esNone , esRaised , esLowered 
		} ;

	public enum TSizingOrientation : byte {
		soNone , soHorizontal , soVertical 
		} ;

}
