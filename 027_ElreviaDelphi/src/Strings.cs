using System;

namespace Elrevia.Delphi;

/// <summary>
/// A one-byte character of the ANSI code page.
/// </summary>
[TSubrange]
[TInt32Subrange(0, 255, typeof(byte))]
public enum AnsiChar : byte
{
    MinValue = 0,
    MaxValue = 255
}

/// <summary>
/// A 32-bit Windows BOOL: zero is false, any other value true.
/// </summary>
[TSubrange]
[TInt32Subrange(-2147483648, 2147483647, typeof(LongBool))]
public enum LongBool : int
{
    MinValue = 0,
    MaxValue = -1
}

/// <summary>
/// A string of ANSI bytes; Data holds the bytes without a length prefix.
/// </summary>
public struct AnsiString
{
    public byte[] Data;
}

/// <summary>
/// A Pascal short string: Data[0] is the length and Data[1..] the ANSI bytes.
/// </summary>
public struct ShortString
{
    public byte[] Data;
}
