/*
 * Presents a reflected CLR Type as a SciClass model element, exposed through both the .NET-side
 * Sci interfaces and the com.elrevia.tg.sci ones, which forward to the .NET side through the As...
 * casts. The constructor fixes the qualified name, outer class, namespace, kind and simple name,
 * and Initialize must then run to build the extends list, the implements list and the properties.
 * Members and nested types are reflected lazily on first use of objects and cached in _members,
 * and Members, Fields, Methods, Classes and DeclaredElements filter that cache into a fresh list
 * on each call. The Type itself is not held but is resolved again through the Site from the stored
 * qualified name. Moving, pasting and renaming are refused.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using System.Collections;
using System.Reflection;
using Elrevia.SCI.Impl;
using Elrevia.SCI.VS.LIB;



using System.Collections.Generic;




namespace Elrevia.SCI.Impl.MSIL
{
#region ClsClassLib
[Serializable]
class ClsClassLib : ClsElementLib, SciClass, SciScope, SciContainer, SciTemplateEx, SciTemplate, SciElement, SciObject,
	com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciTemplateEx,
	com.elrevia.tg.sci.SciTemplate, com.elrevia.tg.sci.SciElement, com.elrevia.tg.sci.SciObject
{
	#region Internal

	internal ClsClassLib(ClsObjectLibSite site, Type t, ClsClassLib outerClass) 
		:base(site)
	{
		_clrQn = this.Site.QuailifiedNameOf(t);
		// A caller that passes no outer class, such as a top-level lookup, gets one resolved from
		// the reflected DeclaringType through the Site; if the Site finds no name or class,
		// _outerClass stays null and ContainingClass reports null.
		if (outerClass == null) 
		{
			Type outer = t.DeclaringType;
			if (outer != null) 
			{
				ClrQn outerClrQn = this.Site.QuailifiedNameOf(outer);
				if (outerClrQn != null)
					_outerClass = (ClsClassLib)this.Site.FindLibClass(outerClrQn);
			}
		} 
		else 
		{
			_outerClass = outerClass;
		}
		this._namespaceName = this.CreateNamespaceName(t);
		this._kind = this.CreateKind(t);

		// Generic type names carry an arity suffix: "Dictionary`2" has the backtick at index 10,
		// so the name becomes "Dictionary". A backtick at index 0 fails the index > 0 test and
		// leaves the name unchanged.
		string clsName = t.Name;
		int index = clsName.IndexOf('`');
		if (index > 0)
		{
			this._name = clsName.Substring(0, index);
		}
		else
		{
			this._name = clsName;
		}
	}

	internal const string STANDARD_MODULE = "Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute";

	/// <summary>
	/// Must be called after construction, as createMembers does for nested types; until then
	/// ImplementsList, ExtendsList and SciProperties return null, and Inheritances throws when it
	/// enumerates them.
	/// </summary>
	protected internal virtual void Initialize(Type t) 
	{
		this._extendsList = new ClsInheritanceListLib(this,false,t);
		this._implementsList = new ClsInheritanceListLib(this,true,t);
		this._prop = new ClsClassPropertiesLib(this,t);
	}

	internal SciMethod GetImplicitConstructor()
	{
		return new StructImplicitConstructor(this);
	}

	/// <summary>
	/// Pushes the site to every cached member before the base call, so a deserialized class and its
	/// already-built members share one site; if members were never built, only this object is
	/// updated.
	/// </summary>
	internal override void RestoreSite(ClsObjectLibSite site)
	{
		if (_members != null)
		{
			foreach (ClsObjectLib libObj in _members)
				libObj.RestoreSite(site);
		}
		base.RestoreSite(site);
	}
	#endregion

	#region Implementation of SciClass
	/// <summary>
	/// Lazily filled by the objects property and null until then.
	/// </summary>
	ArrayList _members;
	ClsInheritanceListLib _implementsList;
	ClsInheritanceListLib _extendsList;
	ClsClassLib	_outerClass;
	readonly SciElementKind _kind;
	readonly string _name;
	readonly string _namespaceName;
	SciProperties _prop;
	readonly ClrQn _clrQn;

	/// <summary>
	/// A type in the global namespace has a null Namespace and maps to "", so Namespace never
	/// returns null.
	/// </summary>
	string CreateNamespaceName(Type myType)
	{
		if (myType.Namespace != null)
			return (myType.Namespace);
		else
			return "";
	}

	/// <summary>
	/// Gathers methods, constructors, properties, events and fields into one list, then wraps each
	/// into a Sci element. Each reflection call has its own try, so a failure in one category loses
	/// only that category.
	/// </summary>
	ArrayList createMembers()
	{
		ArrayList lst = new ArrayList();

		ArrayList mis = new ArrayList();
		Type t = this.Type;

		BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Public |
			BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

		try
		{
			MemberInfo[] memberInfos = t.GetMethods(bf);
			for (int i = 0; i < memberInfos.Length; i++)
				mis.Add(memberInfos[i]);
		}
		catch {}

		// Constructors are not inherited, so this lookup omits DeclaredOnly; the DeclaringType
		// check below still drops anything not declared on t.
		BindingFlags bfConstructors = BindingFlags.NonPublic | BindingFlags.Public |
			BindingFlags.Instance | BindingFlags.Static;

		try
		{
			ConstructorInfo[] memberInfos = t.GetConstructors(bfConstructors);
			for (int i = 0; i < memberInfos.Length; i++)
				mis.Add(memberInfos[i]);
		}
		catch {}
		try
		{
			MemberInfo[] memberInfos = t.GetProperties(bf);
			for (int i = 0; i < memberInfos.Length; i++)
				mis.Add(memberInfos[i]);
		}
		catch {}
		try
		{
			MemberInfo[] memberInfos = t.GetEvents(bf);
			for (int i = 0; i < memberInfos.Length; i++)
				mis.Add(memberInfos[i]);
		}
		catch {}
		try
		{
			System.Reflection.MemberInfo[] memberInfos = t.GetFields(bf);
			for (int i = 0; i < memberInfos.Length; i++)
				mis.Add(memberInfos[i]);
		}
		catch {}
		foreach (MemberInfo mi in mis)
		{
			if (mi.DeclaringType != t) 
				continue;

			// When the project library hides members invisible outside the assembly, those members
			// are skipped here, and nested types are skipped the same way below.
			if(ClsProjectLibrary.IsNotVisibleOutsideAssemblyHidden && !ClsProjectLibrary.IsVisibleOutsideAssembly(mi))
				continue;

			SciElement ie = this.createMember(mi);
			if (ie != null) 
				lst.Add(ie);
		}
		try
		{
			Type [] types = t.GetNestedTypes(bf);
			for (int i = 0; i < types.Length; i++)
			{
				if(ClsProjectLibrary.IsNotVisibleOutsideAssemblyHidden && !ClsProjectLibrary.IsVisibleOutsideAssembly(types[i]))
					continue ;

				// The nested class is added to the list before Initialize runs. An exception
				// anywhere in this loop is swallowed and ends it, so the remaining nested types
				// are left out.
				ClsClassLib classLib =  ClsProjectLibrary.CreateSciElement(this.Site,types[i],this);
				lst.Add(classLib);
				classLib.Initialize(types[i]);
			}
		}
		catch {}
		return lst;
	}


	/// <summary>
	/// Maps one reflected member to its Sci wrapper, or returns null for unhandled member kinds and
	/// for any constructor exception, and createMembers then drops that member.
	/// </summary>
	SciElement createMember(MemberInfo mi) 
	{
		SciElement sciInd = null;
		try
		{

			switch (mi.MemberType)
			{
				case MemberTypes.Method:
					MethodInfo mi2 = (MethodInfo)mi;
					// Special-name methods, such as property and event accessors and operator
					// methods, are skipped; accessors are reached through the property and event
					// wrappers instead.
					if (!mi2.IsSpecialName)
						sciInd = new ClsMethodLib(Site, this, mi2);
					break;
				case MemberTypes.Constructor:
					ConstructorInfo ci2 = (ConstructorInfo)mi;
					sciInd = new ClsMethodLib(Site, this, ci2);
					break;
				case MemberTypes.Field:
					FieldInfo fi2 = (FieldInfo)mi;
					sciInd = new ClsFieldLib(Site,this,fi2);
					break;
				case MemberTypes.Property:
					PropertyInfo pi2 = (PropertyInfo)mi;
					sciInd = new ClsCompoundMemberIndexerLib(Site,this,pi2);
					break;
				case MemberTypes.Event:
					EventInfo ei2 = (EventInfo)mi;
					sciInd = new ClsCompoundMemberEventLib(Site, this,  ei2);
					break;
				default:
					sciInd = null;
					break;
			}

		}
		catch (Exception)
		{
		}
		return sciInd;
	}

	/// <summary>
	/// Linear search over a freshly built Members list, using exact, case-sensitive string equality
	/// on QualifiedName; returns the first match or null.
	/// </summary>
	internal SciMember FindMember(string memberQn) 
	{
		foreach (SciMember m in this.AsSciClass.Members)
		{
			if(m.QualifiedName.Equals(memberQn))
				return m;
		}
		return null;
	}

	/// <summary>
	/// Resolved through the Site on every access and not cached, so repeated use repeats the
	/// lookup.
	/// </summary>
	public Type Type
	{
		get
		{
			return (this.Site.FindType(_clrQn));
		}
	}

	#region SciClass Implementation

	SciClass AsSciClass
	{
		get
		{
			return this;
		}
	}


	/// <summary>
	/// A type that classifies as a class but carries the VB standard-module attribute is reported
	/// as Module. Every other kind comes straight from TypeKindToSciKind.
	/// </summary>
	SciElementKind CreateKind(Type myType)
	{
		TypeKind tk = this.Site.ClassifyType(myType);
		SciElementKind e = TypeKindToSciKind(tk);

		if (e == SciElementKind.Class && this.HasModuleNetAttribute(myType))  //Has StandardModuleNET attribute 
		{
			e = SciElementKind.Module;
		}
		return e;
	}

	/// <summary>
	/// Interface, Enum, Struct, Class and Delegate map one-to-one; any other TypeKind falls through
	/// to Class.
	/// </summary>
	protected static SciElementKind TypeKindToSciKind(TypeKind tk)
	{
		SciElementKind result = SciElementKind.Class;
		switch (tk)
		{
			case TypeKind.Interface:
				result = SciElementKind.Interface;
				break;
			case TypeKind.Enum:
				result = SciElementKind.Enum;
				break;
			case TypeKind.Struct:
				result = SciElementKind.Struct;
				break;
			case TypeKind.Class: result = SciElementKind.Class;
				break;
			case TypeKind.Delegate: result =  SciElementKind.Delegate;
				break;
		}
		return result;
	}

	SciTemplateInstantiation SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciType> parameters)
	{
		return new Elrevia.SCI.Impl.Common.Instantiations.ClassInstantiation(owner,this,parameters);
	}

	/// <summary>
	/// Each element is wrapped as a type, the instantiation is built over those wrappers, and only
	/// then is each wrapper given the instantiation as owner. The wrappers must exist before the
	/// instantiation and the instantiation before the owners, so the order cannot be collapsed.
	/// </summary>
	SciTemplateInstantiation SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciElement> elements)
	{
		ArrayList lst = new ArrayList();
		foreach (SciElement par in elements)
		{
			Elrevia.SCI.Impl.Common.Instantiations.TypeOnRE type = new Elrevia.SCI.Impl.Common.Instantiations.TypeOnRE(par);
			lst.Add(type);
		}
		Elrevia.SCI.Impl.Common.Instantiations.ClassInstantiation inst = 
			new Elrevia.SCI.Impl.Common.Instantiations.ClassInstantiation(owner,this,lst);
		foreach (Elrevia.SCI.Impl.Common.Instantiations.TypeOnRE type in lst)
		{
			type.SetOwner(inst);
		}
		return inst;
	}

	/// <summary>
	/// Cache for TemplateParameters, built on first read.
	/// </summary>
	ArrayList templataParams = null;
	IEnumerable TemplateParameters
	{
		get
		{
			if (templataParams == null)
			{
				templataParams = new ArrayList();
				Type myType = this.Type;
				// Only an open generic definition yields parameters; a non-generic or closed
				// constructed type leaves the cached list empty, for example List<int> gives none
				// while List<> gives one.
				if (myType.IsGenericTypeDefinition)
				{
					foreach (Type typePar in myType.GetGenericArguments())
					{
						TemplataParameter myPar = new TemplataParameter(Site,typePar,this);
						templataParams.Add(myPar);
					}
				}
			}
			return templataParams;
		}
	}

	/// <summary>
	/// Gives the class's cached template parameters the read-only list behavior of
	/// AbstractTemplateParameterList.
	/// </summary>
	class TemplateParemeterList : AbstractTemplateParameterList
	{
		ClsClassLib clsClassLib;
		internal TemplateParemeterList (ClsClassLib clsClassLib_)
		{
			this.clsClassLib = clsClassLib_;
		}
		protected override IEnumerable GetParameters()
		{
			return this.clsClassLib.TemplateParameters;
		}
	}

	public override string GetQualifiedName()
	{
		return this._clrQn.SciQn;
	}

	public override string Name
	{
		get
		{
			return this._name;
		}
		set
		{ 
			// The name cannot change; the attempt is only reported as NotSupported and _name keeps
			// its value.
			ClsLibImplState.IndicateState(ImplState.NotSupported, ImplAction.DoNothing);
		}
	}

	/// <summary>
	/// Attribute objects that do not override ToString return their full type name, which is what
	/// is compared against STANDARD_MODULE; inherited attributes are included because of the true
	/// argument.
	/// </summary>
	bool HasModuleNetAttribute(System.Type myType)
	{
		foreach (object attr in myType.GetCustomAttributes(true))
		{
			if (attr.ToString().CompareTo(ClsClassLib.STANDARD_MODULE) == 0)
				return true;
		}
		return false;
	}


	#endregion

	#region SciObject Implementation (ClsElementLib)
	public override SciElementKind Kind
	{
		get
		{
			return this._kind;
		}
	}
	SciProperties SciElement.SciProperties
	{
		get
		{
			return this._prop;
		}
	}

	bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
	{
		return false;
	}

	SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
	{
		return null;
	}

	SciNamespace SciClass.ContainingNamespace
	{
		get
		{
			return this.Site.FindLibNamespace(this.AsSciClass.Namespace);
		}
	}

	SciClass SciClass.ContainingClass
	{
		get
		{
			try
			{
				return _outerClass;
			}
			catch
			{
				return null;
			}
		}
	}
	/// <summary>
	/// First access reflects the type; later accesses return the same cached list.
	/// </summary>
	IEnumerable objects
	{
		get
		{
			if (_members == null)
			{
				_members = createMembers();
			}
			return _members;
		}
	}
	SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
	{
		return null;
	}

	bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
	{
		return false;
	}

	IEnumerable SciContainer.Objects
	{
		get
		{
			return this.objects;
		}
	}

	/// <summary>
	/// Built anew on every call, so callers get an independent list; nested classes are included
	/// only if they are SciMember instances.
	/// </summary>
	IEnumerable SciClass.Members
	{
		get
		{
			ArrayList retLst = new ArrayList();
			foreach (SciElement e in this.objects)
			{
				if (e is SciMember)
					retLst.Add(e);
			}
			return retLst;
		}
	}

	IEnumerable SciClass.Fields
	{
		get
		{
			ArrayList retLst = new ArrayList();
			foreach (SciMember e in AsSciClass.Members)
			{
				if (e is SciField)
					retLst.Add(e);
			}
			return retLst;
		}
	}

	IEnumerable SciClass.Methods
	{
		get
		{
			ArrayList retLst = new ArrayList();
			foreach (SciMember e in this.AsSciClass.Members)
			{
				if (e is SciMethod)
					retLst.Add(e);
			}
			return retLst;
		}
	}

	IEnumerable SciClass.Classes
	{
		get
		{
			ArrayList retLst = new ArrayList();
			foreach (SciObject e in this.objects)
			{
				if (e is SciClass)
					retLst.Add(e);
			}
			return retLst;
		}
	}

	/// <summary>
	/// Extends entries come first, followed by implements entries.
	/// </summary>
	IEnumerable SciClass.Inheritances
	{
		get
		{
			ArrayList retLst = new ArrayList();
			foreach (SciInheritance inh in this.AsSciClass.ExtendsList.Inheritences)
				retLst.Add(inh);
			foreach (SciInheritance inh in this.AsSciClass.ImplementsList.Inheritences)
				retLst.Add(inh);
			return retLst;
		}
	}

	SciInheritanceList SciClass.ImplementsList
	{
		get
		{
			return this._implementsList;
		}
	}
	SciInheritanceList SciClass.ExtendsList
	{
		get
		{
			return this._extendsList;
		}
	}
	string SciClass.Namespace
	{
		get
		{
			return _namespaceName;
		}
	}
	bool SciClass.IsSingleParted
	{
		get
		{
			return true;
		}
	}
	/// <summary>
	/// IsSingleParted is always true here, so asking for parts throws; getParts below throws the
	/// same way.
	/// </summary>
	List<SciClassPart> SciClass.Parts
	{
		get
		{
			throw new Exception("Class is single parted");
		}
	}
	#endregion

	#region SciScope
	/// <summary>
	/// Includes every cached object that is a SciElement, which covers both members and nested
	/// classes.
	/// </summary>
	IEnumerable SciScope.DeclaredElements
	{
		get
		{
			ArrayList retLst = new ArrayList();
			foreach (SciObject el in this.objects)
			{
				if (el is SciElement)
					retLst.Add(el);
			}
			return retLst;
		}
	}

	bool SciScope.IsDeleted
	{
		get
		{
			return false;
		}
	}
	void SciScope.VisitReferences(SciReferenceVisitor visitor)
	{
		ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
	}

	void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement)
	{
		ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
	}

	void SciScope.VisitExpressions(SciExpressionVisitor visitor)
	{
		ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
	}

	void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind)
	{
		ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
	}

	void SciScope.VisitStatements(SciStatementVisitor visitor)
	{
		ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
	}

	void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
	{
		ClsLibImplState.IndicateState(ImplState.NotImplemented, ImplAction.DoNothing);
	}
	#endregion

	#region SciTemplate

	SciTemplateKind SciTemplate.TemplateKind
	{
		get
		{
			return SciTemplateKind.CLASS;
		}
	}

	SciTemplateNonSpecializedParameterList SciTemplate.TemplateParameterList
	{
		get
		{
			// A new wrapper is created on each call, but all wrappers read the same cached
			// TemplateParameters list.
			return new TemplateParemeterList(this);
		}
	}

	SciTemplateParameterConstraintsList SciTemplate.Constraints
	{
		get
		{
			return new ConstraintList();
		}
	}

	#endregion

	#region Helper Properties
	SciScope AsSciScope
	{
		get
		{
			return this;
		}
	}

	SciContainer AsSciContainer
	{
		get
		{
			return this;
		}
	}

	SciTemplate AsSciTemplate
	{
		get
		{
			return this;
		}
	}
	SciTemplateEx AsSciTemplateEx
	{
		get
		{
			return this;
		}
	}
	#endregion

	#endregion

	#region Implementation of JSci Interfaces

	com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciElement[] parameters)
	{
		// Converts the array element by element with casts, so every parameter must also implement
		// the .NET-side SciElement, or an InvalidCastException is thrown.
		return (com.elrevia.tg.sci.SciTemplateInstantiation)this.AsSciTemplateEx.getInstantiation((SciElement)owner, Array.ConvertAll<com.elrevia.tg.sci.SciElement, SciElement>(parameters, delegate(com.elrevia.tg.sci.SciElement el) { return (SciElement)el; }));
	}


	com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciType[] parameters)
	{
		return (com.elrevia.tg.sci.SciTemplateInstantiation)this.AsSciTemplateEx.getInstantiation((SciElement)owner, Array.ConvertAll<com.elrevia.tg.sci.SciType, SciType>(parameters, delegate(com.elrevia.tg.sci.SciType type) { return (SciType)type; }));
	}

	int com.elrevia.tg.sci.SciTemplate.getTemplateKind()
	{
		// Passes the enum's underlying integer value to the com.elrevia.tg.sci side.
		return (int)AsSciTemplate.TemplateKind;
	}

	com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList()
	{
		return (com.elrevia.tg.sci.SciTemplateParameterList)AsSciTemplate.TemplateParameterList;
	}

	com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList()
	{
		return (com.elrevia.tg.sci.SciTemplateConstraintsList)AsSciTemplate.Constraints;
	}

	com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances()
	{
		return new Elrevia.SCI.Impl.JSciEnum.SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
	}

	com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace()
	{
		return (com.elrevia.tg.sci.SciNamespace) AsSciClass.ContainingNamespace;
	}

	com.elrevia.tg.sci.enums.SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes()
	{
		// The com.elrevia.tg.sci attributes are the class's fields, not custom attributes.
		return new Elrevia.SCI.Impl.JSciEnum.SciAttributeEnumerationAdapter(AsSciClass.Fields);
	}

	com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList()
	{
		return (com.elrevia.tg.sci.SciInheritanceList) AsSciClass.ImplementsList;
	}

	com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList()
	{
		return (com.elrevia.tg.sci.SciInheritanceList) AsSciClass.ExtendsList;
	}

	com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass()
	{
		return (com.elrevia.tg.sci.SciClass) AsSciClass.ContainingClass;
	}

	com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses()
	{
		return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(AsSciClass.Classes);
	}

	com.elrevia.tg.sci.enums.SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations()
	{
		return new Elrevia.SCI.Impl.JSciEnum.SciOperationEnumerationAdapter(AsSciClass.Methods);
	}

	com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciClass.members()
	{
		return new Elrevia.SCI.Impl.JSciEnum.SciMemberEnumerationAdapter(AsSciClass.Members);
	}

	bool com.elrevia.tg.sci.SciScope.isDeleted()
	{
		return AsSciScope.IsDeleted;
	}

	com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
	{
		return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
	}

	void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
	{
		// The proxy adapts the com.elrevia.tg.sci visitor into the .NET-side visitor shape before
		// forwarding.
		ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
		AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
	}

	void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
	{
		ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
		AsSciScope.VisitReferences(proxy.ReferenceVisitor);
	}

	void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
	{
	}

	void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
	{
	}

	void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
	{
	}

	void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
	{
	}

	com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
	{
		return (com.elrevia.tg.sci.SciObject) AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
	}

	bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
	{
		return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
	}

	com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
	{
		return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
	}

	public com.elrevia.tg.sci.enums.SciClassPartEnumeration getParts()
	{
		return new Elrevia.SCI.Impl.JSciEnum.SciClassPartEnumeration(AsSciClass.Parts);
	}

	public bool isSingleParted()
	{
		return AsSciClass.IsSingleParted;
	}

	#endregion
}
#endregion

}
