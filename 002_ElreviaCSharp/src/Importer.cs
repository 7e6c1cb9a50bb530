/*
 * Turns loaded assemblies into the compiler's symbol tables. ImportAssembly registers each public
 * type under its namespace symbol or in the global import scope, then follows referenced
 * assemblies recursively, using importedAssemblies to skip repeats and cycles. Type symbols get
 * lazily populated member scopes; the first lookup in such a scope calls ImportMembers, which
 * creates field, method, constructor, property, event and nested type symbols and chains
 * overloads. Reflection access flags are mapped to Symbol.Access, and members that are private or
 * internal are left out. Type references that cannot be found yet are queued in Resolvers and
 * drained only by the outermost ImportMembers call.
 */
using System;
using System.Text;
using System.Reflection;
using System.Collections;
using Elrevia.CSharp;
using System.ComponentModel.Design;

namespace Elrevia.CSharp
{
    /*
     * Importer methods
     */

    class Importer
    {
        /// <summary>
        /// Set only while ImportAssembly(string, ...) runs, so the AssemblyResolve handler answers
        /// only during that window.
        /// </summary>
        static ITypeResolutionService currentTypeRes = null;
        /// <summary>
        /// Guards against re-entry: a GetAssembly call that itself raises AssemblyResolve gets null
        /// instead of recursing.
        /// </summary>
        static bool resolving = false;

        /// <summary>
        /// Reduces the requested display name to its simple name, the text before the first comma,
        /// and asks the type resolution service for that assembly. A name such as "Lib,
        /// Version=..." becomes "Lib"; a name with no comma, or one starting with a comma, is used
        /// whole.
        /// </summary>
        public static Assembly OnResolveAssemblyName(object sender, ResolveEventArgs args)
        {
            AssemblyName n;
            string s;
            int i;
            if (currentTypeRes != null && !resolving)
            {
                resolving = true;
                try
                {
                    n = new AssemblyName();

                    s = args.Name;
                    i = s.IndexOf(",");
                    if (i > 0)
                    {
                        n.Name = s.Substring(0, i).Trim();
                        s = s.Remove(0, i + 1).Trim();
                    }
                    else
                    {
                        n.Name = args.Name;
                    }

                    // The finally block resets the guard even when GetAssembly throws.
                    return currentTypeRes.GetAssembly(n, false);
                }
                finally
                {
                    resolving = false;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the assembly file named by path through the resolution service when one is given,
        /// otherwise via Assembly.Load on its full name, and then imports it. Load or import
        /// failures are reported as strCannotLoadAsm errors rather than thrown.
        /// </summary>
        internal static void ImportAssembly(string name, ITypeResolutionService typeRes)
        {
            Assembly assembly = null;

            currentTypeRes = typeRes;
            // The resolve handler is attached for the duration of the import so dependencies
            // requested during loading can be found through typeRes.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnResolveAssemblyName);

            try
            {
                AssemblyName an = AssemblyName.GetAssemblyName(name);
                if (typeRes != null)
                {
                    assembly = typeRes.GetAssembly(an, true);
                }
                else
                {
                    assembly = Assembly.Load(an.FullName);
                }
                ImportAssembly(assembly);
            }
            catch (Exception e)
            {
                CSharp.Messages.Error(GlobalResources.GetString("strCannotLoadAsm"), name, e.Message);
            }

            // Removing a new delegate works because delegates for the same static method compare
            // equal; this step runs after both success and a caught failure.
            AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnResolveAssemblyName);
            currentTypeRes = null;
        }

        /// <summary>
        /// Maps each imported assembly to itself; used as a set so an assembly is processed at most
        /// once per process.
        /// </summary>
        internal static Hashtable importedAssemblies = new Hashtable();

        /// <summary>
        /// Imports one assembly and then recursively every assembly it references. The assembly is
        /// marked in importedAssemblies before recursing, so circular references stop after one
        /// pass. Any exception, including from GetTypes, is reported as a strCannotImport error for
        /// this assembly, and nothing further is imported from it.
        /// </summary>
        internal static void ImportAssembly(Assembly assembly)
        {
            System.Type[] types;
            Scope scope;
            NamespaceSymbol nsSym;
            Symbol sym;

            try
            {
                types = assembly.GetTypes();

                scope = GlobalList.Current.importScope;
                if (importedAssemblies[assembly] != assembly)
                {
                    importedAssemblies[assembly] = assembly;
                    // Non-public types, including every nested type, are skipped here; nested
                    // types are reached later through ImportMembers on their declaring type.
                    foreach (System.Type type in types)
                    {
                        if (type.IsPublic)
                        {
                            // When a namespace symbol is found for the type's full name, it is
                            // flagged as imported and the type goes into that namespace's scope;
                            // otherwise it goes into the global import scope.
                            nsSym = NamespaceSymbol.GetNamespaceOf(GlobalList.Current.importScope, type.FullName);
                            if (nsSym != null)
                            {
                                nsSym.imported = true;
                            }
                            sym = GetTypeSymbol(type, assembly);
                            if (sym != null)
                            {
                                if (nsSym != null)
                                {
                                    // Scope.Add ignores a second type with the same name, so the
                                    // first assembly to supply a name wins.
                                    nsSym.scope.Add(sym);
                                }
                                else
                                {
                                    scope.Add(sym);
                                }
                            }
                        }
                    }

                    AssemblyName[] refAsms = assembly.GetReferencedAssemblies();
                    foreach (AssemblyName an in refAsms)
                    {
                        try
                        {
                            // Each reference failure is reported on its own and does not stop the
                            // remaining references from being imported.
                            ImportAssembly(Assembly.Load(an));
                        }
                        catch (System.Exception e)
                        {
                            CSharp.Messages.Error(GlobalResources.GetString("strCannotImport"), an.FullName, e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CSharp.Messages.Error(GlobalResources.GetString("strCannotImport"), assembly.FullName, e.Message);
            }
        }

        internal static void ImportAssemblies(Assembly[] assemblies)
        {
            foreach (Assembly assembly in assemblies)
            {
                ImportAssembly(assembly);
            }
        }

        /// <summary>
        /// Creates a type symbol whose Type depends on the kind of the reflected type. Delegate
        /// subclasses other than Delegate and MulticastDelegate become DelegateType; other classes
        /// become ClassType; value types become StructType; interfaces become InterfaceType. Base
        /// types are resolved through Resolvers, possibly deferred. A type matching none of these
        /// branches keeps a null Type.
        /// </summary>
        internal static Symbol GetTypeSymbol(System.Type t, Assembly importedFrom)
        {
            Symbol sym;
            Type type = null;

            sym = new TypeSymbol(t.Name);
            sym.importedFrom = importedFrom;

            if (t.IsClass || (t.FullName == "System.Enum"))
            {
                if (t.IsEnum)
                {
                    type = new EnumType(sym);
                    Resolvers.ResolveType(t.BaseType, (ITypeResolvable)type, Resolvers.MustBeEnum);
                }
                else if (t.IsSubclassOf(typeof(Delegate)) && t != typeof(Delegate) && t != typeof(MulticastDelegate))
                {
                    type = new DelegateType(sym);
                }
                else
                {
                    type = new ClassType(sym);
                    Resolvers.ResolveType(t.BaseType, (ITypeResolvable)type, Resolvers.MustBeClass);
                }
            }
            else if (t.IsValueType)
            {
                type = new StructType(sym);
                Resolvers.ResolveType(t.BaseType, (ITypeResolvable)type, Resolvers.MustBeClass);
            }
            else if (t.IsInterface)
            {
                type = new InterfaceType(sym);
            }

            // Aggregate types get a scope that imports its members on first access instead of now,
            // which keeps importing a large assembly cheap.
            if (type is AggregateType)
            {
                AggregateType aggType = (AggregateType)type;
                if (type is ConcreteAggregateType)
                {
                    aggType.members = new ImportedTypeScope(t, (ConcreteAggregateType)aggType, sym, importedFrom);
                }
                else if (type is InterfaceType)
                {
                    aggType.members = new ImportedInterfaceTypeScope(t, (InterfaceType)aggType, sym, importedFrom);
                }
                // Only the most derived interfaces are recorded as implemented; the pruned entries
                // come back as null and are skipped along with non-public interfaces.
                foreach (System.Type result in UniqueInterfaces(t.GetInterfaces()))
                {
                    if (result != null && result.IsPublic)
                    {
                        Resolvers.ResolveType(result, new AddImplements(aggType), Resolvers.MustBeInterface);
                    }
                }
            }
            
            sym.type = type;
            return sym;
        }

        //
        // Return a pruned list of interfaces such that nothing in the list is inherited by anything else.
        //
        internal static System.Type[] UniqueInterfaces(System.Type[] interfaces)
        {
            // Marks every interface that some other listed interface inherits and nulls it in
            // place, so the caller's array is modified. For example [IList, ICollection,
            // IEnumerable] becomes [IList, null, null], because IList inherits both others. Arrays
            // of zero or one element are returned untouched.
            int count;

            // Nothing to uniquify if 0 or 1 elements

            if ((count = interfaces.Length) > 1)
            {
                Hashtable pruned = new Hashtable();
                foreach (System.Type result in interfaces)
                {
                    System.Type[] inheritedResults = result.GetInterfaces();
                    foreach (System.Type inheritedResult in inheritedResults)
                    {
                        pruned[inheritedResult] = inheritedResult;
                    }
                }

                for (int i = 0; i < count; i++)
                {
                    if (pruned[interfaces[i]] != null)
                    {
                        interfaces[i] = null;
                    }
                }
            }

            return interfaces;
        }

        /// <summary>
        /// Maps field visibility to Symbol.Access. Null or assembly-only fields, and also
        /// family-and-assembly or private fields, stay Private (0), which fails the ScopeMask test
        /// so importers drop them. Family and family-or-assembly map to Protected, public maps to
        /// Public, and static adds the Static flag.
        /// </summary>
        internal static Symbol.Access InfoToAccess(FieldInfo field)
        {
            Symbol.Access access = Symbol.Access.Private;
            if (field != null && !field.IsAssembly) // Assembly is Internal - we don't want that
            {
                if (field.IsFamily || field.IsFamilyOrAssembly)
                {
                    access |= Symbol.Access.Protected;
                }
                else if (field.IsPublic)
                {
                    access |= Symbol.Access.Public;
                }
                else
                {
                    // Private - no access needed
                }
                if (field.IsStatic)
                {
                    access |= Symbol.Access.Static;
                }
            }
            return access;
        }

        /// <summary>
        /// Same mapping as the field overload, applied to methods, constructors and property or
        /// event accessors.
        /// </summary>
        internal static Symbol.Access InfoToAccess(MethodBase method)
        {
            Symbol.Access access = Symbol.Access.Private;
            if (method != null && !method.IsAssembly) // Assembly is Internal - we don't want that
            {
                if (method.IsFamily || method.IsFamilyOrAssembly)
                {
                    access |= Symbol.Access.Protected;
                }
                else if (method.IsPublic)
                {
                    access |= Symbol.Access.Public;
                }
                else
                {
                    // Private - no access needed
                }
                if (method.IsStatic)
                {
                    access |= Symbol.Access.Static;
                }
            }
            return access;
        }

        /// <summary>
        /// For types the result always includes Static; only nested family, family-or-assembly and
        /// nested public types get a scope bit, so a top-level type yields just Static.
        /// </summary>
        internal static Symbol.Access InfoToAccess(System.Type type)
        {
            Symbol.Access access = Symbol.Access.Static;
            if (type != null && !type.IsNestedAssembly) // Assembly is Internal - we don't want that
            {
                if (type.IsNestedFamily || type.IsNestedFamORAssem)
                {
                    access |= Symbol.Access.Protected;
                }
                else if (type.IsNestedPublic)
                {
                    access |= Symbol.Access.Public;
                }
                else
                {
                    // Private - no access needed
                }
            }
            return access;
        }

        /// <summary>
        /// Converts reflection parameters into the compiler's linked FormalParam list, keeping a
        /// head and a tail to append in order. Parameter types are looked up immediately with
        /// FindType, not deferred. Returns null when there are no parameters and no varargs.
        /// </summary>
        internal static FormalParam ParameterInfosToFormalParams(ParameterInfo[] infos, bool varArgs)
        {
            FormalParam parms = null;
            FormalParam tail = null;

            ParamModifier modifier;
            System.Type t;
            FormalParam parm;

            foreach (ParameterInfo info in infos)
            {
                modifier = ParamModifier.None;
                t = info.ParameterType;
                // By-ref parameters are unwrapped to their element type, so the FormalParam
                // carries the underlying type plus a modifier.
                if (t.IsByRef)
                {
                    modifier = ParamModifier.Ref;
                    t = t.GetElementType();
                }
                // A by-ref parameter with [Out] and without [In] is out, while [In, Out] is ref. A by-ref
                // parameter that has no Out attribute stays ref from the check above.
                if (t != info.ParameterType && info.IsOut)
                {
                    if (info.IsIn)
                    {
                        modifier = ParamModifier.Ref;
                    }
                    else
                    {
                        modifier = ParamModifier.Out;
                    }
                }

                parm = new FormalParam(modifier, Resolvers.FindType(t), info.Name, null);
                if (parms == null)
                {
                    parms = parm;
                }             
                if (tail != null)
                {
                    tail.next = parm;
                }
                tail = parm;
            }

            // The Arglist entry has no type and no name and is always last; for a varargs method
            // with no declared parameters it becomes the head.
            if (varArgs)
            {
                FormalParam arglist = new FormalParam(ParamModifier.Arglist, null, null, null);
                if (parms == null)
                {
                    parms = arglist;
                }
                if (tail != null)
                {
                    tail.next = arglist;
                }
                tail = arglist;
            }
            return (parms);
        }

        /// <summary>
        /// Fills a type's scope with symbols for its declared members. Inherited members are not
        /// copied, because DeclaredOnly is used and lookups reach base types through the scope
        /// chain. If GetMembers throws, the scope simply stays empty.
        /// </summary>
        internal static void ImportMembers(Scope scope, System.Type type, Assembly importedFrom)
        {
            // Snapshot of pending resolutions at entry; zero means this is the outermost import,
            // which is responsible for draining the queue at the end.
            int count = Resolvers.Count;
            MemberInfo[] members = null;
            try
            {
                members = type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            }
            catch
            {
            }
            if (members != null)
            {
                Symbol symbol;
                MethodInfo method;
                Symbol existing;

                // Go through all members
                foreach (MemberInfo member in members)
                {
                    symbol = null;
                    // Names with a dot after the first character, such as explicit interface
                    // implementations like "System.IDisposable.Dispose", are skipped, while
                    // ".ctor" has its dot at index 0 and is kept.
                    if (member.Name.IndexOf('.') <= 0)
                    {
                        // Fields
                        if (member is FieldInfo)
                        {
                            symbol = new ImportedField((FieldInfo)member, importedFrom);
                        }

                        // Methods
                        else if (member is MethodInfo)
                        {
                            method = (MethodInfo)member;
                            // Finalize is imported as a destructor rather than as an ordinary
                            // method.
                            if (method.Name == "Finalize")
                            {
                                symbol = new ImportedDestructor(method, importedFrom, scope.typeContext);
                            }
                            // Generic methods are not imported: this C# has no generics.
                            else if (!method.IsSpecialName && !method.ContainsGenericParameters)
                            {
                                symbol = new ImportedMethod(method, importedFrom);
                            }
                        }

                        // Constructors
                        else if (member is ConstructorInfo)
                        {
                            symbol = new ImportedConstructor((ConstructorInfo)member, importedFrom);
                        }

                        // Properties
                        else if (member is PropertyInfo)
                        {
                            symbol = new ImportedProperty((PropertyInfo)member, importedFrom);
                        }

                        // Nested types
                        else if (member is System.Type)
                        {
                            symbol = GetTypeSymbol((System.Type)member, importedFrom);
                        }

                        // Events
                        else if (member is EventInfo)
                        {
                            symbol = new ImportedEvent((EventInfo)member, importedFrom);
                        }

                        // Add symbol if found
                        if (symbol != null && (symbol.access & Symbol.Access.ScopeMask) != 0)
                        {
                            // Overloads are appended to the end of the existing chain under the
                            // same name instead of replacing it, so every overload stays reachable
                            // from the first.
                            if (symbol is ISymbolList)
                            {
                                existing = (Symbol)scope.Symbols[symbol.name];
                                if (existing != null)
                                {
                                    while (((ISymbolList)existing).Next != null)
                                    {
                                        existing = ((ISymbolList)existing).Next;
                                    }
                                    ((ISymbolList)existing).Next = symbol;
                                }
                                else
                                {
                                    scope.Add(symbol);
                                }
                            }
                            else
                            {
                                // Non-list symbols whose name is already present are ignored by
                                // Scope.Add.
                                scope.Add(symbol);
                            }
                        }
                    }
                }
            }

            // If topmost, resolve type references in this method's signature
            if(count == 0 && Resolvers.Count != 0)
            {
                // Resolving only at the outermost level prevents nested member imports started
                // during resolution from draining the queue while an outer import is still adding
                // symbols.
                Resolvers.Resolve();
            }
        }
    }
}
