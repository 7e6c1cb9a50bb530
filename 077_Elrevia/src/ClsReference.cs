/*
 * Exposes reflected methods, constructors, namespaces and parameter lists as elements of the SCI
 * model. ReflectedMethod wraps a MethodBase and builds its MethodParameterList when it is
 * constructed. It derives name, kind, return type, signature and qualified name from reflection,
 * and most of its com.tormera.openapi.sci members cast to the matching Elrevia.SCI member and
 * forward the call. NamespaceElement holds only a dotted qualified name and asks its
 * ILibraryLookup site for its parent, classes and sub-namespaces. ParameterListBase keeps a list
 * that each subclass fills from its own ParameterInfo array when it is constructed, and
 * ContractChecks passes conditions through without logging anything.
 */
using System;
using System.Collections;
using System.Reflection;

using Elrevia.SCI;
using Elrevia.SCI.VS;
using Elrevia.SCI.VS.LIB;
using VSLangProj;

/// <summary>
/// A method or constructor read through reflection.
/// </summary>
internal class ReflectedMethod : SciElementBase, SciMethod, com.tormera.openapi.sci.SciOperation
{
	/// <summary>
	/// Returned as the containing class, and its QualifiedName is the prefix of this member's
	/// QualifiedName.
	/// </summary>
	private	SciClassElement			m_class = null;
	private	MethodBase				m_mi = null;
	/// <summary>
	/// Signature and QualifiedName read this field directly, while the ParameterList getter
	/// rebuilds it if it is null.
	/// </summary>
	private	ParameterListBase		m_paramList = null ;

	// for constructors and methods.
	public ReflectedMethod(ILibraryLookup site, SciClassElement owner, MethodBase mi)
		: base(site)
	{
		m_class = owner;
		m_mi = mi;
		// This must come after m_mi is set, because the MethodParameterList constructor fills its
		// parameters at once through GetMethodBase.
		m_paramList = BuildParameterList();
	}

	private MethodParameterList BuildParameterList()
	{
		// The list keeps this method as its owner and reads the wrapped MethodBase back through
		// GetMethodBase.
		return new MethodParameterList( ((SciObjectBase)this).GetSite(), this );
	}



	public MethodBase GetMethodBase()
	{
		return m_mi;
	}


	private SciElement This()
	{
		return (SciElement)this;
	}

	#region SciMember
	//from SciMember
	SciClass SciMember.ContainingClass
	{
		get
		{
			return m_class;
		}
	}

	SciMemberDefinition SciMember.Definition
	{
		get
		{
			return null;
		}
	}

	string SciMember.Signature
	{
		get
		{
			// The name followed by the comma-joined parameter types in parentheses; a method Add
			// with parameters of types T1 and T2 gives "Add(T1,T2)".
			return This().Name + '(' + m_paramList.Signature + ')';
		}
	}
	#endregion

	#region SciFunction
	// from SciMember
	SciType SciFunction.ReturnType
	{
		get
		{
			// A constructor reports void, and a method reports MethodInfo.ReturnType; any other
			// member type gives null. The setter below ignores its value, and CanSetReturnType is
			// always false.
			switch (m_mi.MemberType)
			{
				case MemberTypes.Constructor:
					return new SystemTypeReference(((SciObjectBase)this).GetSite(), this, typeof(void));
				case MemberTypes.Method:
					return new SystemTypeReference(((SciObjectBase)this).GetSite(), this, ((MethodInfo)m_mi).ReturnType);
			}
			return null;
		}
		set { }
	}

	SciParameterList SciFunction.ParameterList
	{
		get
		{
			// Rebuilds the list if it is null; otherwise the list made in the constructor is
			// reused.
			if (null == m_paramList) m_paramList = BuildParameterList();
			return m_paramList;
		}
	}

	//from SciRoutine
	SciCodeBlock SciRoutine.Body
	{
		// Reflected members have no code body, so the getter gives null and the setter ignores its
		// value.
		get { return null; }
		set { }
	}

	bool SciFunction.CanSetReturnType(SciType type)
	{
		return false;
	}

	//from SciFunction
	bool SciFunction.StateCorrect
	{
		get { return true; }
	}

	//from SciRoutine
	bool SciRoutine.CanSetBody(SciCodeBlock body)
	{
		return false;
	}

	#endregion





	//from SciObject

	public override string Name
	{
		get
		{
			string result;
			switch(m_mi.MemberType)
			{
				case MemberTypes.Constructor:
					// For constructors the declaring type's name is used in place of the reflected
					// method name.
					result = m_mi.DeclaringType.Name ;
					break ;
				default:
					result = m_mi.Name ;
					break ;
			}
			// Turns '+' into '.', so "Outer+Inner" becomes "Outer.Inner"; the null check guards
			// the Replace call.
			if ( null != result)
				result = result.Replace("+",".");
			return result;
		}
		set{}
	}

	//from SciElement
	public override SciElementKind Kind
	{
		get
		{
			switch (m_mi.MemberType)
			{
				case MemberTypes.Constructor:
					return SciElementKind.Constructor;
				default:
					return SciElementKind.Method;
			}
		}
	}

	SciProperties SciElement.SciProperties
	{
		get
		{
			// A new MemberSciProperties wrapper is made on every read.
			return new MemberSciProperties(this);
		}
	}
	
	public override string QualifiedName
	{
		get
		{
			string signature = m_paramList.Signature;
			string fqname = m_class.QualifiedName + '.' + This().Name + '(' + signature + ')' ;
			// Appends "static" after the closing parenthesis for a static constructor; with class
			// "N.C" and no parameters this gives "N.C.C()static" instead of "N.C.C()".
			if ( (SciElementKind.Constructor == This().Kind) && m_mi.IsStatic )
				fqname += "static";
			return fqname ;
		}
	}


	#region com.tormera.openapi.sci.

	/// <summary>
	/// These casts reach the explicitly implemented Elrevia.SCI members, and the com.tormera
	/// methods below forward to them.
	/// </summary>
	private SciFunction This1() { return this; }
	private SciMember This2() { return this; }

	//from SciFunction
	com.tormera.openapi.sci.SciType com.tormera.openapi.sci.SciFunction.getReturnType()
	{
		// The SystemTypeReference returned by ReturnType must also implement the com.tormera
		// SciType for this cast to succeed.
		return (com.tormera.openapi.sci.SciType)This1().ReturnType;
	}
	void com.tormera.openapi.sci.SciFunction.setReturnType(com.tormera.openapi.sci.SciType type)
	{
		This1().ReturnType = (Elrevia.SCI.SciType)type;
	}
	bool com.tormera.openapi.sci.SciFunction.canSetReturnType(com.tormera.openapi.sci.SciType type)
	{
		return This1().CanSetReturnType((Elrevia.SCI.SciType)type);
				
	}
	com.tormera.openapi.sci.SciParameterList com.tormera.openapi.sci.SciFunction.getParameterList()
	{
		return (com.tormera.openapi.sci.SciParameterList)This1().ParameterList;
	}
	com.tormera.openapi.sci.SciCodeBlock com.tormera.openapi.sci.SciRoutine.getBody()
	{
		return (com.tormera.openapi.sci.SciCodeBlock)((SciRoutine)This1()).Body;
	}
	void com.tormera.openapi.sci.SciRoutine.setBody(com.tormera.openapi.sci.SciCodeBlock body)
	{
		((SciRoutine)This1()).Body = (Elrevia.SCI.SciCodeBlock)body;
	}
	bool com.tormera.openapi.sci.SciRoutine.canSetBody(com.tormera.openapi.sci.SciCodeBlock body)
	{
		return ((SciRoutine)This1()).CanSetBody((Elrevia.SCI.SciCodeBlock)body);
				
	}
	/// <summary>
	/// Reflected methods report no throw list, the multi-change calls do nothing, and a
	/// multi-change is never reported as started.
	/// </summary>
	com.tormera.openapi.sci.SciThrowList com.tormera.openapi.sci.SciFunction.getThrowList()
	{
		return null;
	}
	void com.tormera.openapi.sci.SciFunction.startMultiChange()
	{
	}
	void com.tormera.openapi.sci.SciFunction.finishMultiChange()
	{
	}
	bool com.tormera.openapi.sci.SciFunction.isMultiChangeStarted()
	{
		return false;
	}
	bool com.tormera.openapi.sci.SciFunction.isStateCorrect() { return This1().StateCorrect; }

	string com.tormera.openapi.sci.SciMember.getSignature() { return This2().Signature; }
	com.tormera.openapi.sci.SciMemberDefinition com.tormera.openapi.sci.SciMember.getDefinition()
	{
		return (com.tormera.openapi.sci.SciMemberDefinition)This2().Definition;
	}
	com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciMember.getContainingClass()
	{
		return (com.tormera.openapi.sci.SciClass)This2().ContainingClass;
	}
	#endregion
}


/// <summary>
/// Describes a namespace of a referenced library by its qualified name, resolving children and
/// parent through the site on each request.
/// </summary>
internal class NamespaceElement : SciElementBase, SciNamespace, SciContainer, IDeletableQualified, com.tormera.openapi.sci.SciNamespace, com.tormera.openapi.sci.SciContainer
{
	/// <summary>
	/// A dotted full name; an empty string has no parent and is its own Name.
	/// </summary>
	private string	m_qualifiedName;
	
	internal NamespaceElement(ILibraryLookup site, string qualifiedName)
		: base(site)
	{
		m_qualifiedName = qualifiedName;
	}

	public override string QualifiedName
	{
		get
		{
			return m_qualifiedName;
		}
	}

	//from SciNamespace
	SciNamespace SciNamespace.ParentNamespace()
	{
		string qname;
		// "A.B.C" has its last dot at 3, and Remove(3, 2) leaves "A.B"; "A" has no dot, so the
		// site is asked for the namespace named "".
		if (m_qualifiedName.Length < 1)
			return null;
		int pos = m_qualifiedName.LastIndexOf(".");
		if (-1 == pos)
		{
			qname = "";
		}
		else
		{
			qname = m_qualifiedName.Remove(pos, m_qualifiedName.Length - pos);
		}
		return ((SciObjectBase)this).GetSite().FindLibNamespace(qname);
	}
	IEnumerable SciNamespace.Classes
	{
		get
		{
			ArrayList libclasses = new ArrayList();
			// Every class name the site lists is resolved to an element; Expect only returns its
			// condition, so names that resolve to null are skipped.
			IEnumerable classNames = ((SciObjectBase)this).GetSite().GetClassesNames(this);
			foreach( QualifiedNamePair libclassname in classNames )
			{
				SciElement classelement = ((SciObjectBase)this).GetSite().FindLibClass(libclassname);
				if ( ContractChecks.Expect(null != classelement) )
					libclasses.Add(classelement);
			}
			return libclasses;
		}
	}

	IEnumerable SciNamespace.Namespaces
	{
		get
		{
			ArrayList libnamespaces = new ArrayList();
			// Only the direct children are listed (NoRecursively), each resolved through the site
			// and skipped if null.
			foreach ( String ns in ((SciObjectBase)this).GetSite().GetSubNamespacesNames( m_qualifiedName, WalkKind.NoRecursively ) )
			{
				SciNamespace element = ((SciObjectBase)this).GetSite().FindLibNamespace(ns);
				if ( ContractChecks.Expect(null != element) )
					libnamespaces.Add(element);
			}
			return libnamespaces;
		}
	}

	public override string Name
	{
		get
		{
			if (m_qualifiedName.Length < 1)
			{
				return m_qualifiedName;
			}
			// "A.B.C" has its last dot at 3, and Remove(0, 4) leaves "C"; with no dot LastIndexOf
			// is -1, so Remove(0, 0) keeps the whole name.
			return m_qualifiedName.Remove(0, m_qualifiedName.LastIndexOf(".") + 1);
		}
		set
		{
			// HandleImplState takes no action, so a renamed namespace keeps its name.
			ContractChecks.HandleImplState( ImplState.NotSupported, ImplAction.DoNothing );
		}
	}

	public override SciElementKind Kind
	{
		get
		{
			return SciElementKind.Namespace;
		}
	}

	#region SciContainer

	IEnumerable SciContainer.Objects
	{
		get
		{
			ArrayList child = new ArrayList();
			// Classes come before sub-namespaces, and both lookups run again on each read.
			foreach ( SciObject e in ((SciNamespace)this).Classes ) { child.Add( e ); }
			foreach ( SciObject ns in ((SciNamespace)this).Namespaces ) { child.Add( ns ); }
			return child;
		}
	}
	#endregion

	//---- GLUE CODE for destroying COM dependencies

	private SciNamespace This() { return this; }
	private SciContainer AsSciContainer() { return this; }

	#region com.tormera.openapi.sci.

	//from com.tormera.openapi.sci.SciNamespace
	com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciNamespace.getContainingNamespace()
	{
		return (com.tormera.openapi.sci.SciNamespace)This().ParentNamespace();
	}

	string com.tormera.openapi.sci.SciNamespace.getName()
	{
		return ((SciElement)This()).Name;
	}

	com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciNamespace.classes()
	{
		return new SciClassEnumerationAdapter(This().Classes);
	}
	com.tormera.openapi.sci.@enum.SciNamespaceDeclarationEnumeration com.tormera.openapi.sci.SciNamespace.declarations()
	{
		// No declarations are given for library namespaces.
		return null;
	}
	com.tormera.openapi.sci.@enum.SciNamespaceEnumeration com.tormera.openapi.sci.SciNamespace.namespaces()
	{
		return new SciNamespaceEnumerationAdapter(This().Namespaces);
	}
	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		// Casts the arguments to Elrevia.SCI objects and the result back to a com.tormera object
		// around the Elrevia.SCI Paste.
		return (com.tormera.openapi.sci.SciObject)AsSciContainer().Paste((Elrevia.SCI.SciObject) obj, (Elrevia.SCI.SciObject) anchor, before);
	}
	bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		return AsSciContainer().CanPaste((Elrevia.SCI.SciObject )  obj, (Elrevia.SCI.SciObject  ) anchor, before);
	}
	com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
	{
		return new SciObjectEnumerationAdapter(AsSciContainer().Objects);
	}
	#endregion
}
	
/// <summary>
/// This 'debug' class simplifies the tracing code.
/// </summary>
internal class ContractChecks
{
	static public void LogMessage( string message ) {}
	/// <summary>
	/// Returns its argument unchanged, so callers can use it directly as the test in an if.
	/// </summary>
	static public bool Expect( bool expression ) { return expression ; }
	static public void LogWarning( string message ) {}
	static public void LogError( string message ) {}
	static public void HandleImplState( ImplState state, ImplAction action ) 
	{
		// No state leads to any action here.
		switch( state )
		{
			case ImplState.NotImplemented :
				break ;
			case ImplState.NotSupported :
				break ;
		}
	}

	static private string BuildFQN()
	{
		// Frame 0 is BuildFQN itself, so frame 2 is two calls above it; the result has the form
		// "Type.Method", or "" when the trace has one frame or none.
		System.Diagnostics.StackTrace stacktrace = new System.Diagnostics.StackTrace();
		if ( stacktrace.FrameCount > 1 )
		{
			System.Diagnostics.StackFrame frame = stacktrace.GetFrame(2);
			return frame.GetMethod().ReflectedType.Name + "." + frame.GetMethod().Name;
		}
		return "";
	}
}

/// <summary>
/// Subclasses call buildParameters from their constructors to fill the parameters list, and they
/// supply Signature (types only) and GetText (types with names).
/// </summary>
internal abstract class ParameterListBase : SciParameterList, SciContainer, com.tormera.openapi.sci.SciParameterList, com.tormera.openapi.sci.SciContainer
{
	private ILibraryLookup m_site;

	public abstract string Signature { get; }

	public ParameterListBase(ILibraryLookup site)
	{
		m_site = site;
	}

	public ILibraryLookup GetSite()
	{
		return m_site;
	}

	public static string GetParameterType(ParameterInfo pinfo)
	{
		return SystemTypeReference.ToDottedName(pinfo.ParameterType);
	}

	public static string JoinParameterTypes( ParameterInfo[] pinfos )
	{
		// A comma is added before each type after the first, so types T1 and T2 give "T1,T2", and
		// an empty array gives "".
		string signature = "";
		for ( int i = 0 ; i < pinfos.Length ; i ++ )
		{
			if(!signature.Equals("")) signature += ",";
			signature += GetParameterType( pinfos[ i ] );
		}
		return signature ;
	}
	

	protected abstract void buildParameters();
	protected abstract string GetText();
	/// <summary>
	/// Field initializers run before any constructor body, so this list exists when a subclass
	/// constructor calls buildParameters.
	/// </summary>
	protected ArrayList parameters = new ArrayList();

	#region SciParameterList
	IEnumerable SciParameterList.Parameters
	{
		get
		{
			// Callers get a copy, so changing it leaves this list unchanged.
			ArrayList list = new ArrayList(parameters);
			return list;
		}
	}

	string SciParameterList.Text
	{
		get
		{
			return GetText();
		}
		// The text is read-only: the setter ignores its value, and CanSetText is always false.
		set { }
	}

	bool SciParameterList.CanSetText(string text)
	{
		return false;
	}
	#endregion

	#region SciContainer
	IEnumerable SciContainer.Objects
	{
		get
		{
			// The container's objects are the parameter elements themselves.
			return ((SciParameterList)this).Parameters;
		}
	}

	SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
	{
		// Nothing can be pasted into a reflected parameter list.
		return null;
	}

	bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
	{
		return false;
	}
	#endregion


	//---- GLUE CODE for destroying COM dependencies

	private SciParameterList This() { return this; }
	private SciContainer AsSciContainer() { return this; }

	#region com.tormera.openapi.sci.
	//from com.tormera.openapi.sci.SciParameterList
	com.tormera.openapi.sci.@enum.SciParameterEnumeration com.tormera.openapi.sci.SciParameterList.parameters()
	{
		// Each com.tormera member casts to the Elrevia.SCI interface and forwards, and
		// enumerations are wrapped in adapters.
		return new SciParameterEnumerationAdapter(This().Parameters);
	}
	string com.tormera.openapi.sci.SciParameterList.getText()
	{
		return This().Text;
	}
	void com.tormera.openapi.sci.SciParameterList.setText(string text)
	{
		This().Text = text;
	}
	bool com.tormera.openapi.sci.SciParameterList.canSetText(string text)
	{
		return This().CanSetText(text);
	}
	//from com.tormera.openapi.sci.SciContainer
	com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		return (com.tormera.openapi.sci.SciObject) AsSciContainer().Paste((Elrevia.SCI.SciObject) obj, (Elrevia.SCI.SciObject) anchor, before);
	}
	bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
	{
		return AsSciContainer().CanPaste((Elrevia.SCI.SciObject) obj, (Elrevia.SCI.SciObject)  anchor, before);
	}
	com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
	{
		return new SciObjectEnumerationAdapter(AsSciContainer().Objects);
	}
	#endregion
}


/// <summary>
/// For constructors and Methods
/// </summary>
internal class MethodParameterList : ParameterListBase
{
	private ReflectedMethod		m_method;

	public MethodParameterList(ILibraryLookup site, ReflectedMethod owner)
		: base(site)
	{
		m_method = owner;
		// Runs after m_method is set, because buildParameters reads the MethodBase through it.
		buildParameters();
	}

	public override string Signature
	{
		get
		{
			// The signature is read from reflection again each time, not from the stored parameter
			// elements.
			MethodBase mi = m_method.GetMethodBase();
			ParameterInfo[] parameters = mi.GetParameters();


			string type = ParameterListBase.JoinParameterTypes( parameters );
			return type ;
		}
	}

	// create parameters from an specified array
	protected override void buildParameters()
	{
		MethodBase mi = m_method.GetMethodBase();

		// For constructors and methods we can support arguments.
		try
		{
			// An exception from GetParameters or from making an element is swallowed, and any
			// elements added before it stay in the list.
			ParameterInfo[] parameters = mi.GetParameters();
			for (int i = 0; i < parameters.Length; i++)
			{
				this.parameters.Add(new ParameterElement(GetSite(), m_method, parameters[i]));
			}
		}
		catch (Exception)
		{
		}

	}

	/// <summary>
	/// Gives "type name" pairs joined by ", ", such as "T1 a, T2 b"; an exception in the loop
	/// returns the text built so far.
	/// </summary>
	protected override string GetText()
	{
		MethodBase mi = m_method.GetMethodBase();

		ParameterInfo[] parameters = mi.GetParameters();
		string signature = "";
		try
		{
			for (int i = 0; i < parameters.Length; i++)
			{
				if(!signature.Equals(""))
					signature += ", "; 
				signature += ParameterListBase.GetParameterType(parameters[i]) + " " + parameters[i].Name;
			}
		}
		catch (Exception)
		{
		}
		return signature;
	}
}

internal class PropertyParameterList : ParameterListBase
{
	/// <summary>
	/// The indexer supplies the accessor method whose parameters form this list.
	/// </summary>
	private IndexerMember		m_prop;

	public PropertyParameterList(ILibraryLookup site, IndexerMember owner)
		: base(site)
	{
		m_prop = owner;
		buildParameters();
	}

	private ParameterInfo[] AccessorParamsExceptValue()
	{
		// An accessor that returns void is taken to be a setter. For a setter (int i, T value) the
		// last parameter is dropped, leaving (int i), while a getter's parameters are kept as they
		// are.
		MethodInfo mi = m_prop.GetAccessorToReadProps();

		// caller has responsibility for parameter validation
		ParameterInfo[] pinfos = null ;
		if ( mi.ReturnType == typeof(void) )
		{
			// this is a set accessor method (we suppose).
			// do not consider the last parameter, which is the value itself (not considered on LIS).
			ParameterInfo[] allParameters = mi.GetParameters();
			pinfos = new ParameterInfo[ allParameters.Length-1 ];
			for(int i=0; i<pinfos.Length; i++)
			{
				pinfos[i] = allParameters[ i ] ;
			}
		}
		else
			pinfos = mi.GetParameters();
		return pinfos;
	}
	public override string Signature
	{
		get
		{
			// Uses the same filtered array as buildParameters and GetText, so the value parameter
			// never shows up.
			return ParameterListBase.JoinParameterTypes( AccessorParamsExceptValue() );
		}
	}

	// create parameters from an specified array
	protected override void buildParameters()
	{
		ParameterInfo[] parameters = AccessorParamsExceptValue();
		for (int i = 0; i < parameters.Length; i++)
		{
			// Each element is owned by the indexer and not by its accessor method.
			this.parameters.Add(new ParameterElement(GetSite(), m_prop, parameters[i]));
		}
	}

	protected override string GetText()
	{
		ParameterInfo[] parameters = AccessorParamsExceptValue();
		string signature = "";
		for (int i = 0; i < parameters.Length; i++)
		{
			if(!signature.Equals(""))
				signature += ", "; 
			signature += ParameterListBase.GetParameterType(parameters[i]) + " " + parameters[i].Name;
		}
		return signature;
	}
}


/// <summary>
/// Lists a delegate's parameters, taken from the Invoke method passed in and owned by the delegate
/// class.
/// </summary>
internal class InvokeParameterList : ParameterListBase
{
	private DelegateClass	m_method;
	private MethodInfo		m_invokeMethod;

	public InvokeParameterList(ILibraryLookup site, DelegateClass owner, MethodInfo invokeMethod)
		: base(site)
	{
			m_method = owner;
			m_invokeMethod = invokeMethod;
		// Runs after both fields are set, because buildParameters reads m_invokeMethod.
		buildParameters();
	}

	public override string Signature
	{
		get
		{
			ParameterInfo[] parameters = m_invokeMethod.GetParameters();
			string signature = ParameterListBase.JoinParameterTypes(parameters);
			return signature;
		}
	}

	// create parameters from an specified array
	protected override void buildParameters()
	{
		ParameterInfo[] parameters = m_invokeMethod.GetParameters();
		for (int i = 0; i < parameters.Length; i++)
		{
			this.parameters.Add(new ParameterElement(GetSite(), m_method, parameters[i]));
		}
	}

	protected override string GetText()
	{
			ParameterInfo[] parameters = m_invokeMethod.GetParameters();
		string signature = "";
		for (int i = 0; i < parameters.Length; i++)
		{
			if(!signature.Equals(""))
				signature += ", "; 
			// Gives the same "type name" format as the other lists; the delegate shown with
			// parameters T1 a and T2 b gives "T1 a, T2 b".
			signature += ParameterListBase.GetParameterType(parameters[i]) + " " + parameters[i].Name;
		}
		return signature;

	}
}
