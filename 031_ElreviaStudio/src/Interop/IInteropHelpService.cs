namespace Elrevia.Studio.Interop
{
    using System;
	using System.Runtime.InteropServices;

	/// <summary>
    /// Provides methods to access various QUAVABEX help services.
    /// </summary>
    [Guid("D3293224-94E3-4A7B-A8DB-164642BE3E82"), ComVisible(true)]
    public interface IInteropHelpService
	{
        /// <summary>
        /// Each method returns whether the help request could be handled.
        /// </summary>
        bool HelpContext(int contextID);
        bool HelpKeyword(string keyword);
        bool HelpJump(string jumpID);
        /// <summary>
        /// Lets a caller test a keyword before calling HelpKeyword.
        /// </summary>
        bool HelpUnderstandsKeyword(string keyword);
	}
}
