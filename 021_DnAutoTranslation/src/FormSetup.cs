/*
 * Shows a dialog listing every provider of the AutoTranslator with a check box for whether it is
 * activated, plus a text box for the Google v2 provider's key. Checking a box goes through
 * OnItemCheck. That handler refuses providers that are deprecated, not permitted or that decline
 * CanActivate, and otherwise sets Activated on the provider at once, so Cancel does not undo it.
 * While the dialog is open the translator holds it as ActiveSetupForm, so UpdatePermissions can
 * refresh the list from another thread. Closing with OK stores the key and saves the settings.
 */
using System;
using System.Windows.Forms;

namespace DnAutoTranslation
{
    /// <summary>
    /// The add-in's setup: each provider with whether it is permitted (from the provider list)
    /// and activated (checked here, after the provider's own question), and the Google
    /// Translate v2 API key. OK saves the settings.
    /// </summary>
    internal class FormSetup : Form
    {
        private readonly AutoTranslator _Translator;
        private readonly CheckedListBox _Providers;
        private readonly TextBox _APIKey;

        public FormSetup(AutoTranslator translator)
        {
            _Translator = translator;
            Text = "Auto Translation";
            Width = 420;
            Height = 300;
            _Providers = new CheckedListBox { Left = 12, Top = 12, Width = 380, Height = 150, CheckOnClick = true };
            _APIKey = new TextBox { Left = 150, Top = 175, Width = 242 };
            var keyLabel = new Label { Text = "Google v2 API key:", Left = 12, Top = 178, Width = 135 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 230, Top = 220 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 315, Top = 220 };
            Controls.AddRange(new Control[] { _Providers, keyLabel, _APIKey, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            // Looked up by display name. When no Google v2 provider is found, the key box stays
            // empty and its text is never stored.
            var google2 = translator.GetProvider("Google Translate v2") as ATProviderGoogle2;
            if (google2 != null)
                _APIKey.Text = google2.APIKey;
            FillProviders();
            // Subscribed only after the first fill, as UpdatePermissions also unsubscribes around
            // its refill. Placing the current check marks therefore neither asks CanActivate nor
            // writes Activated back.
            _Providers.ItemCheck += OnItemCheck;
            _Translator.ActiveSetupForm = this;
            // Runs on every close. It clears the translator's reference to the dialog first, so a
            // late permission update no longer reaches it.
            FormClosed += (s, e) =>
            {
                _Translator.ActiveSetupForm = null;
                if (DialogResult == DialogResult.OK)
                {
                    if (google2 != null)
                        google2.APIKey = _APIKey.Text;
                    _Translator.SaveSettings();
                }
            };
        }

        private void FillProviders()
        {
            _Providers.Items.Clear();
            for (int i = 0; i < _Translator.ProviderCount; i++)
            {
                ATProvider provider = _Translator.GetProvider(i);
                // Deprecated comes first, so a provider that is both deprecated and not permitted
                // is labelled only as no longer offered.
                string state = provider.Deprecated ? " (no longer offered)" : provider.Permitted ? "" : " (not permitted)";
                _Providers.Items.Add(provider.ProviderName + state, provider.Activated);
            }
        }

        private void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            ATProvider provider = _Translator.GetProvider(e.Index);
            // Only checking is guarded, and unchecking always goes through. CanActivate is asked
            // last, so its question comes up only for a provider that is offered and permitted.
            if (e.NewValue == CheckState.Checked && (provider.Deprecated || !provider.Permitted || !provider.CanActivate()))
            {
                // Overriding NewValue keeps the box unchecked and leaves Activated untouched.
                e.NewValue = CheckState.Unchecked;
                return;
            }
            provider.Activated = e.NewValue == CheckState.Checked;
        }

        /// <summary>The provider list has been downloaded again: shows who is permitted now.</summary>
        public void UpdatePermissions()
        {
            // The call may come from another thread, so it is re-posted to the form's UI thread
            // with BeginInvoke and returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdatePermissions));
                return;
            }
            _Providers.ItemCheck -= OnItemCheck;
            FillProviders();
            _Providers.ItemCheck += OnItemCheck;
        }
    }
}
