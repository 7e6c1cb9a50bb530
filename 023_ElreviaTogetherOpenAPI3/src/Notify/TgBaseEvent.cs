/*
 * Holds the data that commands and events share: a category, a message number, an untyped argument
 * object and a source identifier string. TgCommand and TgEvent derive from it and add only a
 * factory method and text formatting. Every value is set once through Init, and only SourceKind
 * can change afterwards.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
	/// <summary>
	/// Basic event class for managed and unmanaged parts of TGSDK.
	/// </summary>
	public abstract class TgBaseEvent
	{
        #region Overriden Static Event Type

	    public const int esk_ManagedPart = 0;
        public const int esk_UnmanagedPart = 1;

        #endregion Overriden Static Event Type

        #region Overriden Static Event Receivers results code

        /// <summary>
        /// Receiver result codes; the values -1, 0 and 1 match the failed, stop and forward values
        /// of CMD_RESULT.
        /// </summary>
        public const int er_Failed = -1;
        public const int er_Stop = 0;
        public const int er_Forward = 1;

        #endregion Overriden Static Event Receivers results code

        #region Constructor

		public TgBaseEvent (int nCategory, int nMessage, object objArguments, string sSourceID)
		{
            // Every event starts as a managed-part event, and only the SourceKind setter can
            // change that afterwards.
            Init (nCategory, nMessage, objArguments, TgEventSourceKind.ESK_ManagedPart, sSourceID);
		}

        #endregion Constructor

		#region Accesseurs

        public int Category
        {
            get { return m_nCategory; }
        }

        public int Message
        {
            get { return m_nMessage; }
        }

        /// <summary>
        /// Returned exactly as passed to the constructor, with no type check, so it may be null.
        /// </summary>
        public object Parameters
        {
            get { return m_objParameters; }
        }

        public TgEventSourceKind SourceKind
        {
            get { return m_nSourceKind; }
            set { m_nSourceKind = value; }
        }

        public string SourceID
        {
            get { return m_sSourceID; }
        }

        #endregion Accesseurs

	    private int m_nCategory;
        private int m_nMessage;
        private object m_objParameters;
        private TgEventSourceKind m_nSourceKind;
        private string m_sSourceID;

	    #region Private functions
	    private void Init( int p_nCategory, int p_nMessage, object p_objParameters, TgEventSourceKind p_nSourceKind, string p_sSourceID )
	    {
	        m_nCategory = p_nCategory;
	        m_nMessage = p_nMessage;
	        m_objParameters = p_objParameters;
	        m_nSourceKind = p_nSourceKind;
	        m_sSourceID = p_sSourceID;
	    }
	    #endregion Private functions
	}
}
