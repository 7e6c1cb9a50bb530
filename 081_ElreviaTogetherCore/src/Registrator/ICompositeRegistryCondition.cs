namespace Elrevia.Together.Core.Registrator
{
	/// <summary>
	/// Summary description for ICompositeRegistryCondition interface.
	/// </summary>
	public interface ICompositeRegistryCondition: IRegistryCondition {
	    /// <summary>
	    /// Set of conditions whose registry values must match exactly.
	    /// </summary>
	    IExactCondition ExactCondition {get;}
        IPriorityCondition PriorityCondition {get;}
        /// <summary>
        /// Check this before reading ExactCondition, since a composite may carry no exact part.
        /// </summary>
        bool HasExactConditions {get;}
        bool HasPriorityConditions {get;}

	} //ICompositeRegistryCondition interface
} //Elrevia.Together.Core.Registrator namespace
