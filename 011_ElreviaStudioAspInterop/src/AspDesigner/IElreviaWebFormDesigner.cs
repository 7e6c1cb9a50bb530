// The web form designer (Elrevia.Studio.AspDesigner, missing from the parts), as the services
// of this part that are built ask it.
namespace Elrevia.Studio.AspDesigner
{
    /// <summary>The web form designer, as the services around it ask it.</summary>
    public interface IElreviaWebFormDesigner
    {
        /// <summary>True while the designer loads its page.</summary>
        bool Loading { get; }

        /// <summary>True while a control enters or leaves template mode.</summary>
        bool TemplateModeChanging { get; }
        void SetTemplateModeChanging(bool changing);

        /// <summary>The thread the designer runs on.</summary>
        System.Threading.Thread PrimaryThread { get; }

        /// <summary>The documents linked into the page's view (the master's, for a content page).</summary>
        System.Collections.IEnumerable GetViewLinkDocuments(Elrevia.Studio.AspHost.ViewLinkDocumentType type);

        /// <summary>Queues a newly made control's behaviour to show its smart tasks.</summary>
        void AddToSmartTasksAutoShowQueue(IControlBehaviorAccess behavior);
    }
}
