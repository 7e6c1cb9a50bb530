namespace Elrevia.Delphi.System {
	/// <summary>
	/// Marks a double that the Pascal source declared as Extended (parameters and results).
	/// </summary>
	[global::System.AttributeUsage(global::System.AttributeTargets.All)]
	public class ExtendedAttribute : global::System.Attribute {
	}
}
