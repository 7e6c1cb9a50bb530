namespace Elrevia.Vcl.DockTabSet
{
	using Elrevia.Vcl.Controls;

	/// <summary>
	/// A dock manager that can hand its clients to another dock host (written from its callers: a
	/// dock tab set sets itself as the alternate host of its DestinationDockSite's dock manager, and
	/// null when it lets go of that site).
	/// </summary>
	public interface IAlternateDockHost
	{
		void SetAlternateDockHost(TWinControl AHost);
	}
}
