/*
 * Exposes to COM two parameterless methods that increment separate error and warning counts.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common
{
	[ComVisible(true)]
	[Guid("CD28592C-E687-4b17-9999-845E206B4D48")]
	public interface ITaskErrorCounts
	{
		void IncErrorCount();
		void IncWarningCount();
	};
}
