/*
 * Represents a command to be processed, carrying the category, message, arguments and source from
 * TgBaseEvent unchanged. CreateCommand is a static shorthand for the constructor, and ToString
 * builds a one-line description.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
	/// <summary>
	/// TG Command class allowing the information about
	/// the command which should be processed.
	/// </summary>
	public class TgCommand : TgBaseEvent
	{
        #region Static functions

        public static TgCommand CreateCommand( int nCategory, int nMessage, object objArguments, string sSourceID )
        {
            return new TgCommand ( nCategory, nMessage, objArguments, sSourceID);
        }

        #endregion Static functions

        #region Constructor

        public TgCommand (int nCategory, int nMessage, object objArguments, string sSourceID)
        : base (nCategory, nMessage, objArguments, sSourceID)
        {
        }

        #endregion Constructor

        #region Overriden Method

        public override string ToString()
        {
            // For example, category 2, message 3 and source "x" give "Command: category=2 msg=3
            // source=x kind=ESK_ManagedPart"; a null source prints as an empty string.
            string sRet = "Command:";

            sRet += " category=" + Category;
            sRet += " msg=" + Message;
            sRet += " source=" + SourceID;
            sRet += " kind=" + SourceKind;

            return sRet;
        }

        #endregion Overriden Method
	}
}
