/*
 * Creates an instance of a type through reflection, with public and non-public constructors both
 * allowed. When arguments are supplied, a constructor matching their types is looked up, and if
 * none exists the call either throws or returns null, as the flag selects. With no arguments, or
 * an empty array, the parameterless constructor is used.
 */
using System;
using System.Reflection;
using System.ComponentModel.Design;
using System.Resources;

namespace Elrevia.Studio.Host
{
    /// <summary>
    /// Creates objects through reflection, using a matching constructor
    /// when arguments are given.
    /// </summary>
    internal class CreationManager
    {
        internal static Object CreateObject(Type objectClass, Object[] args, Type[] argTypes, bool fThrowException)
        {
            ConstructorInfo ci = null;

            // Try to get ctor info.
            BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            if (args != null && args.Length > 0)
            {
                if (argTypes == null)
                {
                    // Argument types are taken from the values when none are given; a null value
                    // gets the type object.
                    argTypes = new Type[args.Length];
                    for (int i = 0; i < args.Length; i++)
                        if (args[i] != null)
                            argTypes[i] = args[i].GetType();
                        else
                            argTypes[i] = typeof(object);
                }

                ci = objectClass.GetConstructor( bf, null, argTypes, null);
                if (ci == null)
                {
                    if (fThrowException)
                        throw new Exception(string.Format(GlobalResources.GetString("strNoConstructor"), objectClass.FullName));
                    else
                        return null;
                }
            }
             
            // Errors thrown while constructing are always rethrown wrapped, whatever the flag
            // says; the flag only covers a missing constructor.
            try 
            {
                // Return a constructed object of the proper type.
                return ci == null ? Activator.CreateInstance(objectClass, bf, null, null, null) : ci.Invoke(args);
            }
            catch (Exception ex)
            {
                // Invoke wraps the constructor's own exception in a TargetInvocationException, so
                // the inner one is used to report the real cause.
                if (ex is System.Reflection.TargetInvocationException)
                    ex = ex.InnerException; // Extract the correct exception

                string strErrorDetails = ex.Message;            
                if (strErrorDetails == null)
                    strErrorDetails = ex.ToString();

                throw new Exception(string.Format(GlobalResources.GetString("strFailedCreate"), objectClass.FullName, ex.ToString()), ex);
            }
        }
    }
}
