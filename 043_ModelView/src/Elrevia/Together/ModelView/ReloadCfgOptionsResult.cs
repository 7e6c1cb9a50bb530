namespace Elrevia.Together.ModelView {
	// ################################################
	/// <summary>
	/// Summary description for ReloadCfgOptionsResult.
	/// </summary>
	enum ReloadCfgOptionsResult {
		/// <summary>
		/// The value starts at 1, so a default-initialised value of this type is not NeedUpdate.
		/// </summary>
		NeedUpdate	=	1
	}
}
