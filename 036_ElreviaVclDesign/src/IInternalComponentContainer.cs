/*
 * Canvas, color and brush of a container, read-only, hidden from the browser and not visible to
 * COM.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[ComVisible(false)]
	[Guid("6D499D46-3074-4404-904D-28E7034B5499")]
	public interface IInternalComponentContainer
	{
		[Browsable(false)]
		TCanvas Canvas
		{
			get;
		}
		
		[Browsable(false)]
		TColor Color
		{
			get;
		}
	
		[Browsable(false)]
		TBrush Brush
		{
			get;
		}
	}
}
