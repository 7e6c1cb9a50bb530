using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.OpenAPI3.Diagram {
/// <summary>
/// This interface determines the protocol for reacting on the option selection.
/// <para/>
/// When the user selects the option for which a diagram option handler is registered,
/// the handleOption method is called.
/// </summary>
public interface IDiagramOptionHandler {
    /// <summary>
    /// Handle the notification about the option value change for the current diagram.
    /// </summary>
    /// <param name="diagram">
    /// A proxy diagram for the current diagram view. 
    /// Its lifetime is limited to the duration of the call.
    /// </param>    
    void handleOption(IDiagramService diagram);
}
}
