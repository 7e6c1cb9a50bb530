namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// The properties of a diagram element, whatever their name, kept on its design element (057):
	/// the base of the performers in 086, 052, 047 and 078 that check or compute some names and
	/// hand the rest to base.GetValue/CanSetValue/SetValue (DMLinkPropertyPerformer's).
	/// </summary>
	public class PropertiesPerformer : DMLinkPropertyPerformer
	{
	}
}
