using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.OpenAPI3.Diagram {
/// <summary>
/// This interface determines the protocol for setting diagram option 
/// for the diagram views.
/// <para/>
/// The setOption method is called when a diagram option is created, when a diagram
/// view is changed, and when the option value "Factory Setting" is selected for
/// the given option in the non-default "Factory Setting" profile.
/// </summary>
public interface IDiagramOptionSetter {
    /// <summary>
    /// The method either initializes the diagram option or restore the original 
    /// value for the given diagram view.
    /// </summary>
    /// <param name="diagram">
    /// A diagram for which the configuration option needs to be modified 
    /// (set to defaults).
    /// Its lifetime is limited to the duration of the call.
    /// </param>
    /// <param name="cfgOpt">The pointer to a diagram configuration option.
    /// <para/> The option can be retrieved by the ConfigOption.getOption method.
    /// Its lifetime is limited to the duration of the call.
    /// </param>
    void setOption(IDiagramService diagram, IConfigOption cfgOpt);
}
}
