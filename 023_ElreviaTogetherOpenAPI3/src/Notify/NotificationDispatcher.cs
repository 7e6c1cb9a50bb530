namespace Elrevia.Together.OpenAPI3.Notify
{
    /// <summary>
    /// Notification categories used for subscription. The subcategory enums below each belong to
    /// one category.
    /// </summary>
    public enum EVENT_CATEGORY
    {
        /// <summary>
        /// Value 0, used as the unset default.
        /// </summary>
        EVTCTG_Undefined = 0,			/* Undefined possible event category							*/
        /// <summary>
        /// Listeners in this category receive every notification.
        /// </summary>
        EVTCTG_All,						/* Full notification. Everything happens in Together will send
                                         *  notifications to this category.									*/
        EVTCTG_Selection,				/* Events in this category is notified whenever the user selection 
                                         *  changes.														*/
        EVTCTG_Solution,				/* Events in this category is notified whenever a solution is opened, closed,
                                         *  or renamed.														*/
        EVTCTG_Project,					/* Events in this category is notified whenever a project is opened, closed,
                                         *  or renamed.														*/
        EVTCTG_ProjectItem,				/* Events in this category is notified whenever a project is  added/removed to
		                                 * any other project in the solution or to another solution.				*/
        EVTCTG_Document,				/* Events in this category is notified whenever a event related to document
                                         *  occurs.															*/
        EVTCTG_Window,					/* Events in this category is notified whenever a event related to window
                                         *  occurs.															*/
        EVTCTG_TextEditor,				/* Events in this category is notified whenever a event related to text editor
                                         *  occurs.															*/
        EVTCTG_Model,					/* Events in this category is notified whenever a event related to the model
                                         *  occurs.															*/
        EVTCTG_Diagram,					/* Events in this category is notified whenever a event related to a diagram
                                         *  occurs.															*/
        EVTCTG_Config,					/* Events in this category is notified whenever a event related to the configuration
                                         *  options occors.													*/
        EVTCTG_ExtensionProvider,		/* Events in this category is notified whenever a event related to an 
                                         *  ExtensionProvider occurs.										*/
        EVTCTG_Support,                 /* Events in this category is notified whenever a Support event occurs. */
        /// <summary>
        /// Uses PLUGIN_EVENTS.
        /// </summary>
        EVTCTG_Plugin,                  /* Events in this category is notified whenever a Plugin event occurs. */
        /// <summary>
        /// Uses LICENSE_EVENTS.
        /// </summary>
        EVTCTG_License,                 /* License events */
        ERROR_HANDLING                  /* Errors reported to the core */
    }





    /// <summary>
    /// Listener result that decides whether dispatching continues.
    /// </summary>
    public enum EVT_RESULT
    {
        /// <summary>
        /// Reports that the listener failed.
        /// </summary>
        Evt_ProcessingFailed = -1,			/* Processing has failed by some reason.				*/
        /// <summary>
        /// Zero stops delivery, so later listeners are not called.
        /// </summary>
        Evt_StopEventProcessing = 0,		/* Stop processing because everything if right.			*/
        /// <summary>
        /// Passes the event on to the remaining listeners.
        /// </summary>
        Evt_ForwardEvent = 1				/* Forward the notification to other listeners.			*/
    }

    /// <summary>
    /// Diagram events.
    /// </summary>
    public enum DIAGRAM_EVENTS : int
    {
        /// <summary>
        /// A diagram was opened.
        /// </summary>
        DIAGRAM_DiagramOpened = 1,
        /// <summary>
        /// A diagram was closed.
        /// </summary>
        DIAGRAM_DiagramClosed = 2,
        /// <summary>
        /// The selection in the diagram changed.
        /// </summary>
        DIAGRAM_SelectionChanged = 3,
        /// <summary>
        /// The diagram's content changed.
        /// </summary>
        DIAGRAM_ContentChanged = 4
    }

    /// <summary>
    /// Document events, numbered from 1.
    /// </summary>
    public enum DOCUMENT_EVENTS : int
    {
        /// <summary>
        /// Sent after the document has been saved. 
        /// </summary>
        DocumentSaved = 1,
        /// <summary>
        /// Sent before the document is closing. This event is sent only when the document is wrapped by 
        /// a TWindow object.
        /// </summary>
        DocumentClosing = 2,
        /// <summary>
        /// Sent before the document is opened. This event is sent only to the document wrapped by a TWindow object.
        /// </summary>
        DocumentOpening = 3,
        /// <summary>
        /// Sent once the document has been opened.
        /// </summary>
        DocumentOpened = 4
    }

    /// <summary>
    /// Window events, numbered from 0.
    /// </summary>
    public enum WINDOW_EVENTS : int
    {
        /// <summary>
        /// Sent to the TWindow object after the window gets the focus.
        /// </summary>
        WINDOW_GotFocus = 0,
        /// <summary>
        /// Sent to the TWindow object before the window loses the focus.
        /// </summary>
        WINDOW_LostFocus = 1
    }

    /// <summary>
    /// Selection events.
    /// </summary>
    public enum SELECTION_EVENTS : int
    {
        /// <summary>
        /// Sent by the Diagram when the previous context has changed (loses the focus) and the user selection
        /// changes depending on the new context. It means that now tools for new user selection are available.
        /// For example, switching over the diagram diagram, you will send this notification when losing 
        /// class diagram context since tool bar items are gone, and sending the notification when entering the 
        /// new context of use case diagram so tools are enabled.
        /// </summary>
        OnContextChange = 0,
        /// <summary>
        /// Selection has changed inside the diagram context.
        /// </summary>
        OnSelectionChange = 1,
        /// <summary>
        /// The selected elements were modified.
        /// </summary>
        OnSelectedModified = 2,
        /// <summary>
        /// The selection was deleted.
        /// </summary>
        SelectionDeletedEvent = 3
    }

    /// <summary>
    /// Solution lifecycle events.
    /// </summary>
    public enum SOLUTION_EVENTS : int
    {
        /// <summary>
        /// A solution was opened.
        /// </summary>
        Opened = 1,
        /// <summary>
        /// A solution is about to close.
        /// </summary>
        BeforeClosing = 2,
        /// <summary>
        /// A solution has closed.
        /// </summary>
        AfterClosing = 3,
        /// <summary>
        /// A solution was renamed.
        /// </summary>
        Renamed = 4
    }

    /// <summary>
    /// Project item events.
    /// </summary>
    public enum PROJECT_EVENTS : int
    {
        /// <summary>
        /// Sent after an item has been added in a project.
        /// </summary>
        ItemAdded = 1,
        /// <summary>
        /// Sent after an item has been removed from a project.
        /// </summary>
        ItemRemoved = 2,
        /// <summary>
        /// Sent after an item has been renamed/moved to another project.
        /// </summary>
        ItemRenamed = 3
    }

    /// <summary>
    /// Model and persistence events. The Initialize and Dispose values request an action, while the
    /// Initialized and Disposed values report that it is done.
    /// </summary>
    public enum MODEL_EVENTS : int
    {
        /// <summary>
        /// The model changed.
        /// </summary>
        MODEL_ModelChanged = 1,
        /// <summary>
        /// Requests a full update.
        /// </summary>
        RequestTotalUpdate = 2,
        /// <summary>
        /// Requests an update driven by external changes.
        /// </summary>
        RequestExternalUpdate = 3,
        /// <summary>
        /// Persistence is now ready.
        /// </summary>
        PersistenceInitialized = 4,
        /// <summary>
        /// Persistence has been disposed.
        /// </summary>
        PersistenceDisposed = 5,
        /// <summary>
        /// Requests that persistence start.
        /// </summary>
        InitializePersistence = 6,
        /// <summary>
        /// Requests that persistence shut down.
        /// </summary>
        DisposePersistence = 7,
        /// <summary>
        /// A model command began.
        /// </summary>
        CommandStarted = 8,
        /// <summary>
        /// A model command ended.
        /// </summary>
        CommandFinished = 9,
        /// <summary>
        /// An automatic synchronization of the model with the sources began.
        /// </summary>
        AutoSynchronizationStarted = 10,
        /// <summary>
        /// An automatic synchronization of the model with the sources ended.
        /// </summary>
        AutoSynchronizationFinished = 11,
        /// <summary>
        /// The outermost model transaction began.
        /// </summary>
        BEGIN_TRANSACTION = 12,
        /// <summary>
        /// The outermost model transaction ended.
        /// </summary>
        END_TRANSACTION = 13,
        /// <summary>
        /// A transaction's changes were processed; the model trees refresh.
        /// </summary>
        REFRESH_MODELTREE_VIEWS = 14,
        /// <summary>
        /// Storage files changed outside the model (a project left the code model): the designer
        /// reloads them. Sent by 070's SciDeltaProvider.
        /// </summary>
        STORAGE_FILE_DETECTED = 15
    }

    /// <summary>
    /// Text editor events.
    /// </summary>
    public enum TEXTEDITOR_EVENTS : int
    {
        /// <summary>
        /// Sent when a text edition has changed.
        /// </summary>
        LineChanged = 1
    }

    /// <summary>
    /// Configuration events.
    /// </summary>
    public enum CONFIG_EVENTS : int
    {
        /// <summary>
        /// All properties changed.
        /// </summary>
        CONFIG_AllPropertiesChanged = 1,
        /// <summary>
        /// Some properties changed.
        /// </summary>
        CONFIG_PropertiesChanged = 2
    }

    /// <summary>
    /// Extension provider events.
    /// </summary>
    public enum EXTENSION_PROVIDER_EVENTS : int
    {
        /// <summary>
        /// Providers have been loaded.
        /// </summary>
        ExtensionProvidersLoaded = 1,
        /// <summary>
        /// A provider group is being unloaded.
        /// </summary>
        UnloadExtensionProviderGroup = 2
    }

    /// <summary>
    /// Support events, numbered from 0.
    /// </summary>
    public enum SUPPORT_EVENTS : int
    {
        /// <summary>
        /// Sent before something is added.
        /// </summary>
        BeforeAdded = 0,
        /// <summary>
        /// Sent after something is removed.
        /// </summary>
        AfterRemoved = 1,
        /// <summary>
        /// Sent before a project is added.
        /// </summary>
        BeforeProjectAdded = 2,
        /// <summary>
        /// Sent after a project is added.
        /// </summary>
        AfterProjectAdded = 3,
        /// <summary>
        /// Sent before a project is removed.
        /// </summary>
        BeforeProjectRemoved = 4,
        /// <summary>
        /// Sent after a project is removed.
        /// </summary>
        AfterProjectRemoved = 5,
        /// <summary>
        /// A project was renamed.
        /// </summary>
        ProjectRenamed = 6,
        /// <summary>
        /// Sent after a reference is added.
        /// </summary>
        AfterReferenceAdded = 7,
        /// <summary>
        /// Sent before a reference is removed.
        /// </summary>
        BeforeReferenceRemoved = 8,
        /// <summary>
        /// The settings changed.
        /// </summary>
        SUPPORT_EVENTS_SETTINGSCHANGED = 9,
        /// <summary>
        /// The descriptions of the elements changed.
        /// </summary>
        SUPPORT_EVENTS_DESCRIPTIONCHANGED = 10,
        /// <summary>
        /// A new model was created.
        /// </summary>
        ModelCreatedEvent = 11,
        /// <summary>
        /// The IDE finished starting; model events are handled from here on.
        /// </summary>
        STARTUP_COMPLETE = 12,
        /// <summary>
        /// A package's folder moved; the info is the old path (the design storage saves and unloads what was there).
        /// </summary>
        PackagePathChanged = 13
    }

    /// <summary>
    /// Plugin loading phases, in order.
    /// </summary>
    public enum PLUGIN_EVENTS : int
    {
        /// <summary>
        /// Preloading has finished.
        /// </summary>
        PLUGIN_PluginsPreloadFinished = 0,
        /// <summary>
        /// Plugins are loaded.
        /// </summary>
        PLUGIN_PluginsLoaded = 1,
        /// <summary>
        /// Post-loading has finished.
        /// </summary>
        PLUGIN_PluginsPostloadFinished = 2
    }

    /// <summary>
    /// Defines the event that are sent by Together related to License management
    /// </summary>
    public enum LICENSE_EVENTS : int
    {
        /// <summary>
        /// The license has expired.
        /// </summary>
        LicenseExpired = 0,
        /// <summary>
        /// The license is valid.
        /// </summary>
        LicenseValid = 1
    }

    /// <summary>
    /// Defines a strategy path to manage Together Notification Events routing. 
    /// </summary>
    public interface INotificationDispatcher
    {
        /// <summary>
        /// It subscribes a INotificationListener object to listen only to certain category notifications.
        /// </summary>
        /// <param name="Category">Category of notifications that the listener will listen to.</param>
        /// <param name="Listener">Listener to add to the list of listeners allowed to listen to certain category.</param>
        void SubscribeToCategory(EVENT_CATEGORY Category, INotificationListener Listener);

        /// <summary>
        /// It removes the specified INotificationListener from the list of listeners allowed to listen 
        /// to certain category notifications.
        /// </summary>
        /// <param name="Category">Category of notifications that the listener won't listen any more.</param>
        /// <param name="Listener">Listener to remove from the list of listeners that have access to 
        /// certain category.</param>
        void UnsubscribeToCategory(EVENT_CATEGORY Category, INotificationListener Listener);

        /// <summary>
        /// It removes the listener with the Id string parameter from the list of allowed listeners to certain category.
        /// </summary>
        /// <param name="Category">Category of notifications that the listener won't listen any more.</param>
        /// <param name="Id">Id of the listener to remove from the list of listeners that have access to 
        /// certain category notifications.</param>
        void UnsubscribeToCategory(EVENT_CATEGORY Category, string Id);


        /// <summary>
        /// Routes Args to the listeners subscribed to its category.
        /// </summary>
        void SendNotification(NotificationEventArgs Args);
    }
}
