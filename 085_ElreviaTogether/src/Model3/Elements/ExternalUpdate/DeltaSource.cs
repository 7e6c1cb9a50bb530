using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.ExternalUpdate
{
	/// <summary>
	/// Interface for updating (delta delivery).
	/// </summary>
	public interface DeltaSource
	{
		/// <returns>All changed elements.</returns>
		IdEnumeration changedElements();

		/// <returns>All deleted elements.</returns>
		IdEnumeration deletedElements();

		/// <returns>All added elements.</returns>
		IdEnumeration addedElements();
	}
}
