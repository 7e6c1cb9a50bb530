namespace ZaldeTix.Provider{
	/// <summary>
	/// Represents the method that handles the ZaldeTix.Provider.BdpDataAdapter.RowUpdating event of a BdpDataAdapter
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A BdpRowUpdatingEventArgs that contains the event data.</param>
  public delegate void BdpRowUpdatingEventHandler(object sender, BdpRowUpdatingEventArgs e);
}
