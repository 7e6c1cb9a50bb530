// The web form designer (Elrevia.Studio.AspDesigner, missing from the parts), as the services
// of this part that are built ask it.
namespace Elrevia.Studio.AspDesigner
{
    /// <summary>The web form designer, as the services around it ask it.</summary>
    public interface IElreviaWebFormDesigner
    {
        /// <summary>True while the designer loads its page.</summary>
        bool Loading { get; }
    }
}
