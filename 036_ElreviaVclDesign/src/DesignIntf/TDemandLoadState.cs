/*
 * Three demand-load settings, default, disabled and enabled, stored in one byte.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public enum TDemandLoadState : byte
	{
		dlDefault,
		dlDisable,
		dlEnable
	}
}
