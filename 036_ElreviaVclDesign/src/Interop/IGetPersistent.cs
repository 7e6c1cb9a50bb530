namespace Elrevia.Vcl.Design.Interop
{
	/// <summary>
	/// Returns the persistent an interop design object wraps.
	/// </summary>
	public interface IGetPersistent
	{
		System.MarshalByRefObject Persistent { get; }
	}
}
