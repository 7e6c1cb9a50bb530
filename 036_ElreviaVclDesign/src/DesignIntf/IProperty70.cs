/*
 * Extends IProperty with a read-only IsDefault flag that is hidden from property grids.
 */
using System.ComponentModel;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IProperty70 : IProperty
	{
		[Browsable(false)]
		bool IsDefault { get; }
	}
}
