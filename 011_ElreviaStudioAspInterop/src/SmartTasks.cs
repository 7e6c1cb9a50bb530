/*
 * Smart-tasks panel with host-neutral settings over the shared base: it uses the Windows Forms
 * default font, does nothing when key processing begins or ends, and never treats a message as a
 * command accelerator.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;
using Elrevia.Studio.AspDesigner;
using System.Security.Permissions;

namespace Elrevia.Studio.AspInterop
{
    internal sealed class SmartTasks : BaseSmartTasks
    {
        public SmartTasks(ISmartTasksOwner owner, IControlBehaviorAccess2 behavior) : base(owner, behavior) { }

        protected override Font GetStandardFont()
        {
            return System.Windows.Forms.Control.DefaultFont;
        }

        protected override void OnSmartTasksKeyProcessing(bool begin)
        {
        }

        protected override bool TranslateAcceleratorAsACmd(Message msg)
        {
            return false;
        }

    }
}
