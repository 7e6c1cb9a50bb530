using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The application's other events, which the application events' multicaster (AppEvnts)
    /// takes over. The message loop raises OnMessage and OnIdle; the others are raised by the
    /// application's window procedure, minimizing, modal forms and shutdown (Win32).
    /// </summary>
    public partial class TApplication
    {
        public TNotifyEvent OnActivate;
        public TNotifyEvent OnDeactivate;
        public TIdleEvent OnIdle;
        public TMessageEvent OnMessage;
        public TNotifyEvent OnMinimize;
        public TNotifyEvent OnRestore;
        public TShowHintEvent OnShowHint;
        public TShortCutEvent OnShortCut;
        public TNotifyEvent OnShutDown;
        public TSettingChangeEvent OnSettingChange;
        public TNotifyEvent OnModalBegin;
        public TNotifyEvent OnModalEnd;
    }
}
