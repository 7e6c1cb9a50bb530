namespace ZaldeTix.Provider{
  /// <summary>
	/// Specifies what kind of BDP tracing should be performed.
	/// </summary>
	public enum TraceLevel{
    /// <summary>
		/// no tracing
		/// </summary>
    None = 0,
    /// <summary>
	  /// normal tracing
		/// </summary>
    Normal = 1,
    /// <summary>
		/// debug tracing
		/// </summary>
    Debug = 2,
  }
}
