using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Together.InternalAPI.Inspector
{
	/// <summary>
	/// Summary description for IPropertyManagerEx.
	/// </summary>
	public interface IPropertyManagerEx: IPropertyManager
	{
		/// <summary>
		/// Enables or disables the refreshing of the
		/// Property Editor.
		/// </summary>
		bool IsRefreshEnabled
		{
			// While false, the Property Editor is not refreshed. It should be set back to true
			// after batch changes.
			get;
			set;
		}
	}
}
