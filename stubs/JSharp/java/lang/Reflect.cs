// Stands in for the J# class library: java.lang.reflect's Method, on .NET reflection.
using System.Reflection;

namespace java.lang
{
    public class NoSuchMethodException : Exception
    {
        public NoSuchMethodException() { }
        public NoSuchMethodException(string message) : base(message) { }
    }
}

namespace java.lang.reflect
{
    public class InvocationTargetException : java.lang.Exception
    {
        private readonly java.lang.Throwable target;

        public InvocationTargetException(java.lang.Throwable target) : base((string)null, target) { this.target = target; }

        public virtual java.lang.Throwable getTargetException() { return target; }
    }

    public sealed class Method
    {
        private readonly MethodInfo method;

        internal Method(MethodInfo method) { this.method = method; }

        public string getName() { return method.Name; }

        /// <summary>Calls the method; boxed Java numbers are unboxed to the primitive parameter types.</summary>
        public object invoke(object target, object[] args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] actual = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                object arg = args == null ? null : args[i];
                global::System.Type type = parameters[i].ParameterType;
                if (arg is java.lang.Byte && type == typeof(sbyte)) arg = (sbyte)((java.lang.Byte)arg).intValue();
                else if (arg is java.lang.Number && type.IsPrimitive) arg = global::System.Convert.ChangeType(((java.lang.Number)arg).doubleValue(), type);
                else if (arg is java.lang.Boolean && type == typeof(bool)) arg = ((java.lang.Boolean)arg).booleanValue();
                else if (arg is java.lang.Character && type == typeof(char)) arg = ((java.lang.Character)arg).charValue();
                actual[i] = arg;
            }
            try
            {
                return method.Invoke(target, actual);
            }
            catch (TargetInvocationException e)
            {
                throw new InvocationTargetException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e.InnerException));
            }
            catch (global::System.MemberAccessException e)
            {
                throw new java.lang.IllegalAccessException(e.Message);
            }
        }
    }
}
