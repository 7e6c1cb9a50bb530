/*
 * Visual Basic class renaming, which reuses the .NET worker's alias handling unchanged.
 */
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.plugins.rename
{
	[JavaFlags(32)]
	public class RenameClassVBWorker : RenameClassNetWorker
	{
		[JavaFlags(0)]
		public RenameClassVBWorker(RenameParameters parameters) : base(parameters)
		{
		}
	}
}
