/*
 * Exposes an IComponentDesigner through a property hidden from property grids.
 */
using System.ComponentModel;
using Elrevia.Vcl.Design.ComponentDesigner;

namespace Elrevia.Vcl.Design.Interop
{
	public interface IGetComponentDesigner
	{
		[Browsable(false)]
		IComponentDesigner ComponentDesigner { get; }
	}
}
