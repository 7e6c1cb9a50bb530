namespace ZaldeTix.Provider{
	/// <summary>
	/// Represents the method that handles the ZaldeTix.Provider.BdpDataAdapter.RowUpdated event of a BdpDataAdapter.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A BdpRowUpdatedEventArgs that contains the event data.</param>
  public delegate void BdpRowUpdatedEventHandler(object sender, BdpRowUpdatedEventArgs e);
}
