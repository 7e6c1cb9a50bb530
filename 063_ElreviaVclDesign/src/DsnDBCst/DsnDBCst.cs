using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DsnDBCst
{
    /// <summary>
    /// The DB design units' resource strings (the DsnDBCst unit, in no file); written from their
    /// callers (DbxCtrlsReg): the palette page and the execute verb, looked up by key.
    /// </summary>
    public class Unit
    {
        [TResourceKeyString()]
        public const string srSQL = "Elrevia.Vcl.Design.DsnDBCst:srSQL";
        [TResourceKeyString()]
        public const string SCommandExecute = "Elrevia.Vcl.Design.DsnDBCst:SCommandExecute";
    }
}

namespace Elrevia.Vcl.Design.DSDefine
{
    /// <summary>The field definition unit (DSDefine), in no file: DsnDb's start runs it first; nothing of it is called.</summary>
    public class Unit
    {
    }
}
