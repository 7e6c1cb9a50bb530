/*
 * A callback type that takes one flag asking for a detailed report.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public delegate void TEnableDemandLoadReportProc(bool Detailed);
}
