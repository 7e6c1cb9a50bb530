/*
 * Exposes a culture's locale ID, code page and names to COM clients as read-only properties.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.ITE
{
	[Guid("95E7E50C-45A1-4894-93C2-1017D00F3686")]
	[ComVisible(true)]
	public interface IITECultureInfo
	{
		int LCID {get; }
		int CodePage { get; }
		string Name { get; }
		string DisplayName { get; }
	}
}
