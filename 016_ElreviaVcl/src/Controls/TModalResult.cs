namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What a modal form or dialog ended with: the button that closed it. The values are the
    /// Controls unit's mr constants (mrNone 0 ... mrYesToAll 10). No file declared the type;
    /// its callers (buttons, dialogs, the unit's result tests) name these members.
    /// </summary>
    public enum TModalResult : int
    {
        mrNone = 0,
        mrOk = 1,
        mrCancel = 2,
        mrAbort = 3,
        mrRetry = 4,
        mrIgnore = 5,
        mrYes = 6,
        mrNo = 7,
        mrAll = 8,
        mrNoToAll = 9,
        mrYesToAll = 10
    }
}
