namespace Elrevia.Together.Core.Registrator
{
	/// <summary>
	/// A registration key for RegistratorImpl: an exact, a priority or a composite condition.
	/// </summary>
	public interface IRegistryCondition {
	} //IRegistryCondition interface
} //Elrevia.Together.Core.Registrator namespace
