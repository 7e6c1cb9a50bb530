namespace Elrevia.Together.Ocl.Model.ModelPerformers
{
	/// <summary>
	/// Holds some of the string constants used for OCL values.
	/// </summary>
	internal struct ObjectValueConstants
	{
		/// <summary>
		/// This must match the state name used by ConstraintShape20 for error styling.
		/// </summary>
		public const string OCL_ERRORS = "oclErrors";
	}
}
