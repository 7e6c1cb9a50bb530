namespace Elrevia.Studio.Interop
{
	/// <summary>
	/// The build output level the IDE passes to a build, from nothing to everything.
	/// </summary>
	public enum BuildVerbosity
	{
		bvSilent,
		bvQuiet,
		bvTerse,
		bvNormal,
		bvDetailed,
		bvDiagnostic
	}
}
