/// <summary>
/// Parameterless callback that produces a string when it is called.
/// </summary>
internal delegate string TextProvider();
