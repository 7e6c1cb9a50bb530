/*
 * Describes through COM the argument an option takes: its separators, whether values may merge,
 * numeric bounds, file filter, allowed values and an integer type code.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common.Metadata
{
    [Guid("731DC45C-08E7-41d2-A4EE-2C06F70B080C")]
    [ComVisible(true)]
    public interface IOptionArgument
    {
        string Description();
        string ValueSeparator();
        string Separator();
        bool AllowMerge();
        long UpperLimit();
        long LowerLimit();
        string FileFilter();
        IArgumentValueList[] ValueList();
        int Type();
        bool ValueIsCData();
    }
}
