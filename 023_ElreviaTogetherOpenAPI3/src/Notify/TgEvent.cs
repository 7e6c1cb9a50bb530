/*
 * Mirrors TgCommand for events. It adds no data to TgBaseEvent, only a static CreateEvent
 * shorthand and a ToString whose text starts with "Event:".
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
    public class TgEvent : TgBaseEvent
    {
        #region Static functions

        public static TgEvent CreateEvent (int nCategory, int nMessage, object objArguments, string sSourceID)
        {
            return new TgEvent(nCategory, nMessage, objArguments, sSourceID);
        }

        #endregion Static functions

        #region Constructor

        public TgEvent (int nCategory, int nMessage, object objArguments, string sSourceID)
        : base (nCategory, nMessage, objArguments, sSourceID)
        {
        }

        #endregion Constructor

        #region Overriden Method

        public override string ToString ()
        {
            // The fields appear in the same order as in TgCommand's text, and only this prefix
            // differs.
            string sRet = "Event:";

            sRet += " category=" + Category;
            sRet += " msg=" + Message;
            sRet += " source=" + SourceID;
            sRet += " kind=" + SourceKind;

            return sRet;
        }

        #endregion Overriden Method
    }
}
