/*
 * Exposes an IDesignerSelections list through one read-only property.
 */
using System.ComponentModel;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.Interop
{
	public interface IGetDesignerSelections
	{
		[Browsable(false)]
		IDesignerSelections DesignerSelections { get; }
	}
}
