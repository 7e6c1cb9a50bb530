namespace Elrevia.Studio.Vcl
{
	/// <summary>
	/// The IDE's data services that the .NET data designers ask their service provider for: the
	/// IDE's own connection prompt, which edits an OLE DB connection string in place.
	/// </summary>
	public interface IDbInteropServices
	{
		void PromptUserForConnection(ref string connectionString);
	}
}
