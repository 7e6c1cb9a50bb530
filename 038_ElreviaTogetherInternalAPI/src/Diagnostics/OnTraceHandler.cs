namespace Elrevia.Together.InternalAPI.Diagnostics
{
	/// <summary>
	/// For handling trace messages in custom plugin classes
	/// </summary>
    public delegate void OnTraceHandler( Log.TraceRecord Trace );
}
