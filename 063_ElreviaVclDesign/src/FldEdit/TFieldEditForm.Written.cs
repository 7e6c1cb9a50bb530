namespace Elrevia.Vcl.Design.FldEdit
{
    /// <summary>
    /// Written from their callers: the quote character EditFields hands the form (the form itself
    /// quotes nothing; EditFields does) and the class reference's instance, which no file declared.
    /// </summary>
    public partial class TFieldEditForm
    {
        internal string QuoteChar;
        internal static d aq;
    }
}

namespace Elrevia.Vcl.Design.SqlEdit
{
    /// <summary>Written: the class reference's instance, which no file declared.</summary>
    public partial class TSQLEditForm
    {
        internal static e ar;
    }
}
