namespace ZaldeTix.Provider{
  using ZaldeTix.Common;
  /// <summary>
	/// Represents the delegate that is called when an error is generated during an update operation. 
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A BdpUpdateErrorEventArgs that contains the event data.</param>
  public delegate void BdpUpdateErrorEventHandler(object sender, BdpUpdateErrorEventArgs e);
}
