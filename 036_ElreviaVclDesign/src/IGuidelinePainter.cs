/*
 * Collects guide rectangles tagged by TGuideType, with clear and begin and end update calls.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("9266DB44-D85F-4A71-8E31-215CA9E88BFB")]
	public interface IGuidelinePainter
	{
		void Add([In] TRect ARect, TGuideType AGuideType);
		void BeginUpdate();
		void ClearLines();
		void EndUpdate();
	}
}
