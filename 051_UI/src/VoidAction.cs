/// <summary>
/// Parameterless callback that returns nothing and is run for its effects.
/// </summary>
internal delegate void VoidAction();
