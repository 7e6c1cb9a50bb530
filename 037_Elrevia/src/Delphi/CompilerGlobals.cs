/*
 * Declares the host operations that Compiler's static methods forward to through
 * Compiler.CompilerGlobalsInstance, to be implemented by a subclass. From Compiler, Lock and
 * UnLock are reached only on a thread's outermost Compiler.Lock and its matching Compiler.UnLock.
 */
using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
	public abstract class CompilerGlobals
	{
		protected internal abstract void SetKibitzedSinceCompiled([MarshalAs(UnmanagedType.LPWStr)] string filename);

		protected internal abstract void GetCompilerOptions(string filename, ref string options, ref int compState);

		protected internal abstract bool IsDebuggerRunning();

		protected internal abstract bool IsBackgroundCompileActive();

		protected internal abstract bool IsCodeInsightActive();

		protected internal abstract void Lock();

		protected internal abstract void UnLock();

		protected internal abstract bool MainThreadRequest();

		protected internal abstract void ShowFileInEditor([MarshalAs(UnmanagedType.LPWStr)] string SFileName, int LineNum, bool AddHistory);
	}
}
