/*
 * Single call that frees the editor group with the given integer.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("8B5614E7-A726-4622-B2A7-F79340B1B78E")]
	public interface IDesignGroupChange
	{
		void FreeEditorGroup(int Group);
	}
}
