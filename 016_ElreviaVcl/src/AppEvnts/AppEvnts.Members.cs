using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.AppEvnts
{
    public partial class Unit
    {
        /// <summary>The multicaster that the unit's start hooks on the application; null after it is freed.</summary>
        internal static TMultiCaster AppEvents;
    }

    /// <summary>The handlers each application events component keeps, and its class reference.</summary>
    public partial class TCustomApplicationEvents
    {
        internal TActionEvent FOnActionExecute;
        internal TActionEvent FOnActionUpdate;
        internal TNotifyEvent FOnActivate;
        internal TNotifyEvent FOnDeactivate;
        internal TExceptionEvent FOnException;
        internal TIdleEvent FOnIdle;
        internal THelpEvent FOnHelp;
        internal TNotifyEvent FOnHint;
        internal TMessageEvent FOnMessage;
        internal TNotifyEvent FOnMinimize;
        internal TNotifyEvent FOnRestore;
        internal TShowHintEvent FOnShowHint;
        internal TShortCutEvent FOnShortCut;
        internal TNotifyEvent FOnShutDown;
        internal TSettingChangeEvent FOnSettingChange;
        internal TNotifyEvent FOnModalBegin;
        internal TNotifyEvent FOnModalEnd;

        public partial class MetaClass
        {
            public static TCustomApplicationEvents.MetaClass Instance;
        }
    }

    /// <summary>
    /// The multicaster's state: the registered components (cai, the last one called first), the
    /// component whose activation waits for the dispatch to end (caj), the cancel flag (cak), the
    /// dispatch depth (cal).
    /// </summary>
    internal partial class TMultiCaster
    {
        internal Elrevia.Vcl.Contnrs.TComponentList cai;
        internal TCustomApplicationEvents caj;
        internal bool cak;
        internal int cal;
        internal bool Disposed_;

        protected internal partial class ss
        {
            internal static TMultiCaster.ss cxk;
        }
    }

    public partial class TApplicationEvents
    {
        public partial class sv
        {
            internal static TApplicationEvents.sv cxm;
        }
    }
}
