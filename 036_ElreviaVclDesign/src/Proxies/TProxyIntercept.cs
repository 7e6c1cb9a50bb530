/*
 * Implements the proxy system and type-info support interfaces by forwarding each call unchanged
 * to the matching static TProxyType method, with TProxyType.ce.zn passed first. Return values and
 * out values come straight from those methods.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.TypInfo;

namespace Elrevia.Vcl.Design.Proxies
{
    internal class TProxyIntercept : IProxySystemSupport, IProxyTypInfoSupport
    {
        #region IProxySystemSupport
        /// <summary>
        /// This is an explicit interface implementation, so this member and the three below can be
        /// reached only through an interface reference.
        /// </summary>
        bool IProxySystemSupport.GetMethodAddress(ClassReference AClass, [In] string AName, out MemberInfo ACode)
        {
            return TProxyType.GetMethodAddress(TProxyType.ce.zn, AClass, AName, out ACode);
        }
        #endregion

        #region IProxyTypInfoSupport
        bool IProxyTypInfoSupport.GetMethodProp(object AInstance, MemberInfo APropInfo, out TMethod AMethod)
        {
            return TProxyType.GetMethodProp(TProxyType.ce.zn, AInstance, APropInfo, out AMethod);
        }

        bool IProxyTypInfoSupport.SetMethodProp(object AInstance, MemberInfo APropInfo, [In] TMethod AMethod)
        {
            return TProxyType.SetMethodProp(TProxyType.ce.zn, AInstance, APropInfo, AMethod);
        }

        bool IProxyTypInfoSupport.GetUnitName(Type ATypeInfo, out string AUnitName)
        {
            return TProxyType.GetUnitName(TProxyType.ce.zn, ATypeInfo, out AUnitName);
        }
        #endregion
    }
}
