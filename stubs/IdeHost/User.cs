// Stands in for the user at the keyboard: a modal message or dialog of the program that the job
// does not answer (an error the program's own code checks and shows, a dialog that keeps OK
// disabled) is read and closed as the user would: its text printed, the button it offers pressed.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace IdeHost
{
    public static class User
    {
        [ThreadStatic] private static Timer timer;
        [ThreadStatic] private static Form waiting;
        [ThreadStatic] private static int ticks;
        [ThreadStatic] private static List<Form> covered;

        /// <summary>
        /// From now on, on this thread: the topmost modal form, once it has stood unanswered for
        /// about a second (the jobs answer their own dialogs at once), has its caption and message
        /// printed (a message box's text, read-only text boxes' lines up to a stack trace, a
        /// list's items), then its OK pressed, or Cancel where OK is disabled.
        /// </summary>
        public static void AnswerMessages()
        {
            if (timer != null)
                return;
            covered = new List<Form>();
            timer = new Timer();
            timer.Interval = 250;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form form in Application.OpenForms)
                    if (form.Modal && form.Visible)
                    {
                        if (top != null && !covered.Contains(top))
                            covered.Add(top);
                        top = form;
                    }
                if (top != waiting)
                {
                    waiting = top;
                    ticks = 0;
                }
                else if (top != null && ++ticks == 4)
                    // after the tick: a button that opens another dialog runs it in the form's loop
                    top.BeginInvoke(new Action<Form>(Answer), top);
            };
            timer.Start();
        }

        static void Answer(Form form)
        {
            string[] texts = Texts(form, new List<string>()).ToArray();
            Console.WriteLine(texts.Length == 0 ? "dialog \"{0}\"" : "message \"{0}\": {1}", form.Text, string.Join(" / ", texts));
            IButtonControl ok = form.AcceptButton ?? Button(form, DialogResult.OK), cancel = form.CancelButton ?? Button(form, DialogResult.Cancel);
            bool disabled = ok is Control && !((Control)ok).Enabled;
            // a form answered before, or covered by another (its problems, an error), is cancelled
            // once back on top
            IButtonControl pressed = ok != null && !disabled && !covered.Contains(form) ? ok : cancel;
            covered.Add(form);
            Console.WriteLine("pressed {0}{1}", pressed == null ? "close" : pressed == ok ? "OK" : "Cancel", disabled ? " (OK disabled)" : "");
            if (pressed != null)
                pressed.PerformClick();
            else
                form.Close();
        }

        static List<string> Texts(Control parent, List<string> texts)
        {
            // Mono's message box draws its text itself.
            FieldInfo text = parent.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
                texts.Add(((string)text.GetValue(parent)).Trim());
            foreach (Control control in parent.Controls)
            {
                if (!control.Visible)
                    continue;
                // an error's text up to its stack trace
                if (control is TextBoxBase && ((TextBoxBase)control).ReadOnly)
                    foreach (string line in control.Text.Split('\n'))
                        if (line.Trim().StartsWith("at "))
                            break;
                        else if (line.Trim() != "" && !texts.Contains(line.Trim()))
                            texts.Add(line.Trim());
                if (control is ListView)
                    foreach (ListViewItem item in ((ListView)control).Items)
                        texts.Add(item.Text);
                Texts(control, texts);
            }
            return texts;
        }

        static IButtonControl Button(Control parent, DialogResult result)
        {
            foreach (Control control in parent.Controls)
            {
                IButtonControl button = control is IButtonControl && ((IButtonControl)control).DialogResult == result ? (IButtonControl)control : Button(control, result);
                if (button != null)
                    return button;
            }
            return null;
        }
    }
}
