/*
 * Models a CLR delegate type as an SCI class that also exposes the delegate's signature. After the
 * base class has initialised, the public "Invoke" method is looked up by name, and its parameters
 * and return type are wrapped. The parameter list is owned here, so its site is restored along
 * with the class. The return type cannot be changed.
 */
namespace Elrevia.SCI.Impl.MSIL
{
using System;
using System.Reflection;
using Elrevia.SCI;

[Serializable]
internal class ClsDelegateLib : ClsClassLib, Elrevia.SCI.SciDelegate, com.elrevia.tg.sci.SciDelegate
{
	private const String DELEGATE_INVOKE_METHOD_NAME = "Invoke";
	private ClsDelegateParameterListLib parameters;
	private SciType type;
		
	internal ClsDelegateLib(ClsObjectLibSite site, Type t, ClsClassLib outerClass)
		: base(site, t, outerClass)
	{}

	/// <summary>
	/// base.Initialize runs first so that Site and the class itself are ready before the parameter
	/// list and the type, which both take this as owner.
	/// </summary>
	internal override protected void Initialize(Type t)
	{
		base.Initialize(t);
		// GetMethod with only a name looks for a public method called "Invoke" on the delegate
		// type.
		MethodInfo  mi = t.GetMethod(DELEGATE_INVOKE_METHOD_NAME);
		parameters = new ClsDelegateParameterListLib(Site, this, mi);
		type = new ClsTypeLib(Site, this, mi.ReturnType);
	}

    internal override void RestoreSite(ClsObjectLibSite site)
    {
        // Parameters are owned by this delegate, so each one gets the new site before the base
        // class does.
        foreach (ClsObjectLib o in parameters.Params)
            o.RestoreSite(site);
        base.RestoreSite(site);
    }

    #region SciDelegate Members

    SciParameterList SciDelegate.ParameterList
    {
        get { return parameters; }
    }

    SciType SciDelegate.ReturnType
    {
        get { return type; }
        // Assignments are ignored, in line with CanSetReturnType returning false.
        set { }
    }

    bool SciDelegate.CanSetReturnType(SciType type)
    {
        return false;
    }

    #endregion

#region SciDelegate Members
private Elrevia.SCI.SciDelegate AsSciDelegate
{
    get
    {
        return this;
    }
}
com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciDelegate.getParameterList()
{
	return (com.elrevia.tg.sci.SciParameterList)AsSciDelegate.ParameterList;
}
com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciDelegate.getReturnType()
{
	return (com.elrevia.tg.sci.SciType)AsSciDelegate.ReturnType;
}
#endregion
}
}
