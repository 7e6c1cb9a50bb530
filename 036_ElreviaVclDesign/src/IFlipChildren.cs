/*
 * Single call to flip child controls, optionally only selected ones.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("EC71B51F-B812-42B2-865B-44E7819686F7")]
	public interface IFlipChildren
	{
		void FlipChildren(bool SelectedOnly);
	}
}
