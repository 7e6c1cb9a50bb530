/*
 * Builds read-only code-model views of methods and constructors from System.Reflection data, and
 * looks up classes across the libraries a project is connected to. ClsMethodLib works out its
 * kind, return type, name, generic parameters, properties, parameter list and qualified name once,
 * in its constructor, and serves them through explicit Elrevia.SCI members whose setters and
 * change checks do nothing or report false. ClsLibrarian.FindClassInAllLibs tries the library
 * named at the start of fn first, then searches every library it collected.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.MSIL
{
	internal  class ClsLibrarian
	{

		internal static ClsLibrarian Instance
		{
			// Each read creates a new ClsLibrarian; the class keeps no state between lookups.
			get { return new ClsLibrarian(); }
		}

		internal SciClass FindClassInAllLibs(ClrQn qn, SciProject excludingThisLib, string fn)
		{
			// make bootstrap in the same lib, if no found -> try to find class in all loaded libraries

			string libName = "";
			// The library name is the trimmed text before the first comma: "Foo, Bar" gives "Foo".
			// With no comma, or a comma at position 0, libName stays empty and matches no library.
			int end = fn.IndexOf(',');
			if (end > 0) {
				libName = fn.Substring(0, end).Trim();
			}

			Hashtable bases = new Hashtable();
			// The starting project joins the fallback set, so it is searched too. Hashtable.Add
			// throws ArgumentNullException when excludingThisLib is null.
			bases.Add(excludingThisLib, excludingThisLib);
			foreach (SciProject Project in SciModelAccess.Model.GetDependants(excludingThisLib)) {
				foreach (SciProject lib in SciModelAccess.Model.GetDependencies(Project)) {
					// The Hashtable records each library once, so a dependency shared by several
					// dependants is checked only once here.
					if (!bases.ContainsKey(lib)) {
						if (lib.Name.Equals(libName)) {
							bases.Remove(lib);
							SciClass c = lib.FindClass(qn.BaseType.SciQn);
							if (c != null) {
								return c;
							} else {
								bases.Add(lib, lib);
							}
						} else {
							bases.Add(lib, lib);
						}
					}
				}
			}

			// Hashtable key order is unspecified, so when several libraries hold the class, which
			// one is returned is not fixed.
			foreach (SciProject Project in bases.Keys) {
				SciClass c = Project.FindClass(qn.BaseType.SciQn);
				if (c != null)
					return c;
			}
			return null;
		}
	}

	[Serializable()]
	internal partial class ClsMethodLib : ClsElementLib, SciMethod, SciTemplate
	{
		private ClsClassLib _owner;
		private ClsParameterListLib _parameterList;
		private readonly SciElementKind kind;
		private readonly SciType type;
		private readonly string name;
		private readonly string qualifiedName;
		private readonly SciProperties prop;
		private readonly ArrayList templataParams;

		public ClsMethodLib(ClsObjectLibSite site, ClsClassLib owner, System.Reflection.MethodBase mi) : base(site)
		{
			// The order matters: CreateQN needs _owner, Name, Kind and the signature that
			// CreateSignature leaves in _parameterList.Sig, so it must run last.
			this._owner = owner;
			templataParams = CreateTemplateParameters(mi);
			this.kind = CreateKind(mi);
			this.type = CreateType(mi);
			this.name = CreateName(mi);
			this.prop = new ClsMethodPropertiesLib(this, mi);
			this._parameterList = createParameterList(mi);
			_parameterList.CreateSignature();
			this.qualifiedName = CreateQN(mi);
		}

		private ClsMethodParameterListLib createParameterList(System.Reflection.MethodBase mi)
		{
			return new ClsMethodParameterListLib(Site, this, mi);
		}

		internal override void RestoreSite(ClsObjectLibSite site)
		{
			// Every parameter gets the new site before the method itself.
			foreach (ClsObjectLib parameter in _parameterList.Params) {
				parameter.RestoreSite(site);
			}
			base.RestoreSite(site);
		}

		private SciElementKind CreateKind(System.Reflection.MethodBase mi)
		{
			System.Reflection.MemberTypes @memberType = mi.MemberType;
			if (@memberType == System.Reflection.MemberTypes.Constructor) {
				return SciElementKind.Constructor;
			} else {
				return SciElementKind.Method;
			}
		}

		private SciType CreateType(System.Reflection.MethodBase mi)
		{
			switch (mi.MemberType) {
				// Constructors are given a void return type; any member type that is neither
				// constructor nor method gives null.
				case System.Reflection.MemberTypes.Constructor:
					return new ClsTypeLib(Site, this, typeof(void));
				case System.Reflection.MemberTypes.Method:
					return new ClsTypeLib(Site, this, ((System.Reflection.MethodInfo)mi).ReturnType);
			}
			return null;
		}

		private string CreateName(System.Reflection.MethodBase mi)
		{
			string result;
			switch (mi.MemberType) {
				case System.Reflection.MemberTypes.Constructor:
					// A constructor takes its declaring type's name, so it reads like the class
					// name in signatures.
					result = mi.DeclaringType.Name;
					break;
				default:
					result = mi.Name;
					break;
			}
			// Nested types -- PLUS to DOT name conversion for methods
			if (result != null) {
				// Any '+' becomes '.', so "A+B" turns into "A.B".
				result = result.Replace("+", ".");
			}
			return result;
		}

		private string CreateQN(System.Reflection.MethodBase mi)
		{
			// With owner "N.C", name "M" and signature text s, this gives "N.C.M(s)".
			string qn = _owner.GetQualifiedName() + "." + AsSciElement.Name + "(" + _parameterList.Sig + ")";
			if (SciElementKind.Constructor == AsSciElement.Kind) {
				// A static constructor gets "static" after the parenthesis, so "N.C.C()" and
				// "N.C.C()static" stay distinct although both take no parameters.
				if (mi.IsStatic) {
					qn += "static";
				}
			}
			return qn;
		}

		private ArrayList CreateTemplateParameters(System.Reflection.MethodBase myMethodInfo)
		{
			ArrayList result = new ArrayList();
			// A non-generic method yields an empty list; otherwise there is one TemplataParameter
			// per generic argument, in GetGenericArguments order.
			if (myMethodInfo.IsGenericMethod) {
				TemplataParameter templataParameter;
				foreach (System.Type type in myMethodInfo.GetGenericArguments()){
					templataParameter = new TemplataParameter(Site, type,this);
					result.Add(templataParameter);					
				}
			}
			return result;
		}

		#region SciMethod

		#region SciTemplate

		#region liskov violation
		//For overloaded method there doesn't exist unambiguous definition of
		//TemplateParemeterList. We do not distinct them since method description works like strings(many parameters for
		//on signature) in c++ for example. In c# (non-generic) there is possible to override the method with generic.
		//So there 2 different template parameters (with different names usually).
		//It is better to provide additional collection (differ generic and non-generic).
		private class TemplateParemeterList : AbstractTemplateParameterList
		{
			private ClsMethodLib clsMethodLib;

			internal TemplateParemeterList(ClsMethodLib clsMethodLib_){
				this.clsMethodLib= clsMethodLib_;
			}

			protected override IEnumerable GetParameters()
			{
				return clsMethodLib.templataParams;
			}
		}
		#endregion

		SciTemplateKind SciTemplate.TemplateKind{
			get{
				return SciTemplateKind.SCI_TK_METHOD;
			}
		}

		SciTemplateNonSpecializedParameterList SciTemplate.TemplateParameterList{
			get {
				// Each read builds a new wrapper over the same templataParams list, so every
				// instance reports the same parameters.
				return new TemplateParemeterList(this);
			}
		}

		SciTemplateParameterConstraintsList SciTemplate.Constraints{
			get {
				return new ConstraintList();
			}
		}

		#endregion

		#region  SciMember
		SciClass SciMember.ContainingClass {
			get { return _owner; }
		}

		string SciMember.Signature {
			// Methods that differ only in return type share this signature.
			get { return AsSciElement.Name + '(' + _parameterList.Sig + ')'; }  // the return value is not part of the description
		}

		SciMemberDefinition SciMember.Definition {
			get { return null; }
		}
		#endregion

		#region SciFunction
		SciType SciFunction.ReturnType{
			get{
				return this.type;
			}
			set{
			}
		}

		SciParameterList SciFunction.ParameterList{
			get{
				return _parameterList;
			}
		}

		SciCodeBlock SciRoutine.Body{
			get{
				return null;
			}
			set{	
			}
		}

		bool SciFunction.StateCorrect{
			get{
				return true;
			}
		}

		bool SciFunction.CanSetReturnType( SciType value ){
			return false;
		}

		bool SciRoutine.CanSetBody( SciCodeBlock value ){
			return false;
		}

		#endregion

		#region SciElement

		public override string Name {
			get { return name; }
			// The setter ignores its value, so the name fixed at construction never changes.
			set { }
		}


		public override SciElementKind Kind {
			get { return kind; }
		}

		SciProperties SciElement.SciProperties {
			get {
				return prop;
			}
		}
		#endregion

		#endregion

		#region Overrides

		public override string GetQualifiedName()
		{
			return qualifiedName;
		}
		#endregion

		#region SCI1<->SCI2 ACCESSORS

		private SciElement AsSciElement {
			get { return this; }
		}

		private SciFunction AsSciFunction {
			get { return this; }
		}

		private SciMember AsSciMember {
			get { return this; }
		}

		private SciTemplate AsSciTemplate {
			get {
				return this;
			}
		}
		#endregion
	}
}
