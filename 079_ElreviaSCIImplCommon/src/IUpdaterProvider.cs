/*
 * Hands out an IFileUpdater, and Write's type and reference rename methods take this provider.
 */
namespace Elrevia.SCI.Impl.Common 
{
	public interface IUpdaterProvider
	{
		IFileUpdater GetUpdater();
	}
}
