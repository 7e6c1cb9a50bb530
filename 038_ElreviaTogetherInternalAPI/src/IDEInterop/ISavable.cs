namespace Elrevia.Together.InternalAPI.IDEInterop
{
	/// <summary>
	/// Summary description for ISavable.
	/// </summary>
	public interface ISavable
	{
		/// <summary>
		/// Lets an object be saved without the caller knowing its type.
		/// </summary>
		void Save();
	}
}
