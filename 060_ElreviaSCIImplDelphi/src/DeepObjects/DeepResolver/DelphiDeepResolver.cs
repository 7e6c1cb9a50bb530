/*
 * Resolves Delphi symbols and qualified names into SCI model elements, and works out the SCI types
 * of Delphi expressions. Name lookups lowercase the qualified name and go through FindInProject.
 * It searches the project's root namespace, then its dependencies, then the Delphi project's DCU
 * namespace. Find and FindInsideClass carry the search down into classes, functions, method bodies
 * and inline-class variables. Symbol conversion adds special cases for properties, parameters,
 * implicit constructors and inherited calls on top of that lookup. Type evaluation switches on
 * expression kind, using operand types and dereferencing typedef, pointer, array, string and
 * default-indexer types with the static tables built once in the static constructor.
 */
using System;
using System.Collections;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI.Impl.Delphi.ParserImpl;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver {
	/// <summary>
	/// Summary description for DelphiDeepResolver.
	/// </summary>
	internal class DelphiDeepResolver {
		/// <summary>
		/// Signature of the parameterless named constructor. When no base class defines it,
		/// GetInheritedMember falls back to the class found under TOBJECT_CLASS_QN and its member
		/// with the signature two lines below.
		/// </summary>
		private const string DEFAULT_NAMED_CTOR_SCI_SIGNATURE = "Create()";
		private const string TOBJECT_CLASS_QN = "System.Object";
		private const string DEFAULT_NAMED_CTOR_SCI_SIGNATURE_TOBJECT = "Object()";
		/// <summary>
		/// Lowercase canonical type texts that count as strings. DerefStringIndexer maps indexing
		/// into any of them to the character type.
		/// </summary>
		private static ArrayList stdStringTypes;
		/// <summary>
		/// Cap on the steps isArrayType takes through base and typedef types, so a cyclic chain
		/// still ends with false.
		/// </summary>
		private const int maxTypedefChainLength = 100;
		/// <summary>
		/// Function names, with case-sensitive keys, whose call result is taken to be the type of
		/// the first argument. Only the keys are read, through ContainsKey.
		/// </summary>
		private static Hashtable function_returns_type_of_first_arg;
		/// <summary>
		/// Maps a lowercase class qualified name to the name of its default indexed property.
		/// FindIndexerProperty consults it before searching a class for indexed properties.
		/// </summary>
		private static Hashtable stdIndexers;

		#region Construction

		/// <summary>
		/// The runtime runs this once before the class is first used, so both tables are filled
		/// before any lookup reads them.
		/// </summary>
		static DelphiDeepResolver() {
			stdStringTypes = new ArrayList();
			function_returns_type_of_first_arg = fillFuncList();

			stdIndexers = new Hashtable();

			stdStringTypes.Add("system.pansichar");
			stdStringTypes.Add("elrevia.delphi.system.pansichar");
			stdStringTypes.Add("elrevia.delphi.system.pwidechar");
			stdStringTypes.Add("system.string");
			stdStringTypes.Add("elrevia.delphi.system.ansistring");
			
			// Keys must stay lowercase because FindStdIndexer lowercases the class qualified name
			// before looking it up.
			stdIndexers.Add("classes.tlist", "items");
			stdIndexers.Add("classes.iinterfacelist", "items");
			stdIndexers.Add("classes.tinterfacelist", "items");
			stdIndexers.Add("classes.tbits", "bits");
			stdIndexers.Add("classes.tstrings", "strings");
			
			stdIndexers.Add("contnrs.tobjectlist", "items");
			stdIndexers.Add("contnrs.tcomponentlist", "items");
			stdIndexers.Add("contnrs.tclasslist", "items");
			stdIndexers.Add("contnrs.tcustombucketlist", "data");
			stdIndexers.Add("contnrs.tobjectbucketlist", "data");
			stdIndexers.Add("contnrs.tintegerbucketlist", "data");
			
			stdIndexers.Add("comctrls.tstatuspanels", "items");
			stdIndexers.Add("comctrls.theadersections", "items");
			stdIndexers.Add("comctrls.ttreenode", "item");
			stdIndexers.Add("comctrls.ttreenodes", "item");
			stdIndexers.Add("comctrls.tlistcolumns", "items");
			stdIndexers.Add("comctrls.tlistitems", "item");
			stdIndexers.Add("comctrls.tworkareas", "items");
			stdIndexers.Add("comctrls.tcoolbands", "items");
			
			stdIndexers.Add("comctrls.tlistview", "items");
			stdIndexers.Add("comctrls.ttreeview", "items"); 
			stdIndexers.Add("twidestrings.ttreeview", "strings"); 
		}

		#endregion

		#region Containing class and method

		/// <summary>
		/// Walks from the expression to its body block, then to the block's owner, which must be a
		/// member. Any missing link returns null, and so does an expression that is not a
		/// DelphiExpressionBase.
		/// </summary>
		public static SciClass GetContainingClass(SciExpression e) {
			if (e == null)
				return null;
			if (!(e is DelphiExpressionBase))
				return null;
			SciCodeBlock cb = (e as DelphiExpressionBase).BodyBlock;
			if (cb == null)
				return null;
			SciObject method = cb.Owner;
			if (method == null)
				return null;
			if (!(method is SciMember))
				return null;
			return (method as SciMember).ContainingClass;
		}

		/// <summary>
		/// Unlike GetBaseClass, this returns the referenced element without casting it to a class.
		/// </summary>
		public static SciElement GetBaseClassOfContainingClass(SciExpression e) {
			SciClass c = GetContainingClass(e);
			if (c == null)
				return null;
			SciInheritanceList extList = c.ExtendsList;
			if (extList == null)
				return null;
			foreach (SciInheritance r in extList.Inheritences)
				// first inheritance from the list - Assumption that extList contains exactly One element.
				// BUT it can contain two in the case of Generic class-related types
				return r.ReferencedElement;
			return null;			
		}

		#endregion

		#region Find inherited member by signature

		/// <summary>
		/// Returns the first inheritance entry cast to a class. The result is null when that entry
		/// references an element that is not a SciClass, which ends the base-class walks in
		/// GetInheritedMember and FindIndexerProperty.
		/// </summary>
		private static SciClass GetBaseClass(SciClass c) {
			if (c == null)
				return null;
			SciInheritanceList extends_list = c.ExtendsList;
			if (extends_list == null)
				return null;
			foreach (SciInheritance r in extends_list.Inheritences)
				return r.ReferencedElement as SciClass;
			return null;
		}

		/// <summary>
		/// Exact, case-sensitive signature match, checked only against the class's own members, not
		/// inherited ones.
		/// </summary>
		private static SciMember FindMemberBySignature(SciClass c, string signature) {
			foreach (SciMember m in c.Members)
				if (m.Signature == signature)
					return m;
			return null;
		}

		/// <summary>
		/// Unlike GetContainingClass, this returns the body block's owner itself when it is a
		/// function.
		/// </summary>
		public static SciFunction GetContainingFunction(SciObject expr) {
			if (!(expr is DelphiExpressionBase))
				return null;
			SciCodeBlock cb = (expr as DelphiExpressionBase).BodyBlock;
			return (cb == null ? null : cb.Owner as SciFunction);
		}

		private static bool IsDefaultNamedConstructor(SciMember member) {
			if (null == member)
				return false;
			return DEFAULT_NAMED_CTOR_SCI_SIGNATURE == member.Signature;
		}

		/// <summary>
		/// Looks up System.Object among the project's known classes, then its member with the
		/// "Object()" signature.
		/// </summary>
		private static SciMember GetTObjectDefaultNamedConstructor(SciProject project) {
			if (null == project)
				return null;
			SciClass tobject = project.FindKnownClass(TOBJECT_CLASS_QN);
			if (null == tobject)
				return null;
			return FindMemberBySignature(tobject, DEFAULT_NAMED_CTOR_SCI_SIGNATURE_TOBJECT);
		}

		/// <summary>
		/// Walks base classes from nearest to farthest and returns the first member with the
		/// identical signature. For example, Paint() declared in TB, where TB derives from TA,
		/// returns TA's Paint(). Only a member with the "Create()" signature falls back to the
		/// System.Object constructor when the chain has no match.
		/// </summary>
		public static SciMember GetInheritedMember(SciMember member) {
			if (member == null)
				return null;
			string ms = member.Signature;
			for (SciClass c = GetBaseClass(member.ContainingClass);
				 c != null;
				 c = GetBaseClass(c)) {
				SciMember m = FindMemberBySignature(c, ms);
				if (m != null)
					return m;
			}
			if (IsDefaultNamedConstructor(member))
				return GetTObjectDefaultNamedConstructor(member.Project);
			return null;
		}

		#endregion

		#region FindInProject-related methods

		/// <summary>
		/// Finds the body block of meth that encloses deep_context. It starts from the context's
		/// own body block (for an expression or a foreach parameter), or else climbs the owners of
		/// deep objects, types and local elements until it reaches a method body block. It returns
		/// null when there is no context or meth does not enclose it.
		/// </summary>
		private static SciCodeBlock GetMethodBody(SciFunction meth, SciObject deep_context) {
			if (null != deep_context) {
				MethodBodyBlock mbb = null;

				if (deep_context is DelphiExpressionBase)
					mbb = (MethodBodyBlock)((DelphiExpressionBase)deep_context).BodyBlock;
				else if (deep_context is DelphiStatementForeach.DelphiForeachParameter)
					mbb = (MethodBodyBlock)((DelphiStatementForeach.DelphiForeachParameter)deep_context).foreach_block.BodyBlock;
					
				if (null == mbb) {
					SciObject so = deep_context;
					while (null != so) {
						if (so is DelphiDeepObject) {
							so = ((DelphiDeepObject)so).Owner;
						} else if (so is DelphiType) {
							so = ((DelphiType)so).Owner;
						} else if (so is DelphiLocalElement) {
							so = ((DelphiLocalElement)so).Owner;
						} else
							break;
						mbb = so as MethodBodyBlock;
						if (null != mbb)
							break;
					}
				}
				
				// When the context sits in a routine nested inside meth, the inner body's owner is
				// not meth. The loop then moves outward to the block that contains that inner
				// function, casting each block owner to SciFunction along the way.
				while (null != mbb) {
					if (mbb.Owner == meth)
						return mbb;
					SciFunction func = (SciFunction)mbb.Owner;
					mbb = func.ContainingScope as MethodBodyBlock;
				}
			}

			return null;
		}

		/// <summary>
		/// Resolves a lowercase dotted name relative to a container. Members are matched by their
		/// signature rather than their plain name, so overloads stay distinct.
		/// </summary>
		private static SciElement FindInsideClass(string name, SciContainer container, SciObject deep_context) {
			foreach (SciObject o in container.Objects) {
				SciElement el = o as SciElement;
				if (el == null)
					continue;
				SciMember memb = o as SciMember;

				string el_name = el.Name;
				if (memb != null) {
					el_name = memb.Signature;

				    switch (memb.Kind) {
						case SciElementKind.Property:
							// A property is matched with brackets. A property signature "Count"
							// becomes "Count[]", so the searched name must carry "[]" as well.
							if (!el_name.EndsWith("]"))
								el_name += "[]";
							break;
							
						case SciElementKind.Constructor:
							// A constructor signature "Create(Integer)" becomes "#ctor(Integer)",
							// so constructors are matched by parameter list under one shared name.
							el_name = "#ctor" + el_name.Substring(el_name.IndexOf('('));
							break;
					}
				}

				if (String.Compare(el_name, name, true) == 0)
					return el;

				// Prefix step: with el_name "TForm1" and name "tform1.button1", the remainder is
				// "button1". The check relies on name already being lowercase.
				if (name.StartsWith(el_name.ToLower() + ".")) {
					string rem = name.Substring(el_name.Length + 1);

					SciContainer new_cont = el as SciContainer;
					if (null != new_cont)
						return FindInsideClass(rem, new_cont, deep_context);

					// For a function, the remainder is looked up among its parameters first, then
					// among the locals of its body block that encloses deep_context. Without a
					// context, GetMethodBody yields null and so does the lookup.
					if (el is SciFunction) {
						SciElement inner_el =
							FindInsideClass(rem, ((SciFunction)el).ParameterList, deep_context);
						if (null != inner_el)
							return inner_el;

						new_cont = GetMethodBody((SciFunction)el, deep_context);
						return (null == new_cont
							? null
							: FindInsideClass(rem, new_cont, deep_context));
					}

					// A variable is entered only when its type references an inline class.
					// Otherwise new_cont is still null from the failed container cast, and the
					// result is null.
					if (el is SciVariable) {
						SciType t = ((SciVariable)el).Type;
						if (null != t)
							new_cont = t.ReferencedElement as DelphiInlineClass;
						return (null == new_cont
							? null
							: FindInsideClass(rem, new_cont, deep_context));
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Compares full qualified names at each level, so nested containers that are not classes
		/// receive the whole name again. Classes switch to FindInsideClass with the remainder. A
		/// prefix that matches a non-container, or a descent that fails, stops the scan and goes to
		/// the alias fallback instead of trying sibling entries.
		/// </summary>
		private static SciElement Find(string name, SciContainer container, SciObject deep_context) {
			foreach (SciObject o in container.Objects) {
				SciElement el = o as SciElement;
				if (el == null)
					continue;
				string el_name = el.QualifiedName;

				if (string.Compare(el_name, name, true) == 0)
					return el;

				if (name.StartsWith(el_name.ToLower() + '.')) {
					SciContainer cont = el as SciContainer;
					if (cont == null)
						break;
					if (cont is SciClass)
						el = FindInsideClass(name.Substring(el_name.Length + 1), cont, deep_context);
					else
						el = Find(name, cont, deep_context);
					if (el == null)
						break;
					return el;
				}
			}
			// maybe we have to deal with .Net unit aliasing
			if (container is SciNamespace)
				foreach (SciObject o in container.Objects) {
					IUnitClass cl = o as IUnitClass;
					if (cl != null && name.StartsWith(cl.GetUnitName().ToLower() + '.')) {
						SciElement el =
							FindInsideClass(
							name.Substring(cl.GetUnitName().Length + 1),
							(SciContainer)cl, deep_context);
						if (el != null)
							return el;
					}
				}
			return null;
		}

		/// <param name="qualifiedName">Expression for search that could contains unit alias or class name as
		/// a part.</param>
		private static SciElement FindInProject(string qualifiedName, SciProject proj, SciObject deep_context) {
			// The ToLower prefix checks in Find and FindInsideClass depend on this lowercasing.
			qualifiedName = qualifiedName.ToLower();

			SciElement el = Find(qualifiedName, proj.RootNamespace, deep_context);
			if (el != null)
				return el;

			// Dependencies are searched in the order the model returns them, and the first match
			// wins.
			foreach (SciProject dep in SciModelAccess.Model.GetDependencies(proj)) {
				el = Find(qualifiedName, dep.RootNamespace, deep_context);
				if (el != null)
					return el;
			}

			DelphiProject delphi_proj = proj as DelphiProject;
			if (delphi_proj == null)
				return null;

			// The context's file is parsed into the DCU before its units are ensured, so that
			// file's symbols are available. TypeFromQn and TypeFromRefNode pass no context, so
			// they only get EnsureUnits.
			if (deep_context != null) {
				delphi_proj.DCU.EnsureParsed(deep_context.ContainingFile);
			}
			delphi_proj.DCU.EnsureUnits();

			return Find(qualifiedName, ((SciProject)delphi_proj.DCU).RootNamespace, deep_context);
		}

		#endregion

		#region Conversion: symbol -> element

		/// <returns>Sci element or null if delphi could not find it</returns>
		public static SciElement ElementFromDelphiSymbol(INodeHelper nodeHelper, IDelphiSymbol symbol, SciObject sciObjectOwner, bool inheritedSymbol) {
			// Any exception thrown while resolving is swallowed, and the method then returns null.
			try {
				if ((null == nodeHelper) || (null == symbol) || (null == sciObjectOwner))
					return null;

				string qualifiedName = nodeHelper.GetSymbolFullName(symbol);
				DelphiSymbolKind delSymbType = nodeHelper.GetSymbolKind(symbol);

				SciProject sciProj = sciObjectOwner.Project;

				if (DelphiSymbolKind.SYMBOLKIND_UNKNOWN == delSymbType) {
					return null;
				} else if (DelphiSymbolKind.SYMBOLKIND_PROPERTY == delSymbType) {
					// param_num is the argument count of the enclosing call, or 0 when the owner
					// is not a function call, for example a bare "property Name;" reference.
					SciFunctionCallExpression call_expr = (sciObjectOwner as SciExpression).Owner as SciFunctionCallExpression;
					int param_num = (null == call_expr) ? 0 : AlgUtil.Count(call_expr.ParameterList.Expressions);

					foreach (SciMember sciMember in ((DelphiProject)sciProj).SystemClass.Methods) {
						if (sciMember.Kind == SciElementKind.Property_Get &&
							String.Compare(qualifiedName, sciMember.Name, true) == 0
						) {
							// we can't be agree with Owner here!! The reason is following Delphi code:
							//      property Name;
							// In this case this construction Owner will be a SciRefExpression. In this
							// situation this selection is rejected
							int lo_param_num  = AlgUtil.Count(((SciMethod)sciMember).ParameterList.Parameters);
							SciParameter param = (SciParameter) AlgUtil.Last(((SciMethod)sciMember).ParameterList.Parameters);
							// A getter is accepted when its last parameter carries the Value flag,
							// or when its parameter count equals the call's argument count. For
							// example, a one-parameter getter matches Items[i] with its single
							// argument.
							if ((null != param && param.SciProperties[SciProperty.Value]) ||
								lo_param_num == param_num)
								return sciMember;
						}
					}
					return null;
				} else if (DelphiSymbolKind.SYMBOLKIND_PARAM == delSymbType) {
					// Walks outward from the owner through code blocks, expressions and
					// statements, checking each scope's declared parameters. Reaching a method
					// ends the walk, so the method's own declared elements are not searched.
					SciObject scope = sciObjectOwner;
					do {
						if (scope is SciScope) {
							foreach (SciObject param in ((SciScope)scope).DeclaredElements) {
								if (param is SciParameter && String.Compare(qualifiedName, ((SciElement)param).Name, true) == 0)
									return (SciElement)param;
							}
						}

						if (scope is SciCodeBlock)
							scope = ((SciCodeBlock)scope).Owner;
						else if (scope is SciExpression)
							scope = ((SciExpression)scope).Owner;
						else if (scope is SciStatement)
							scope = ((SciStatement)scope).Owner;
						else
							scope = null;
						if (scope != null && scope is SciMethod)
							scope = null;
					} while (null != scope);
					return null;
				} else {
					SciElement result = null;

					// A reference to System.Object's Create is replaced by the implicit
					// constructor of the containing class when that class is a SourceClass. For
					// other classes the result stays null, and the identifier kind gets no
					// fallback below.
					if (DelphiSymbolKind.SYMBOLKIND_IDENTIFIER == delSymbType && "system.object.create()" == qualifiedName.ToLower()) {
						SciClass cont_class = GetContainingClass(sciObjectOwner as SciExpression);
						if (null == cont_class)
							return null;
						if (cont_class is SourceClass)
							result = cont_class.Project.GetLanguageHelper().GetImplicitConstructor(cont_class);
					} else {
						result = FindInProject(qualifiedName, sciProj, sciObjectOwner);
						if (null != result && result is SciMember) {
							// For an inherited call whose symbol resolves to a member of the
							// calling code's own class (compared by qualified name), the
							// base-class member with the same signature is used instead. The
							// original result is kept when there is none.
							if (inheritedSymbol) {
								SciClass res_class = (result as SciMember).ContainingClass;
								SciClass owner_class = GetContainingClass(sciObjectOwner as SciExpression);
								if (res_class.QualifiedName == owner_class.QualifiedName) {
									SciElement inh_memb = GetInheritedMember(result as SciMember);
									if (inh_memb != null)
										result = inh_memb;
								}
							}
						}
					}

					// Fallbacks when the project lookup found nothing match only the last
					// identifier of the qualified name, case-insensitively.
					if (null == result) {
						string lastId = NewNodeHelper.GetLastId(qualifiedName);
						if (DelphiSymbolKind.SYMBOLKIND_VARIABLE == delSymbType) {
							SciScope codeScope = 
								(sciObjectOwner is DelphiExpressionBase)
								? ((DelphiExpressionBase)sciObjectOwner).BodyBlock
								: null;
							if (codeScope == null)
								return null;
							// Only the immediate body block's declared elements are searched, not
							// those of enclosing blocks.
							foreach (SciElement decEl in codeScope.DeclaredElements)
								if (String.Compare(decEl.Name, lastId, true) == 0)
									return decEl;
						} else if (DelphiSymbolKind.SYMBOLKIND_PARAMETER == delSymbType) {
							SciFunction outer_method = DelphiDeepResolver.GetContainingFunction(sciObjectOwner);
							if (null == outer_method)
								return null;
							SciParameterList parList = outer_method.ParameterList;
							if (null == parList)
								return null;
							foreach (SciParameter param in parList.Parameters)
								if (String.Compare(param.Name, lastId, true) == 0)
									return param;
						}
					}
					return result;
				}
			} catch {
			}

			return null;
		}

		#endregion

		#region Conversion: symbol -> type

		/// <returns>Sci type or null if delphi could not get it</returns>
		public static SciType TypeFromDelphiSymbol(INodeHelper nodeHelper, IDelphiSymbol symbol, SciExpression typeOwner) {
			if (null == nodeHelper || null == symbol || null == typeOwner)
				return null;
			string qn = nodeHelper.GetSymbolFullName(symbol);
			SciType result = TypeFromQn(typeOwner, qn);
			return result;
		}

		/// <summary>
		/// The lookup runs without a deep context, so names inside method bodies are not reached. A
		/// missing element is still handed to the factory.
		/// </summary>
		public static SciType TypeFromQn(SciExpression typeOwner, string qn) {
			if (qn == null)
				return null; // recursion

			if (null == typeOwner)
				return null;

			SciProject proj = ((SciObject)typeOwner).Project;
			SciElement el = FindInProject(qn, proj, null);
			SciType typ = DelphiDeepTypeFactory.Instance.CreateTypeFromReferencedElement(
                new DelphiDeepTypeCreationContext(typeOwner), el);
			return typ;
		}

		/// <returns>Sci type or null if delphi could not get it</returns>
		public static SciType TypeFromRefNode(SourceObjectBase typeOwner, IDelphiNode node, INodeHelper nodeHelper) {
			if (null == nodeHelper || null == typeOwner || null == node)
				return null;
			string qn = nodeHelper.GetNodeType(node);
			if (null == qn)
				return null;

			SciProject proj = ((SciObject)typeOwner).Project;
			SciElement el = FindInProject(qn, proj, null);
			SciType typ = DelphiDeepTypeFactory.Instance.CreateTypeFromReferencedElement(
                new DelphiDeepTypeOnVarDeclContext(typeOwner, node, nodeHelper), el);
			return typ;
		}

		#endregion

		#region Generic Array handling

		/// <summary>
		/// Follows base types, and the original types of typedefs, returning true as soon as any
		/// step is an array. For example, TB = TA where TA = array of Integer is true on the third
		/// step. Exceptions give false.
		/// </summary>
		private static bool isArrayType(SciType type) {
			try {
				int chainLen = 0;
				while (null != type && chainLen < maxTypedefChainLength) {
					chainLen++;
					if (type.isArray())
						return true;
					if (type.BaseType != null)
						type = type.BaseType;
					else if (type.ReferencedElement is SciTypeDef)
						type = ((SciTypeDef)type.ReferencedElement).OriginalType;
					else
						type = null;
				}
				return false;
			} catch {
			}
			return false;
		}
		#endregion

		#region Expression Type Evaluation routines
        /// <summary>
        /// Only the keys matter; every value is null.
        /// </summary>
        private static Hashtable fillFuncList() {
            return new Hashtable() {
                {"Abs", null},
                {"Inc", null},
                {"Dec", null}
            };
        }        

		/// <summary>
		/// Gives the type of an expression that refers to refElement, with the context owning the
		/// new type. Variables and compound members yield their declared type, functions their
		/// result, and classes or typedefs a type referencing themselves.
		/// </summary>
		public static SciType GetTypeOfReferenceExpression(ITypeCreationContext context, SciElement refElement) {
			if (refElement is SciVariable) {
				SciType varType = ((SciVariable)refElement).Type;
				if (varType == null)
					return null;
				return DelphiDeepTypeFactory.Instance.CreateTypeFromType(context, varType);
			} else if (refElement is SciFunction) {
				SciProject sciProject = refElement.Project;

				DelphiProject delphiProject = sciProject as DelphiProject;
				// Applies only to functions declared directly in the project's System class that
				// are used as the callee of a call expression.
				if (delphiProject != null &&
					delphiProject.SystemClass == refElement.ContainingScope &&
					context.Owner is SciReferenceExpression) {

					SciReferenceExpression ownerExpression = (SciReferenceExpression) context.Owner;
					if (((SciExpression)ownerExpression).Owner is SciFunctionCallExpression) {
						// this is a workaround that explains delphi behaviour for 
						// some simple function calls: for example Abs,Inc,Dec
						// Such function returns "void" so we could'nt find completion for them
						// but in delphi such functions sometimeas do return value using first 
						// parameter in params list
						string funcName = refElement.Name;
						SciFunctionCallExpression funcCall = (SciFunctionCallExpression) ((SciExpression)ownerExpression).Owner;
						SciExpression first_param = AlgUtil.Nth(funcCall.ParameterList.Expressions, 0) as SciExpression;
						// High and Low give Integer for an array argument, else the argument's own
						// type. With no argument, execution falls through to the declared return
						// type.
						if ( funcName.Equals("High") || funcName.Equals("Low") ) {
							if( first_param != null ) {
								if ( isArrayType(first_param.Type) ) {
									return DelphiDeepTypeFactory.Instance.CreateIntType(context);							
								} else {
									return first_param.Type;							
								}
							}						
						}
						// Abs, Inc and Dec (case-sensitive names) take the first argument's type,
						// because their declared return type does not give a usable one.
						if (function_returns_type_of_first_arg.ContainsKey(funcName) && first_param!=null) {
							return first_param.Type;							
						}
					}
				}

				SciType resultType; 
				// Constructors are typed as their containing class, not by a return type.
				if ( SciElementKind.Constructor == refElement.Kind ) {
					SciClass owner = (refElement as SciMethod).ContainingClass;
					return DelphiDeepTypeFactory.Instance.CreateTypeFromReferencedElement(context, owner);
				}
				resultType = ((SciFunction) refElement).ReturnType;

				if (resultType == null)
					return null;
				return DelphiDeepTypeFactory.Instance.CreateTypeFromType(context, resultType);
			} else if (refElement is SciClass || refElement is SciTypeDef) {
				return DelphiDeepTypeFactory.Instance.CreateTypeFromReferencedElement(context, refElement);
			} else if (refElement is SciCompoundMember) {
				SciType memberType = ((SciCompoundMember)refElement).Type;
				if (memberType == null)
					return null;
				return DelphiDeepTypeFactory.Instance.CreateTypeFromType(context, memberType);
			}

			return null;
		}

		/// <summary>
		/// Excludes array, null and void types; the numeric and boolean checks below start from
		/// this.
		/// </summary>
		private static bool IsSimpleType(SciType t) {
			if (t == null)
				return false;
			return !t.isArray() && !t.isNull() && !t.isVoid();
		}

		public static bool IsBooleanType(SciType t) {
			if (t == null)
				return false;
			if (!IsSimpleType(t))
				return false;
			SciElement refEl = t.ReferencedElement;
			if (refEl == null)
				return false;
			string qn = refEl.QualifiedName;
			// The qualified name comparison is exact and case-sensitive, and typedef aliases are
			// not dereferenced first.
			if (qn.Equals("System.Boolean"))
				return true;
			return false;
		}
		private static bool IsRealType(SciType t) {
			if (t == null)
				return false;
			if (!IsSimpleType(t))
				return false;
			SciElement refEl = t.ReferencedElement;
			if (refEl == null)
				return false;
			string qn = refEl.QualifiedName;
			// The same exact, case-sensitive name rule as IsBooleanType applies; any of these
			// three names makes an arithmetic result Extended.
			if (qn.Equals("System.Decimal") ||
				qn.Equals("System.Double") ||
				qn.Equals("System.Single")
				) 
				return true;
			return false;
		}

		private static bool IsInt64Type(SciType t) {
			if (t == null)
				return false;
			if (!IsSimpleType(t))
				return false;
			SciElement refEl = t.ReferencedElement;
			if (refEl == null)
				return false;
			string qn = refEl.QualifiedName;
			if (qn.Equals("System.Int64"))
				return true;
			return false;
		}

		/// <summary>
		/// Follows OriginalType while the referenced element is a typedef. For TB = TA where TA =
		/// Integer, it returns the Integer type. It stops at a non-Normal original type and returns
		/// that type, or at a typedef whose original refers back to itself.
		/// </summary>
		private static SciType DerefTypedef(SciType typedefType) {
			if (typedefType == null)
				return null;

			SciElement refEl = typedefType.ReferencedElement;
			if (!(refEl is SciTypeDef))
				return typedefType;

			// chase the chain

			SciType res = typedefType;
			while (res != null && refEl != null && refEl is SciTypeDef) {
				res = ((SciTypeDef)refEl).OriginalType;
				if (res.Kind == SciTypeKind.Normal) {
					SciElement prev = ((SciReference)res).ReferencedElement;
					if (prev == refEl)
						break;
					refEl = prev;
				} else
					refEl = null;
			}
			return res;
		}

		/// <summary>
		/// Resolves typedefs first, then returns a pointer's base type. A non-pointer comes back in
		/// its resolved form.
		/// </summary>
		private static SciType DerefPointerType(SciType pointerType) {
			if (pointerType == null)
				return null;
			SciType t = DerefTypedef(pointerType);
			if (t == null)
				return null;
			SciTypeKind kind = t.Kind;
			if (SciTypeKind.Pointer != kind)
				return t;
			t = t.BaseType;
			return t;
		}

		private static SciType MakePointerType(ITypeCreationContext context, SciType t) {
			if (t == null)
				return t;
			return DelphiDeepTypeFactory.Instance.CreatePointerType(context, t);
		}

		/// <summary>
		/// Looks the class up in stdIndexers, then returns the first member with that name,
		/// compared case-insensitively. The cast yields null when that member is not a compound
		/// member.
		/// </summary>
		private static SciCompoundMember FindStdIndexer(SciClass c) {
			if (null == c)
				return null;
			
			string cqn = c.QualifiedName;
			string sdi = stdIndexers[cqn.ToLower()] as string;
			if (null == sdi)
				return null;

			foreach (SciMember m in c.Members) {
				if (String.Compare(m.Name, sdi, true) == 0)
					return m as SciCompoundMember;
			}

			return null;
		}

		/// <summary>
		/// For each class from c upward, the stdIndexers table is tried first, then the first
		/// indexed property function with at least one parameter.
		/// </summary>
		private static SciCompoundMember FindIndexerProperty(SciClass c) {
			while (null != c) {
				SciCompoundMember sm = FindStdIndexer(c);
				if (null != sm)
					return sm;

				foreach (SciMember m in c.Members) {
					if (SciElementKind.Property == m.Kind &&
						m.SciProperties[SciProperty.Indexed] && m is SciFunction
						) {
						int pars = ImplUtils.CountEnumerable(((m as SciFunction).ParameterList.Parameters));
						if (pars > 0)
							return m as SciCompoundMember;
					}
				}

				// Workaround: Provide access to base members
				c = GetBaseClass(c);
			}
			return null;
		}

		private static SciType GetDefaultIndexedPropertyType(SciElement element) {
			if (null == element)
				return null;
			if (!(element is SciClass))
				return null;

			SciClass c = element as SciClass;
			SciCompoundMember indexer = FindIndexerProperty(c);
			if (null == indexer)
				return null;

			return indexer.Type;
		}

		/// <summary>
		/// A non-null result means the type is a known string type, whose elements are characters.
		/// Null means it is not one of them.
		/// </summary>
		private static SciType DerefStringIndexer(ITypeCreationContext context, SciType stringType) {
			if (stringType == null)
				return null;

			string cqn = stringType.GetCanonicalText().ToLower();
			foreach (string s in stdStringTypes)
				if (s == cqn)
					return DelphiDeepTypeFactory.Instance.CreateCharType(context);
			return null;
		}

		/// <summary>
		/// levelOfDeref is the number of index levels to apply. For array of array of Integer with
		/// level 2, the base type is taken and recursion with level 1 returns Integer. A string
		/// type yields the character type at any positive level.
		/// </summary>
		private static SciType DerefArrayType(ITypeCreationContext context, SciType arrayType, int levelOfDeref) {
			if (arrayType == null)
				return null;

			if (levelOfDeref < 0)
				return null;

			if (levelOfDeref == 0)
				return arrayType;


			SciType t = arrayType;
			if (SciTypeKind.Normal == t.Kind) {
				SciElement el = ((SciReference)t).ReferencedElement;
				if (el == null)
					return null;

				SciType s2 = DerefStringIndexer(context, t);
				if (s2 != null)
					return s2;

				t = DerefTypedef(t);
				if (t == null)
					return null;
				if (SciTypeKind.Pointer == t.Kind)
					t = DerefPointerType(t);
			}

			// Not an array: the class's default indexed property type is returned, for example the
			// "strings" property for TStrings, and no further levels are applied.
			if (SciTypeKind.Array != t.Kind) {
				// Default indexed property
				SciElement el = ((SciReference)t).ReferencedElement;
				if (el == null)
					return null;

				SciType defIndPropType = GetDefaultIndexedPropertyType(el);
				return defIndPropType;
			} else {
				SciType bt = t.BaseType;
				if (levelOfDeref == 1)
					return bt;

				return DerefArrayType(context, bt, levelOfDeref - 1);
			}
		}

		/// <summary>
		/// Each case returns a type for shapes it recognises. A break or a null return means the
		/// type is unknown.
		/// </summary>
		public static SciType EvaluateExpressionType(SciExpression exp) {
			if (exp == null) return null;

			switch (exp.Kind) {
				case SciExpressionKind.ArrayInitializer: {
					SciExpression owner = exp.Owner as SciExpression;
					if ((owner != null) && (SciExpressionKind.Assign == owner.Kind)) {
						SciExpression left = ImplUtils.GetNthExpression(owner.Operands, 0);
						if (left == null)
							return null;

						return left.Type;
					} else if (exp.Owner is SciVariable) {
						return (exp.Owner as SciVariable).Type;
					} else {
						return null; // cannot handle, recursion
					}
				}
				case SciExpressionKind.Access: {
					SciExpression left = ImplUtils.GetNthExpression(exp.Operands, 0);
					// Access: only a left operand that references a reference to a field is
					// handled, and the type of the field's containing class is returned.
					if (SciExpressionKind.Reference != left.Kind)
						break;
					SciExpression exp2 = ImplUtils.GetNthExpression(left.Operands, 0);
					if (SciExpressionKind.Reference != exp2.Kind)
						break;
					SciElement el = (exp2 as SciReference).ReferencedElement;
					if (el == null)
						break;
					if (!(el is SciField))
						break;
					SciElement fieldClass = (el as SciField).ContainingClass;
					if (fieldClass == null)
						break;
					return DelphiDeepTypeFactory.Instance.CreateTypeFromReferencedElement(new DelphiDeepTypeCreationContext(exp), fieldClass);
				}
				case SciExpressionKind.Reference: {
					// Reference: typed as the variable that its first operand references; any
					// other shape gives null.
					SciExpression exp1 = ImplUtils.GetNthExpression(exp.Operands, 0);
					if (SciExpressionKind.Reference != exp1.Kind)
						break;
					SciElement el = (exp1 as SciReference).ReferencedElement;
					if (el == null)
						break;
					if (!(el is SciVariable))
						break;
					return DelphiDeepTypeFactory.Instance.CreateTypeFromType(new DelphiDeepTypeCreationContext(exp), (el as SciVariable).Type);
				}
				case SciExpressionKind.ArrayAccess: {
					SciExpression left = ImplUtils.GetNthExpression(exp.Operands, 0);
					if (left == null)
						return null;
					SciType leftType = left.Type;
					if (leftType == null)
						return null;
					// Property bracket access: the left operand already has the property's type,
					// so it is not dereferenced again.
					if (exp is DelphiExpressionArrayAccess && ((DelphiExpressionArrayAccess)exp).IsPropertyAccess)
						return leftType;
					// The operands include the indexed expression, so a[i, j] has three operands
					// and dereferences two levels. Fewer than two operands means there is no
					// index.
					int dims = ImplUtils.CountEnumerable(exp.Operands);
					if (dims < 2)
						return null;
					SciType t = DerefArrayType(new DelphiDeepTypeCreationContext(exp), leftType, dims - 1);
					return t;
				}
				case SciExpressionKind.TypeCast:
				case SciExpressionKind.ReinterpretCast: {
					SciTypeCastExpression texp = (SciTypeCastExpression)exp;
					SciTypeExpression typExp = texp.CastTo;
					if (typExp == null)
						return null;
					return typExp.Type;
				}
				case SciExpressionKind.SetOrArrayExpression:
				case SciExpressionKind.Assign:
				case SciExpressionKind.AssignPlus:
				case SciExpressionKind.AssignMinus:
				case SciExpressionKind.AssignMultiply:
				case SciExpressionKind.AssignDivide:
				case SciExpressionKind.AssignBitAnd:
				case SciExpressionKind.AssignBitOr:
				case SciExpressionKind.AssignBitXor:
				case SciExpressionKind.AssignShiftL:
				case SciExpressionKind.AssignShiftR:
				case SciExpressionKind.SignPlus:
				case SciExpressionKind.SignMinus:
				case SciExpressionKind.LogicalNot: {
					// Each of these kinds takes the type of its first operand.
					SciExpression node = ImplUtils.GetNthExpression(exp.Operands, 0);
					if (node == null)
						return null;
					return node.Type;
				}
				case SciExpressionKind.Indirection: {
					SciExpression exp1 = ImplUtils.GetNthExpression(exp.Operands, 0);
					if (exp1 == null)
						return null; // cannot continue

					SciType bt1 = exp1.Type;
					if (bt1 == null)
						return null; // recursion

					// Dereferencing gives the base type of a pointer. A non-pointer gives its
					// typedef-resolved type unchanged.
					SciType pt = DerefPointerType(bt1);
					return pt;
				}
				case SciExpressionKind.AddressOf: {
					SciExpression node = ImplUtils.GetNthExpression(exp.Operands, 0);
					if (node == null)
						return null; // cannot continue

					return MakePointerType(new DelphiDeepTypeCreationContext(exp), node.Type);
				}
				case SciExpressionKind.Plus:
				case SciExpressionKind.Minus:
				case SciExpressionKind.Multiply: {
					SciExpression exp1 = ImplUtils.GetNthExpression(exp.Operands, 0);
					if (exp1 == null)
						return null; // cannot continue
					SciType bt1 = exp1.Type;

					SciExpression exp2 = ImplUtils.GetNthExpression(exp.Operands, 1);
					if (exp2 == null)
						return null; // cannot continue
					SciType bt2 = exp2.Type;

					// Integer + Double gives Extended. Integer + Int64 gives the first operand's
					// type, Integer.
					if (IsRealType(bt1) || IsRealType(bt2)) {
						return DelphiDeepTypeFactory.Instance.CreateExtendedType(new DelphiDeepTypeCreationContext(exp));
					}

					// in case of integer - just return the first parameter's type
					return exp1.Type;
				}
				case SciExpressionKind.PointerAccess:
				case SciExpressionKind.SizeOf:
					return DelphiDeepTypeFactory.Instance.CreateIntType(new DelphiDeepTypeCreationContext(exp));
				// Division is always Extended, even for two integer operands.
				case SciExpressionKind.Divide:
					return DelphiDeepTypeFactory.Instance.CreateExtendedType(new DelphiDeepTypeCreationContext(exp));
				
				// Comparisons, logical operators, membership tests and DynamicCast all give
				// Boolean.
				case SciExpressionKind.IsNot:
				case SciExpressionKind.LogicalAnd:
				case SciExpressionKind.LogicalOr:
				case SciExpressionKind.RelIs:
				case SciExpressionKind.RelLt:
				case SciExpressionKind.RelLe:
				case SciExpressionKind.RelGt:
				case SciExpressionKind.RelGe:
				case SciExpressionKind.RelEqual:
				case SciExpressionKind.RelNotEqual:
				case SciExpressionKind.In:
				case SciExpressionKind.DynamicCast:
					return DelphiDeepTypeFactory.Instance.CreateBooleanType(new DelphiDeepTypeCreationContext(exp));

				case SciExpressionKind.FunctionCall: {
					// When this expression is itself an argument of an enclosing call to a
					// referenced function, its position is counted. If the matching declared
					// parameter has an array type, that type is used.
					SciFunctionCallExpression matchedFuncCall = exp.Owner as SciFunctionCallExpression;
					if ((null != matchedFuncCall) && (matchedFuncCall.Function is SciReference)) {
						int paramNum = 0;
						foreach (SciExpression paramExpr in matchedFuncCall.ParameterList.Expressions) {
							if (paramExpr == exp)
								break;
							++paramNum;
						}

						SciFunction foundFunc = (((SciReference)matchedFuncCall.Function).ReferencedElement) as SciFunction;
						
						if (null != foundFunc) {
							SciParameter matchParam = AlgUtil.Nth(
								foundFunc.ParameterList.Parameters,
								paramNum
								) as SciParameter;

							//.NET String => Copy(String) or Copy(String2) - use string type instead of CHAR[] for similar parameters
							// string is SciNativeType, so we have to restrict our further activities if 
							// matchParam.Type is null 
							if (null != matchParam && isArrayType(matchParam.Type))
								return matchParam.Type;
						}
					}
				
					// Otherwise the expression is typed as a set of its first operand's type.
					SciExpression el = ImplUtils.GetNthExpression(exp.Operands, 0);
					if (el == null)
						return null; // cannot continue
					SciType bt = el.Type;
					return DelphiDeepTypeFactory.Instance.CreateSetOfType(new DelphiDeepTypeCreationContext(exp), bt);
				}
				default:
					break;
			}

			return null;
		}
		#endregion Expression Type Evaluation routines
	}
}
