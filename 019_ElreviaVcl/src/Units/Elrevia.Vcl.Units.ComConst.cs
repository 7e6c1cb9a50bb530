/*
 * Supplies the message keys that the COM helpers in ComObj pass to GetResourceString when they
 * raise exceptions, so the text shown comes from resources found by these strings rather than from
 * the throwing code.
 */
namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// Resource keys for COM error messages, looked up with GetResourceString(typeof(ComConst),
    /// key). Each value has the form "Elrevia.Vcl.ComConst:" plus the constant's name, and it is
    /// the lookup key for the resource. Renaming a value breaks that lookup. CreateRegKey uses
    /// SCreateRegKeyError, and CreateRemoteComObject uses SDCOMNotInstalled.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    public sealed class ComConst
    {
        /// <summary>
        /// Because these are const fields, C# copies each value into every assembly that reads it,
        /// so a changed value only reaches callers that are rebuilt. This key becomes the
        /// EOleRegistrationError message when RegCreateKeyEx or RegSetValueEx reports a nonzero
        /// status.
        /// </summary>
        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SCreateRegKeyError = "Elrevia.Vcl.ComConst:SCreateRegKeyError";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SOleError = "Elrevia.Vcl.ComConst:SOleError";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SObjectFactoryMissing = "Elrevia.Vcl.ComConst:SObjectFactoryMissing";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string STypeInfoMissing = "Elrevia.Vcl.ComConst:STypeInfoMissing";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SBadTypeInfo = "Elrevia.Vcl.ComConst:SBadTypeInfo";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDispIntfMissing = "Elrevia.Vcl.ComConst:SDispIntfMissing";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoMethod = "Elrevia.Vcl.ComConst:SNoMethod";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SVarNotObject = "Elrevia.Vcl.ComConst:SVarNotObject";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string STooManyParams = "Elrevia.Vcl.ComConst:STooManyParams";

        /// <summary>
        /// Fetched as the message of a plain Exception when GetProcAddress finds no
        /// CoCreateInstanceEx in ole32.dll; that check runs before the machine name is examined.
        /// </summary>
        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDCOMNotInstalled = "Elrevia.Vcl.ComConst:SDCOMNotInstalled";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SDAXError = "Elrevia.Vcl.ComConst:SDAXError";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SAutomationWarning = "Elrevia.Vcl.ComConst:SAutomationWarning";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoCloseActiveServer1 = "Elrevia.Vcl.ComConst:SNoCloseActiveServer1";

        [global::Elrevia.Delphi.TResourceKeyStringAttribute()]
        public const string SNoCloseActiveServer2 = "Elrevia.Vcl.ComConst:SNoCloseActiveServer2";
    } /* class ComConst */
}
