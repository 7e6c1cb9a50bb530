using System.Text.RegularExpressions;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;


namespace Elrevia.Build.Tasks.Cpp
{
    public class ILinkCommandLineBuilder : CommandLineBuilder
    {
        protected override bool IsQuotingRequired(string parameter)
        {
            // Arguments containing a dash, plus or slash are quoted even when the base rules would
            // leave them bare.
            return base.IsQuotingRequired(parameter)|| this.needQuotes.IsMatch(parameter);
        }

        // Simple regex that matches parameters that requires ILink quoting.
        // No RegexOptions currently, which is okay
        // for the small size of these regex parser.
        private Regex needQuotes = new Regex(@"[-+/]", RegexOptions.None);
    }
}
