// Stands in for the native IDE core: the host objects it handed to the managed host
// application (licence, environment options, tool palette, property inspector).
using System;
using System.Collections;
using Elrevia.Studio.Interop;

namespace IdeHost
{
    /// <summary>
    /// No licence is here: every feature is refused.
    /// </summary>
    public class LicenseService : ILicenseService
    {
        public int GetHostProductID() { return 0; }

        public void ValidateFeature(string FeatureID)
        {
            throw new UnauthorizedAccessException("Feature " + FeatureID + " is not licensed.");
        }

        public bool CheckFeature(string FeatureID) { return false; }

        public bool CheckFeature(string FeatureID, ref string ErrorMessage)
        {
            ErrorMessage = "Feature " + FeatureID + " is not licensed.";
            return false;
        }
    }

    /// <summary>
    /// Compiler options of the environment, none set.
    /// </summary>
    public class EnvOptionsService : IEnvOptionsService
    {
        public string GetCompilerEnvOption(string personality, int option) { return ""; }
    }

    /// <summary>
    /// The tool palette: the items the host adds, in order, and the selected one.
    /// </summary>
    public class PaletteServices : IElreviaPaletteServices
    {
        public readonly ArrayList Items = new ArrayList();
        private IElreviaToolItem selection;
        private int updateCount;

        public IElreviaToolItem CurrentSelection { get { return selection; } set { selection = value; } }
        public void ItemAdded(IElreviaToolItem Item) { Items.Add(Item); }
        public void ItemRemoved(IElreviaToolItem Item) { Items.Remove(Item); }
        public void Modified() { }
        public void BeginUpdate() { updateCount++; }
        public void EndUpdate() { updateCount--; }
        public void ItemUsed(IElreviaToolItem Item) { selection = null; }
        public void Disposing() { Items.Clear(); }
    }

    /// <summary>
    /// The property inspector: the selection shown and the notifiers told of changes.
    /// </summary>
    public class PropInspServices : IInteropPropInspServices
    {
        private ArrayList notifiers = new ArrayList();
        private IInteropPropInspSelection selection;

        public IInteropPropInspSelection Selection
        {
            get { return selection; }
            set
            {
                selection = value;
                foreach (IInteropSelectionNotifier notifier in notifiers)
                    if (notifier != null)
                        notifier.SelectionChanged(value);
            }
        }

        public void Modified() { }

        public void UpdateState()
        {
            foreach (IInteropSelectionNotifier notifier in notifiers)
                if (notifier != null)
                    notifier.UpdateState();
        }

        public int AddNotifier(IInteropSelectionNotifier notifier) { return notifiers.Add(notifier); }
        public void RemoveNotifier(int index) { notifiers[index] = null; }
        public bool ShowReadOnly { get { return true; } }
        public IInteropPropInspSettings PropertySettings { get { return null; } }
    }
}
