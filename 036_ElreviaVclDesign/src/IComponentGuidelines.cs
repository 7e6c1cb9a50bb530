/*
 * Exposes a read-only indexed list of TDesignerGuideType values with Count, and pairs each Index
 * with an integer from GetDesignerGuideOffset.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("237413D7-F6B8-4B8D-B581-3CDC320CE854")]
	public interface IComponentGuidelines
	{
		[Browsable(false)]
		int Count { get; }
		
		[Browsable(false)]
		[IndexerName("DesignerGuideTypes")]
		TDesignerGuideType this[int Index] { get; }
		
		int GetDesignerGuideOffset(int Index);
	}
}
