using System.Reflection;

namespace Elrevia.Delphi;

/// <summary>
/// A method pointer: the method (Code) and the object it is called on (Data), as an event
/// handler is stored and streamed.
/// </summary>
public struct TMethod
{
    public MemberInfo Code;
    public object Data;
}
