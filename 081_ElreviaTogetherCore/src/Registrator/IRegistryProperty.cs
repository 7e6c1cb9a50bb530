namespace Elrevia.Together.Core.Registrator
{
	/// <summary>
	/// Summary description for IRegistryProperty.
	/// </summary>
	public interface IRegistryProperty{
		/// <summary>
		/// The value is untyped; callers cast it to the type they expect.
		/// </summary>
		object getValue();

		/// <summary>
		/// The name is typed as object rather than string, so callers must not assume a string.
		/// </summary>
		object getName();
	} 
}
