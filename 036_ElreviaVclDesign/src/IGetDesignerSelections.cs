/*
 * Exposes an IDesignerSelections through a read-only property hidden from the browser.
 */
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	public interface IGetDesignerSelections
	{
		[Browsable(false)]
		IDesignerSelections DesignerSelections
		{
			get;
		}
	}
}
