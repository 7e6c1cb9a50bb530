/*
 * Exposes an IComponentDesigner through a read-only property hidden from the browser.
 */
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	public interface IGetComponentDesigner
	{
		[Browsable(false)]
		IComponentDesigner ComponentDesigner
		{
			get;
		}
	}
}
