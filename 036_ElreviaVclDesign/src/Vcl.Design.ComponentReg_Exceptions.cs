/*
 * Declares two exception types under the same unit-name attribute, each forcing ComponentReg's
 * static initialization before the exception type is first used.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Design.Units;
    using System;
    using System.Runtime.CompilerServices;

    [TUnitName("Elrevia.Vcl.Design.ComponentReg")]
    public class EInstalledPackageError : Exception
    {
        static EInstalledPackageError()
        {
            // ComponentReg's type initializer runs here, so its static state exists before any
            // instance of this exception is created; the runtime runs it at most once.
            RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
        }

        public EInstalledPackageError()
        {
        }

        public EInstalledPackageError(string message) : base(message)
        {
        }

        public EInstalledPackageError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    [TUnitName("Elrevia.Vcl.Design.ComponentReg")]
    public class ESilentPackageLoadException : Exception
    {
        static ESilentPackageLoadException()
        {
            // Same ordering rule as the other exception type: ComponentReg initializes first.
            RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
        }

        public ESilentPackageLoadException()
        {
        }

        public ESilentPackageLoadException(string message) : base(message)
        {
        }

        public ESilentPackageLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
