using Elrevia.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Statements;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common.Tuples;
using Elrevia.Studio.Delphi;
using System;
using System.Collections.Generic;
using System.Text;

namespace Elrevia.SCI.Impl.Delphi
{
    /// <summary>
    /// Maps symbols from the Delphi parser onto elements of the code model, searching the project,
    /// then its dependencies, then the compiled units of a Delphi project.
    /// </summary>
    static class NewResolver
    {
        /// <summary>
        /// Resolves a parsed type reference to a model element. The updater is disposed before
        /// returning, so the parsed node is only used inside the using block.
        /// </summary>
        internal static SciElement Resolve(Elrevia.SCI.Impl.Common.Source.SourceAbstractType type)
        {
            using (IFileUpdater updater = type.file.GetUpdater())
            {
                Elrevia.Delphi.Node n = NewParserHelper.Convert(updater.Get(type));
                return Resolve(((SciObject)type).Project, n, type);
            }
        }

        /// <summary>
        /// Resolves a base-class reference. The cast throws if the symbol resolves to a model
        /// element that is not a SciClass; a null result passes through unchanged.
        /// </summary>
        internal static SciClass ResolveInheritance(Elrevia.SCI.Impl.Common.Source.SourceInheritance inheritance)
        {
            using (IFileUpdater updater = inheritance.file.GetUpdater())
            {
                Elrevia.Delphi.Node n = NewParserHelper.Convert(updater.Get(inheritance));
                return (SciClass)Resolve(((SciObject)inheritance).Project, n, inheritance);
            }
        }

        internal static SciElement Resolve(SciProject proj, Elrevia.Delphi.Node n, SourceObjectBase t)
        {
            // For an "is" expression, only the right operand names the type, so resolution
            // continues from that operand.
            if (n.kind == Node.Kind.Is)
                n = ((BinaryOp)n).right;

            // Unresolved nodes and bare namespace symbols have no model element to map to, so null
            // is returned.
            if (n.symbol == null || n.symbol.Kind == SymKind.SY_NAMESPACE)
                return null;

            SciElement ret = ResolveRec(proj, n.symbol, t);
            return ret;
        }

        /// <summary>
        /// Returns the first non-null result of the search routine, in the order the containers are
        /// enumerated. Because GetNamespaces yields lazily, later namespaces, such as the compiled
        /// units, are never looked up once an earlier one matches.
        /// </summary>
        private static SciElement FindInNamespaces<CONTAINER>(IEnumerable<CONTAINER> n, AlgUtil.To<CONTAINER, SciElement> serchRoutine)
        {
            SciElement result;
            foreach (CONTAINER ns in n)
            {
                result = serchRoutine(ns);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Walks a parser symbol up its container chain and matches it to a model element by name
        /// or signature. Hidden symbols, and symbols with no match, yield null.
        /// </summary>
        private static SciElement ResolveRec(SciProject proj, Symbol sym, SourceObjectBase t)
        {
            if (sym == null)
                return null;
            // Symbols flagged visHide never map to a model element, even when a matching name
            // exists.
            if ((sym.Flags & SymFlags.SF_COMPILER) != 0) return null;

            // Symbols that live directly in a namespace, that is unit-level declarations, are
            // looked up by the namespace's qualified name across all reachable projects.
            if (sym.Container != null && sym.Container.Kind == SymKind.SY_NAMESPACE)
            {
                String name = GetNamespaceQN(sym.Container);
                // Types from the built-in system unit are mapped through NodesHelper.type_hash to
                // a short class name. They are then searched only in the project's dependencies,
                // not in the project itself.
                if (name.Equals("elrevia.delphi.system", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (sym.Container.SymType is SystemUnit)
                    {
                        String fullname = name + "." + sym.Name;
                        if (NodesHelper.type_hash.ContainsKey(fullname))
                        {
                            String shortname = (String)NodesHelper.type_hash[fullname];
                            foreach (SciProject proj1 in SciModelAccess.Model.GetDependencies(proj))
                            {
                                SciElement s1 = proj1.FindClass(shortname);
                                if (s1 != null)
                                    return s1;
                            }
                            // A system type found in the hash but absent from every dependency
                            // stays unresolved. It does not fall through to the namespace search
                            // below.
                            return null;
                        }
                    }
                }
                IEnumerable<Elrevia.SCI.SciNamespace> n = GetNamespaces(name, proj);

                switch (sym.Kind)
                {
                    case SymKind.SY_TYPE:
                        // Captured into a local so that the anonymous method below can refer to
                        // it.
                        string namespaseName = sym.Name;

                        return FindInNamespaces(n, delegate(SciNamespace namespas)
                        {
                            SciElement ret = FindN(namespas, namespaseName);

                            return ret;
                        });
                    case SymKind.SY_METHOD:
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
                    case SymKind.SY_CONSTRUCTOR:
                    case SymKind.SY_DESTRUCTOR:
                        {
                            // Unit-level routines are matched by name plus parameter signature, so
                            // overloads with different parameters resolve to different elements.
                            string sig = (sym.Name + getParametersSignature(sym, false, proj));
                            return FindInNamespaces(n,
                                delegate(SciNamespace namespas)
                                {
                                    // Unit-level members sit inside the namespace's program-kind
                                    // class. Only the first such class is searched, and its result
                                    // is returned even when it is null.
                                    foreach (SciClass cl in namespas.Classes)
                                    {
                                        if (cl.Kind == SciElementKind.UnitClass)
                                        {
                                            SciElement ret = FindN(cl, sig);
                                            return ret;
                                        }
                                    }
                                    return null;
                                }
                            );
                        }
                    case SymKind.SY_VAR:
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_TYPE:
#endif
                    case SymKind.SY_CONST:
                    case SymKind.SY_LABEL:
                        {
                            // Variables, constants, enumerations and labels at unit level are
                            // matched by name alone.
                            string sig = (sym.Name);
                            return FindInNamespaces(n,
                                delegate(SciNamespace namespas)
                                {
                                    foreach (SciClass cl in namespas.Classes)
                                    {
                                        if (cl.Kind == SciElementKind.UnitClass)
                                        {
                                            SciElement ret = FindN(cl, sig);
                                            return ret;
                                        }
                                    }
                                    return null;
                                }
                            );
                        }
                    case SymKind.SY_PROPERTY:
                        {
                            string sig = (sym.Name);
                            return FindInNamespaces(n,
                                delegate(SciNamespace namespas)
                                {
                                    foreach (SciClass cl in namespas.Classes)
                                    {
                                        if (cl.Kind == SciElementKind.UnitClass)
                                        {
                                            SciElement ret = FindN(cl, sig);
                                            return ret;
                                        }
                                    }
                                    return null;
                                }
                            );
                        }

                    default: return null;
                }
            }
            else
                switch (sym.Kind)
                {
                    case SymKind.SY_TYPE:
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_TYPE:
#endif
                        // An anonymous record or class type, whose name starts with "$", is
                        // resolved through the variable, field or constant declared with that type
                        // in the same container. The result is the element referenced by that
                        // declaration's type.
                        if (sym.SymType != null)
                            if (sym.SymType.Form == TypeForm.TF_RECORD || sym.SymType.Form == TypeForm.TF_INSTANCE)
                                if (sym.Name.StartsWith("$") && sym.Container != null && sym.Container.SymType != null && sym.Container.SymType is AggregateType)
                                {
                                    AggregateType ag = (AggregateType)sym.Container.SymType;
                                    foreach (Symbol childS in ag.childSymbols.Values)
                                        if (childS.Kind == SymKind.SY_CONST || childS.Kind == SymKind.SY_VAR || childS.Kind == SymKind.SY_RESPTR || childS.Kind == SymKind.SY_THREADVAR || childS.Kind == SymKind.SY_FIELD)
                                            if (childS.SymType == sym.SymType && childS.Container == sym.Container)
                                            {
                                                // The cast assumes the sibling declaration resolves
                                                // to a SciField whose type is a SciReference.
                                                SciField f = (SciField)ResolveRec(proj, childS, t);
                                                return ((SciReference)f.Type).ReferencedElement;
                                            }
                                }

                        // A type whose form is tfConst has no model element.
                        if (sym.SymType != null)
                            if (sym.SymType.Form == TypeForm.TF_VOID)
                                return null;

                        // A class declared inside a function or constructor is a local
                        // declaration, so it is looked up among the declared elements of the
                        // matching method body. Any other class is looked up as a member of its
                        // container.
                        switch (sym.Container.Kind)
                        {
                            case SymKind.SY_METHOD:
                            case SymKind.SY_CONSTRUCTOR:
                                {
                                    SciElement methodElement = ResolveRec(proj, sym.Container, t);
                                    SciCodeBlock methodBody = GetCorrespondingBody(t, methodElement);
                                    return (SciElement)Elrevia.SCI.Impl.Common.AlgUtil.Find(methodBody.DeclaredElements,
                                        delegate(object o)
                                        {
                                            if (((SciElement)o).Name.Equals(sym.Name, StringComparison.InvariantCultureIgnoreCase))
                                                return true;
                                            return false;
                                        });
                                }
                            default:
                                {
                                    SciElement c = ResolveRec(proj, sym.Container, t);
                                    if (c == null) return null;
                                    // The cast assumes that a non-method container resolves to a
                                    // SciClass.
                                    return FindN((SciClass)c, sym.Name);
                                }
                        }
                    case SymKind.SY_METHOD:
                        {
                            // A nested procedure is matched by its full signature among the locals
                            // of the enclosing body. A procedure inside a class is matched as a
                            // class member.
                            SciElement c = ResolveRec(proj, sym.Container, t);
                            switch (sym.Container.Kind)
                            {
                                case SymKind.SY_METHOD:
#if SCI_OTHER_VERSION_NAMES
                                case SymKind.SY_METHOD:
#endif
                                case SymKind.SY_CONSTRUCTOR:
                                    {
                                        string sig = (sym.Name + getParametersSignature(sym, false, proj));
                                        SciCodeBlock methBody = GetCorrespondingBody(t, c);

                                        return (SciElement)Elrevia.SCI.Impl.Common.AlgUtil.Find(methBody.DeclaredElements,
                                            delegate(object o)
                                            {
                                                SciMember member = o as SciMember;
                                                if (member != null && member.Signature.Equals(sig, StringComparison.InvariantCultureIgnoreCase))
                                                    return true;
                                                return false;
                                            });
                                    }
                                case SymKind.SY_TYPE:
                                    if (c == null) return null;
                                    return FindN((SciClass)c, sym.Name + getParametersSignature(sym, false, proj));
                                default:
                                    return null;
                            }
                        }
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
                    case SymKind.SY_DESTRUCTOR:
                        {
                            SciElement c = ResolveRec(proj, sym.Container, t);
                            if (c == null) return null;

                            return FindN((SciClass)c, sym.Name + getParametersSignature(sym, false, proj));
                        }
                    case SymKind.SY_CONSTRUCTOR:
                        {
                            SciElement c = ResolveRec(proj, sym.Container, t);
                            if (c == null) return null;
                            String mysignature = getParametersSignature(sym, false, proj);
                            // Constructors are matched on their parameter part only. The element's
                            // name is removed from the front of its signature before comparing, so
                            // the constructor's own name does not affect the match. For example,
                            // "Create(Integer)" is compared as "(Integer)".
                            return (SciElement)Elrevia.SCI.Impl.Common.AlgUtil.Find(((SciScope)c).DeclaredElements, delegate(object o)
                            {
                                SciElement constr = (SciElement)o;
                                if (constr.Kind == SciElementKind.Constructor)
                                {
                                    String constrSignature = ((SciMember)o).Signature;
                                    String paramsPart = constrSignature.Substring(constr.Name.Length);
                                    if (paramsPart.Equals(mysignature, StringComparison.InvariantCultureIgnoreCase))
                                        return true;
                                }
                                return false;
                            });
                        }
                    case SymKind.SY_FIELD:
                        {
                            SciElement c = ResolveRec(proj, sym.Container, t);
                            return FindN((SciClass)c, sym.Name);
                        }
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_TYPE:
#endif
                        {
                            SciElement e = ResolveRec(proj, sym.Container, t);
                            return FindN((SciClass)e, sym.Name);
                        }
                    case SymKind.SY_PROPERTY:
                        {
                            SciClass c = (SciClass)ResolveRec(proj, sym.Container, t);
                            // Properties are matched by name plus an indexed parameter list in
                            // square brackets. Properties without index parameters are matched by
                            // name alone.
                            return FindN(c, sym.Name + getParametersSignature(sym, true, proj));
                        }
                    case SymKind.SY_RESPTR:
                        {
                            // A function's implicit result is found as a local named "result",
                            // compared case-insensitively.
                            SciElement vsym = ResolveRec(proj, sym.Container, t);
                            SciCodeBlock meth = GetCorrespondingBody(t, vsym);

                            // When no enclosing body matches, the cast to SciMethod must hold, or
                            // an invalid cast is thrown.
                            if (meth == null)
                            {
                                meth = ((SciMethod)vsym).Body;
                            }
                            return (SciElement)Elrevia.SCI.Impl.Common.AlgUtil.Find(meth.DeclaredElements,
                                                          delegate(object o) { if (((SciElement)o).Name.Equals("result",
                                                              StringComparison.
                                                                  InvariantCultureIgnoreCase)) { return true; } else { return false; } });
                        }
                    case SymKind.SY_PAR:
                    case SymKind.SY_VARPAR:
                    case SymKind.SY_CONSTPAR:
                        {
                            // Parameters are matched by name within the parameter list of the
                            // resolved method.
                            SciElement m = ResolveRec(proj, sym.Container, t);
                            if (m == null) return null;
                            return (SciElement)Elrevia.SCI.Impl.Common.AlgUtil.Find(((SciMethod)m).ParameterList.Parameters,
                                delegate(object o)
                                {
                                    if (((SciElement)o).Name.Equals(
                                                                   sym.Name,
                                                                   StringComparison.InvariantCultureIgnoreCase))
                                        return true;
                                    return false;
                                });
                        }
                    case SymKind.SY_VAR:
                    case SymKind.SY_CONST:
                        {
                            // A variable with no container cannot be placed, so it resolves to
                            // null.
                            if (sym.Container == null) return null;
                            SciElement m = ResolveRec(proj, sym.Container, t);
                            if (m == null) return null;
                            // Locals of routines are searched in the matching body. Class-level
                            // variables are searched as class members. Any other container yields
                            // null.
                            switch (sym.Container.Kind)
                            {
                                case SymKind.SY_METHOD:
#if SCI_OTHER_VERSION_NAMES
                                case SymKind.SY_METHOD:
#endif
                                case SymKind.SY_CONSTRUCTOR:
                                    SciCodeBlock mBody = GetCorrespondingBody(t, m);
                                    return (SciElement)Elrevia.SCI.Impl.Common.AlgUtil.Find(mBody.DeclaredElements,
                                                                  delegate(object o)
                                                                      {
                                                                          String elemName =
                                                                              ((SciElement) o).Name;
                                                                          if (
                                                                              elemName.Equals(
                                                                                  sym.Name,
                                                                                  StringComparison.
                                                                                      InvariantCultureIgnoreCase)) return true;
                                                                          return false;

                                                                      });
                                case SymKind.SY_TYPE:
                                    return FindN((SciClass)m, sym.Name);
                                default:
                                    return null;
                            }
                        }

                    default: return null;
                }
        }

        /// <summary>
        /// Yields the namespace from the project first, then from each dependency, then from the
        /// compiled units. Any source may contribute a match, so a name can be yielded more than
        /// once.
        /// </summary>
        private static IEnumerable<SciNamespace> GetNamespaces(String namespaseQN, SciProject proj)
        {
            SciNamespace st = proj.FindNamespace(namespaseQN);
            if (st != null)
                yield return st;
            foreach (SciProject prj in SciModelAccess.Model.GetDependencies(proj))
            {
                SciNamespace daNamespace = prj.FindNamespace(namespaseQN);
                if (daNamespace != null)
                    yield return daNamespace;
            }
            if (proj is DelphiProject)
            {
                DelphiProject dproj = proj as DelphiProject;
                // The compiled units are loaded on demand, only when this point of the enumeration
                // is reached; they are read through the native compiler, and where its library
                // can't be loaded the name stays unresolved, as Resolver leaves it.
                bool loaded = true;
                try
                {
                    dproj.DCU.EnsureUnits();
                }
                catch (DllNotFoundException)
                {
                    loaded = false;
                }
                SciNamespace daNamespace = loaded ? ((SciProject)dproj.DCU).FindNamespace(namespaseQN) : null;
                if (daNamespace != null)
                    yield return daNamespace;
            }
        }

        /// <summary>
        /// Builds a dotted name from the outermost container down. For example, unit U inside
        /// namespace A.B gives "A.B.U".
        /// </summary>
        private static String GetNamespaceQN(Symbol symbol)
        {
            if (symbol.Container == null) return symbol.Name;
            return GetNamespaceQN(symbol.Container) + "." + symbol.Name;
        }

        /// <summary>
        /// Finds the code block that belongs to the element e, starting from the scope of the
        /// source object t and moving outward. A block matches when its owner is e, or when it is
        /// the definition of e. If no block matches, the method's own body is used, which requires
        /// e to be a SciMethod.
        /// </summary>
        private static SciCodeBlock GetCorrespondingBody(SourceObjectBase t, SciElement e)
        {
            SciCodeBlock meth = t.ContainingScope as SciCodeBlock;
            while (meth != null)
            {
                SciMemberDefinition md = meth.Owner as SciMemberDefinition;
                if (meth.Owner == e || (md != null && md.Member == e))
                {
                    break;
                }
                else
                    meth = meth.ContainingScope as SciCodeBlock;
            }
            return meth ?? ((SciMethod)e).Body;
        }
        /// <summary>
        /// Members are matched on their signature and other elements on their name, both
        /// case-insensitively. The first match in the container wins.
        /// </summary>
        private static SciElement FindN(SciContainer container, String p)
        {
            return (SciElement)Elrevia.SCI.Impl.Common.AlgUtil.Find(container.Objects,
                                          delegate(object o)
                                              {
                                                  if (o is SciMember)
                                                  {
                                                      if (((SciMember)o).Signature.Equals(p, StringComparison.InvariantCultureIgnoreCase))
                                                          return true;
                                                      return false;
                                                  }
                                                  else if (o is SciElement)
                                                  {
                                                      if (((SciElement)o).Name.Equals(p, StringComparison.InvariantCultureIgnoreCase))
                                                          return true;
                                                      return false;
                                                  }
                                                  else
                                                      return false;
                                              });
        }

        /// <summary>
        /// Resolves a dotted path. Members are compared by signature. Properties are normalised so
        /// that they always end in "[]", and constructors are renamed to "#ctor" while keeping
        /// their parameter part. The name is expected in lower case, because the prefix test lowers
        /// only dest.
        /// </summary>
        private static SciElement FindInsideClass(String name, SciContainer container)
        {
            foreach (object o in container.Objects)
            {
                SciElement e = o as SciElement;
                if (e != null)
                {
                    SciMember m = o as SciMember;
                    String dest = e.Name;
                    if (m != null)
                    {
                        dest = m.Signature;

                        switch (m.Kind)
                        {
                            case SciElementKind.Property:
                                if (!dest.EndsWith("]"))
                                    dest += "[]";
                                break;
                            case SciElementKind.Constructor:
                                // For example, "Create(Integer)" becomes "#ctor(Integer)". This
                                // assumes every constructor signature contains "(".
                                dest = "#ctor" + dest.Substring(dest.IndexOf('('));
                                break;
                        }
                    }

                    if (String.Compare(dest, name, true) == 0)
                        return e;

                    // A prefix match descends into the element. Containers are searched directly,
                    // functions by their parameters and then their body, and variables through
                    // their inline class type. The first prefix hit decides the result, even when
                    // nothing is found below it.
                    if (name.StartsWith(dest.ToLower() + "."))
                    {
                        String n = name.Substring(dest.Length + 1);
                        SciContainer c = e as SciContainer;
                        if (c != null)
                            return FindInsideClass(n, c);

                        if (e is SciFunction)
                        {
                            SciElement e1 = FindInsideClass(n, ((SciFunction)e).ParameterList);
                            if (e1 != null) return e1;
                            // No deep context is passed here, so GetMethodBody always returns null
                            // and only the parameters are searched.
                            c = GetMethodBody((SciFunction)e, null);

                            return c == null ? null : FindInsideClass(n, c);
                        }

                        if (e is SciVariable)
                        {
                            SciType t = ((SciVariable)e).Type;
                            if (t != null)
                                c = ((SciReference)t).ReferencedElement as DelphiInlineClass;

                            return c == null ? null : FindInsideClass(n, c);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the body of meth that encloses deep_context. Without a context it returns null.
        /// </summary>
        private static SciCodeBlock GetMethodBody(SciFunction meth, SciObject deep_context)
        {
            if (deep_context != null)
            {
                MethodBodyBlock body = null;

                if (deep_context is DelphiExpressionBase)
                {
                    body = (MethodBodyBlock)((DelphiExpressionBase)deep_context).BodyBlock;
                }
                else if (deep_context is DelphiStatementForeach.DelphiForeachParameter)
                {
                    body = (MethodBodyBlock)((DelphiStatementForeach.DelphiForeachParameter)deep_context).foreach_block.BodyBlock;
                }

                // When the context has no direct body block, the method climbs the owner chain
                // through deep objects, types and locals until it reaches a method body. It stops
                // at the first owner of any other kind.
                if (body == null)
                {
                    SciObject scope = deep_context;
                    while (scope != null)
                    {
                        if (scope is DelphiDeepObject)
                        {
                            scope = ((DelphiDeepObject)scope).Owner;
                        }
                        else if (scope is DelphiType)
                        {
                            scope = ((DelphiType)scope).Owner;
                        }
                        else if (scope is DelphiLocalElement)
                        {
                            scope = ((DelphiLocalElement)scope).Owner;
                        }
                        else break;

                        body = scope as MethodBodyBlock;
                        if (body != null)
                            break;
                    }
                }

                // From the body that was found, the method moves out through enclosing method
                // bodies until it reaches the one owned by meth. Each owner on the way is assumed
                // to be a SciFunction.
                while (body != null)
                {
                    if (body.Owner == meth)
                        return body;

                    SciFunction m = ((SciFunction)body.Owner);
                    body = m.ContainingScope as MethodBodyBlock;
                }
            }
            return null;
        }

        /// <summary>
        /// For a symbol local to a function, constructor or destructor, this returns the routine's
        /// full name paired with the local's name. Otherwise it returns the symbol's full name
        /// paired with null.
        /// </summary>
        private static T<String, String> GetSymbolFullName(Elrevia.Delphi.Symbol sym)
        {
            if (sym.Container != null)
                switch (sym.Container.Kind)
                {
                    case SymKind.SY_METHOD:
                    case SymKind.SY_CONSTRUCTOR:
                    case SymKind.SY_DESTRUCTOR:
                        return new T<string, string>(GetElementSymbolFullName(sym.Container), sym.Name);
                }

            return new T<string, string>(GetElementSymbolFullName(sym), null);
        }

        /// <summary>
        /// Builds a dotted full name by walking from the symbol outward and prepending each part.
        /// Routines add their signature, constructors become "#ctor", and a type or class ends the
        /// walk with its own converted name. For example, method M(Integer) of class C in unit U
        /// gives "U.C.M(Integer)".
        /// </summary>
        private static String GetElementSymbolFullName(Elrevia.Delphi.Symbol sym)
        {
            String ret = String.Empty;
            for (; sym != null; sym = sym.Container)
            {
                switch (sym.Kind)
                {
                    case SymKind.SY_TYPE:
                        return convertType(sym.SymType) + ret;
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_TYPE:
#endif
                        if (sym.SymType != null)
                        {
                            if (sym.SymType.Form == TypeForm.TF_RECORD || sym.SymType.Form == TypeForm.TF_INSTANCE)
                            {
                                // An anonymous "$" type is named after the declaration that
                                // carries it, the same way ResolveRec handles it.
                                if (sym.Name.StartsWith("$") && sym.Container != null && sym.Container.SymType != null && sym.Container.SymType is AggregateType)
                                {
                                    AggregateType ag = (AggregateType)sym.Container.SymType;
                                    foreach (Symbol childS in ag.childSymbols.Values)
                                        if (childS.Kind == SymKind.SY_CONST || childS.Kind == SymKind.SY_VAR || childS.Kind == SymKind.SY_RESPTR || childS.Kind == SymKind.SY_THREADVAR || childS.Kind == SymKind.SY_FIELD)
                                            if (childS.SymType == sym.SymType && childS.Container == sym.Container)
                                            {
                                                return GetElementSymbolFullName(childS) + ret;
                                            }
                                }
                            }
                        }
                        if (sym.Container != null)
                            return convertThroughHash(GetElementSymbolFullName(sym.Container) + "." + sym.Name) + ret;
                        else
                            return convertThroughHash(sym.Name) + ret;
                    case SymKind.SY_METHOD:
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
                    case SymKind.SY_DESTRUCTOR:
                        ret = "." + sym.Name + getSignature(sym, false) + ret;
                        continue;
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_METHOD:
#endif
                        ret = "." + sym.Name + getSignature(sym, false) + ret;
                        continue;
                    case SymKind.SY_CONSTRUCTOR:
                        ret = ".#ctor" + getSignature(sym, false) + ret;
                        continue;
#if SCI_OTHER_VERSION_NAMES
                    case SymKind.SY_TYPE:
#endif
                        // Enumerations return their bare name with nothing appended, so members
                        // collected so far are dropped.
                        return sym.Name;
                    case SymKind.SY_PROPERTY:
                        ret = "." + sym.Name + getSignature(sym, true) + ret;
                        continue;
                }

                String name = sym.Name;
                // A backtick in a name marks generic parameters and is rewritten as angle
                // brackets. For example, "List`T" becomes "List<T>". A backtick at index 0 is left
                // as it is.
                int x = name.IndexOf("`");
                if (x > 0)
                    name = name.Substring(0, x) + "<" + name.Substring(x + 1) + ">";

                ret = "." + name + ret;
            }

            // When the walk ends with no parts, null is returned. Otherwise the leading dot is
            // removed.
            if (ret.Length == 0)
                return null;
            else
                return ret.Substring(1);
        }

        /// <summary>
        /// Produces the model-side name of a parameter type by resolving it against proj. It falls
        /// back to the parser's full name when the type does not resolve. Anonymous open arrays
        /// become the element type followed by "[]".
        /// </summary>
        private static string convertType(SymType type, SciProject proj)
        {
            switch (type.Form)
            {
                case TypeForm.TF_VOID:
                    return "const";
                case TypeForm.TF_ARRAY:
                    ArrayType at = (ArrayType)type;
                    if (at.Name.StartsWith("$"))
                        return convertType(at.ElementType, proj) + "[]";
                    else
                        return type.Symbol.FullName;
                default:
                    SciElement e = ResolveRec(proj, type.Symbol, null);
                    if (e == null)
                        return type.Symbol.FullName;
                    return e.QualifiedName;
            }
        }
        /// <summary>
        /// Same as the overload above, but without a project, so it relies only on the type hash.
        /// System-unit types absent from the hash keep the parser's full name.
        /// </summary>
        private static string convertType(SymType type)
        {
            switch (type.Form)
            {
                case TypeForm.TF_VOID:
                    return "const";
                case TypeForm.TF_ARRAY:
                    ArrayType at = (ArrayType)type;
                    if (at.Name.StartsWith("$"))
                        return convertType(at.ElementType) + "[]";
                    else
                        return type.Symbol.FullName;
                default:
                    if (type.Symbol != null && type.Symbol.Container != null && type.Symbol.Container.Kind == SymKind.SY_NAMESPACE)
                    {
                        if (type.Symbol.Container.SymType is SystemUnit)
                        {
                            String fullname = "elrevia.delphi.system." + type.Symbol.Name;
                            if (NodesHelper.type_hash.ContainsKey(fullname))
                            {
                                return (String)NodesHelper.type_hash[fullname];
                            }
                            return type.Symbol.FullName;
                        }
                    }
                    return convertThroughHash(type.Symbol.FullName);
            }
        }
        /// <summary>
        /// Replaces a name with its mapped name when the type hash has an entry for it. Otherwise
        /// the name is returned unchanged.
        /// </summary>
        private static String convertThroughHash(string full)
        {
            if (NodesHelper.type_hash.ContainsKey(full))
                return (String)NodesHelper.type_hash[full];
            return full;
        }

        /// <summary>
        /// Builds the parameter part of a signature. For example, (var a: Integer; b: string) gives
        /// "(ref@X,Y)", where X and Y are the converted type names. Properties use square brackets
        /// and give an empty string when they have no procedure type. For a non-property, pt must
        /// be non-null or the loop throws.
        /// </summary>
        private static string getParametersSignature(Elrevia.Delphi.Symbol s, Boolean property, SciProject proj)
        {
            Elrevia.Delphi.ProcedureType pt = s.SymType as Elrevia.Delphi.ProcedureType;
            if (property)
            {
                if (pt == null || !s.ContainsFlag(SymFlags.SF_PROPACCESSOR))
                    return String.Empty;
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(property ? "[" : "(");

            for (int i = 0; i < pt.ParamCount; i++)
            {
                Symbol param = pt.GetParam(i);
                if (i > 0)
                    sb.Append(",");

                // By-reference parameters are marked with "ref@" and out parameters with "out@",
                // so that overloads differing only in passing mode stay distinct. Const parameters
                // get no prefix.
                if (param.Kind == SymKind.SY_VARPAR)
                    sb.Append("ref@");
                else if (param.Kind == SymKind.SY_OUTPAR)
                    sb.Append("out@");

                sb.Append(convertType(param.SymType, proj));

            }
            sb.Append(property ? "]" : ")");

            return sb.ToString();
        }
        /// <summary>
        /// Builds the same signature text as getParametersSignature, but uses the project-free type
        /// conversion. A routine without a procedure type yields "()" instead of throwing.
        /// </summary>
        private static string getSignature(Elrevia.Delphi.Symbol s, Boolean property)
        {
            Elrevia.Delphi.ProcedureType pt = s.SymType as Elrevia.Delphi.ProcedureType;
            StringBuilder sb = new StringBuilder();

            if (property)
            {
                if (pt != null && s.ContainsFlag(SymFlags.SF_PROPACCESSOR))
                    sb.Append("[");
                else
                    return sb.ToString();
            }
            else
            {
                sb.Append("(");
            }

            if (pt != null && pt.ParamCount > 0)
            {
                if (!property || s.ContainsFlag(SymFlags.SF_PROPACCESSOR))
                {
                    for (int i = 0; i < pt.ParamCount; i++)
                    {
                        Symbol param = pt.GetParam(i);
                        if (i > 0)
                            sb.Append(",");

                        if (param.Kind == SymKind.SY_VARPAR)
                            sb.Append("ref@");
                        else if (param.Kind == SymKind.SY_OUTPAR)
                            sb.Append("out@");

                        sb.Append(convertType(param.SymType));

                    }
                }
            }

            sb.Append(property ? "]" : ")");

            return sb.ToString();
        }

    }
}
