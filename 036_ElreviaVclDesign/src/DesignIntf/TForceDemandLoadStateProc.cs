/*
 * A callback type that receives a single TDemandLoadState value.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public delegate void TForceDemandLoadStateProc(TDemandLoadState DemandLoadState);
}
