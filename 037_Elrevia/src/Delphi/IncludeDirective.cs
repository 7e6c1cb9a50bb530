namespace Elrevia.Delphi
{
    #region IncludeDirective Class
    /// <summary>
    /// Represents an included file.
    /// </summary>
	internal class IncludeDirective : Directive
	{
        /// <summary>
        /// The file name argument is not stored; no state is kept from it.
        /// </summary>
        internal IncludeDirective(string fileName)
        {
        }
	}
	#endregion IncludeDirective Class
}
