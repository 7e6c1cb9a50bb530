/*
 * Describes through COM one entry in an option argument's value list: its stored value plus
 * display texts.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common.Metadata
{
    [Guid("BA1187A5-2561-4ed7-96E6-AA674C752508")]
    [ComVisible(true)]
    public interface IArgumentValueList
    {
        string Description();
        string LongDescription();
        string EnabledText();
        string Value();
    }
}
