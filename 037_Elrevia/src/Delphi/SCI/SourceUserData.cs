/*
 * A Hashtable that also serves as SciUserData, with no members of its own.
 */
using System.Collections;

using Elrevia.Delphi;

using Elrevia.SCI;

namespace Elrevia.Delphi.SCI{
    internal class SourceUserData :
            Hashtable,
            SciUserData
    {
    }
}
