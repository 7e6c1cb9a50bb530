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

    /// <summary>The method pointer that points at nothing (an unassigned event).</summary>
    public static TMethod Empty() => new TMethod();

    public bool IsEmpty() => Code == null && Data == null;

    /// <summary>A copy, boxed, as a table of handlers stores it.</summary>
    public object Clone() => this;
}
