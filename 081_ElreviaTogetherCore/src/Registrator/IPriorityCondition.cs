namespace Elrevia.Together.Core.Registrator
{
	/// <summary>
	/// Summary description for IPriorityCondition.
	/// </summary>
	public interface IPriorityCondition: IRegistryCondition {
	    /// <summary>
	    /// Properties weighed when ranking candidates by priority.
	    /// </summary>
	    IRegistryProperty[] RegistryProperties {get;}
	    bool Adjustable {get;}
	    bool Final {get;}

	} //IPriorityCondition interface
} //Elrevia.Together.Core.Registrator namespace
