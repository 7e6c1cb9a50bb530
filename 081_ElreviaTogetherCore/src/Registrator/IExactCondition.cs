namespace Elrevia.Together.Core.Registrator
{
	/// <summary>
	/// Summary description for IExactCondition.
	/// </summary>
	public interface IExactCondition: IRegistryCondition {
	    /// <summary>
	    /// The values compared for an exact match, typed as object so any registry value kind fits.
	    /// </summary>
	    object[] RegistryValues {get;}

	} //IExactCondition interface
} //Elrevia.Together.Core.Registrator namespace
