/*
 * Draws a drag image onto an untyped Canvas at Point.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("6986FA99-A57D-4ABF-AD17-9BB36010E898")]
	public interface IDragImage
	{
		void DrawImage(object Canvas, [In] TPoint Point);
	}
}
