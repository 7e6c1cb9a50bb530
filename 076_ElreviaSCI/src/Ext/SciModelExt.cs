namespace Elrevia.SCI.Ext
{
	/// <summary>
	/// Marks a model implementation (SciModelImpl, ClsModel) that re-parses changed sources on
	/// request.
	/// </summary>
	public interface SciModelExt
	{
		void SynchronizeSource();
	}
}
