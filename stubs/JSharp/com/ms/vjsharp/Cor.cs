// Stands in for the J# class library: the com.ms.vjsharp.cor attributes that J#-compiled code
// carries. They hold the values they are given and nothing reads them at run time.
using System;

namespace com.ms.vjsharp.cor
{
    /// <summary>Marks a type that was a Java interface.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaInterfaceAttribute : Attribute
    {
    }

    /// <summary>The Java interfaces a type implements, as "count;a/b/C;...".</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaInterfacesAttribute : Attribute
    {
        public JavaInterfacesAttribute(params string[] interfaces) { Interfaces = interfaces; }
        public string[] Interfaces { get; }
    }

    /// <summary>The Java access and modifier flags of a member.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaFlagsAttribute : Attribute
    {
        public JavaFlagsAttribute(int flags) { Flags = flags; }
        public int Flags { get; }
    }

    /// <summary>The exceptions a method declares in its throws clause, as "count;a/b/C;...".</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaThrownExceptionsAttribute : Attribute
    {
        public JavaThrownExceptionsAttribute(params string[] exceptions) { Exceptions = exceptions; }
        public string[] Exceptions { get; }
    }

    /// <summary>Marks a type that was a Java inner class.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class InnerAttribute : Attribute
    {
    }
}
