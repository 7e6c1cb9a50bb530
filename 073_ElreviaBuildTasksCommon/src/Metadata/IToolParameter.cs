/*
 * Describes one tool input parameter through COM: a name, description and integer type code.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common.Metadata
{
	[Guid("2AC65ACC-4A74-45ae-A01D-D4CB9FF0072F")]
	[ComVisible(true)]
	public interface IToolParameter
	{
		string Name();
		string Description();
		int Type();
	}
}
