/*
 * Defines the class-reference object for DesignEnvironment, which wraps an
 * IInteropDesignEnvironment passed at creation. The static constructor stores one shared factory
 * and then forces DesignEnvironment's own static initialization, so both are ready before the
 * first CreateInstance call.
 */
namespace Elrevia.Vcl.Design
{
    #region DesignEnvironment class
    internal partial class DesignEnvironment : IDesignEnvironment
    {
        #region DesignEnvironment::Create meta-class
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class DesignEnvironmentFactory : Elrevia.Delphi.ClassReference
        {
            public DesignEnvironmentFactory()
            {
                FInstanceTypeHandle = typeof(Elrevia.Vcl.Design.DesignEnvironment).TypeHandle;
            }
            
            static DesignEnvironmentFactory()
            {
                Instance = new Elrevia.Vcl.Design.DesignEnvironment.DesignEnvironmentFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEnvironment).TypeHandle);
            }
            
            public virtual object CreateInstance([System.Runtime.InteropServices.InAttribute()] IInteropDesignEnvironment AInteropDesignEnvironment)
            {
                object __result0 = default(object);
                // Every call wraps the given interop environment in a new DesignEnvironment, so
                // two calls with the same argument give two distinct objects.
                __result0 = new Elrevia.Vcl.Design.DesignEnvironment(AInteropDesignEnvironment);
                return __result0;
            }
        } //class DesignEnvironmentFactory
        #endregion DesignEnvironment::Create meta-class
    }
    #endregion DesignEnvironment class
} //namespace Elrevia.Vcl.Design
