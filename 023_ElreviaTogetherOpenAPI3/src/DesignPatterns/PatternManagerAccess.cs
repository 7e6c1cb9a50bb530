using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.OpenAPI3.DesignPatterns
{
	/// <summary>
	/// <code>PatternManagerAccess</code> is used to provide access to a service embodying the Design Patterns Management services.
	///	It is the standard consumer entry point into DPM services.
	/// </summary>
	/// <remarks>
	/// This is the singleton manager which handles all design patterns that are available in the 
	/// <i>Together IDE</i>.
	/// </remarks>
	public class PatternManagerAccess
	{
		/// <summary>This property is the standard entry point into IPatternManager services.</summary>
		/// <value>
		/// Service which manage a design patterns management and provides access to stored instances of design 
		/// patterns.
		/// </value>
		public static IPatternManager Manager
		{
			// This is not cached and returns null until the pattern manager service is registered.
			get { return (ServiceProvider.ServiceProvider.Instance.GetService(typeof(IPatternManager)) as IPatternManager); }
		}
	}
}
