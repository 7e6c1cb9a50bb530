using System;
using System.Text;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.changer;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
namespace com.elrevia.refactoring.plugins.changes
{
    /// <summary>
    /// This change is performed from iswich to explicit implementation of given member.
    /// </summary>
    public class ExplicitImplementationChange : Change
    {
        private SciMember member;
        private String ifaceName;

        public ExplicitImplementationChange(SciMember member, String ifaceName)
        {
            this.member = member;
            this.ifaceName = ifaceName;
        }

        /// <summary>
        /// Adds preview node for this change to node builder
        /// </summary>
        /// <roseuid>4336CA6D0080</roseuid>
        public virtual void createPreviewNode(PreviewTreeBuilder builder, NodesKeeper vault)
        {
            builder.addNode(member, true);
        }

        /// <summary>
        /// Performes change with the help of changer
        /// </summary>
        /// <roseuid>433406C201FB</roseuid>
        public virtual void perform(Changer changer, NodesKeeper vault)
        {
            // explicitly qualifies interface element by interface name.
            string name = member.getName();
            // Strips any existing qualifier so an already explicit name like "IFoo.Bar" becomes
            // "Bar" before requalifying.
            int index = name.LastIndexOf('.');
            if (index >= 0)
                name = name.Substring(index + 1);
            // The separator comes from the member's language helper, so the built name, e.g.
            // "IFoo" + "." + "Bar", follows that language.
            changer.resetExplicitImplementation(member, new StringBuilder(ifaceName).Append(LanguageHelperAccess.getLanguageHelper(member).getFqnSeparator()).Append(name).ToString()
                );
        }

        public virtual SciFile[] getAffectedFiles()
        {
            SciFile[] res = new SciFile[] { member.getContainingFile() };
            return res;
        }
    }
}
