/// <summary>
/// Callback with no arguments that returns reference text as a string.
/// </summary>
internal delegate string ReferenceTextProvider();
