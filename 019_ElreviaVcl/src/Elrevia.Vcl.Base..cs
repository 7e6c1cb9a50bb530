/*
 * Keeps a registry of classes by name, partitioned into groups, for lookup by class name.
 * TRegGroups holds the groups, starting with one active group rooted at MarshalByRefObject. Each
 * operation first finds the group whose group class best matches the given class and then
 * delegates to that TRegGroup. Each TRegGroup maps case-insensitive names to shared TClassRef
 * holders, so aliases and the class name resolve through one reference. Activate decides which
 * groups GetClass may search, and Lock and Unlock wrap Monitor around the whole registry for
 * callers that need exclusive access.
 */
namespace Elrevia.Vcl {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    internal partial class TRegGroups
    {
        /// <summary>
        /// Ordered list of TRegGroup instances; index order decides which active group GetClass
        /// asks first.
        /// </summary>
        internal TList FGroups;

        /// <summary>
        /// Returns the group whose nearest matching group class is the most derived ancestor of
        /// AClass, or null when no group covers it. Each group is compared against the best so far
        /// through BestGroup, so for group classes TBase and TDerived in separate groups, a class
        /// deriving from TDerived resolves to the TDerived group.
        /// </summary>
        internal TRegGroup FindGroup([TAliasType(typeof(TClass))] TClass AClass)
        {
            TRegGroup result = null;
            for (int index = 0; index < this.FGroups.Count; index++)
            {
                TRegGroup group = this.FGroups[index] as TRegGroup;
                // The current group goes in as Group1 and the running winner as Group2, so when
                // two best classes are unrelated the earlier group keeps winning.
                result = TRegGroup.BestGroup(TRegGroup.Meta.Default, group, result, AClass);
            }
            return result;
        }

        public TRegGroups()
        {
            this.FGroups = new TList();
            // The default group covers everything that inherits from MarshalByRefObject, and it is
            // active from the start so GetClass works before any Activate call.
            TRegGroup i = new TRegGroup(DelphiSystem.GetMetaFromHandle(typeof(MarshalByRefObject).TypeHandle));
            this.FGroups.Add(i);
            i.Active = true;
        }

        /// <summary>
        /// Marks as active exactly the groups that AClass belongs to; repeating the same class is
        /// skipped.
        /// </summary>
        public void Activate([TAliasType(typeof(TClass))] TClass AClass)
        {
            if (!Object.Equals((object)this.FActiveClass, (object)AClass))
            {
                this.FActiveClass = AClass;
                for (int index = 0; index < this.FGroups.Count; index++)
                {
                    TRegGroup group = this.FGroups[index] as TRegGroup;
                    // A group may be switched off here, and its classes then become invisible to
                    // GetClass until another Activate includes it.
                    group.Active = group.InGroup(AClass);
                }
            }
        }

        [return: TAliasType(typeof(TClass))]
        public TClass GetClass([In] string AClassName)
        {
            TClass result = null;
            for (int index = 0; index < this.FGroups.Count; index++)
            {
                TRegGroup group = this.FGroups[index] as TRegGroup;
                if (group.Active)
                {
                    result = group.GetClass(AClassName);
                }

                if (((Object)result) != null)
                {
                    break;
                }
            }

            return result;
        }

        [return: TAliasType(typeof(TClass))]
        public TClass GroupedWith([TAliasType(typeof(TClass))] TClass AClass)
        {
            TClass result = null;
            TRegGroup i = this.FindGroup(AClass);
            if (i != null)
            {
                result = DelphiSystem.GetMetaFromObject(i.FGroupClasses[0]);
            }
            return result;
        }

        /// <summary>
        /// Makes AClass a group class of AGroupClass's group, creating that group if needed, and
        /// then moves already registered descendants of AClass out of other groups whenever they
        /// now resolve to this group.
        /// </summary>
        public void GroupWith([TAliasType(typeof(TClass))] TClass AClass,
            [TAliasType(typeof(TClass))] TClass AGroupClass)
        {
            // The locals are bundled in a struct so the raising helper can read AGroupClass by
            // reference.
            GroupWithLocals i;
            i.AGroupClass = AGroupClass;
            TRegGroup p = this.FindGroup(i.AGroupClass);
            if (p == null)
            {
                this.StartGroup(i.AGroupClass);
                p = this.FindGroup(i.AGroupClass);
                if (p == null)
                {
                    // Throws, so p is never null after this block.
                    RaiseUnknownGroup(ref i);
                }
            }
            p.AddClass(AClass);
            for (int groupIndex = 0; groupIndex < this.FGroups.Count; groupIndex++)
            {
                TRegGroup r = this.FGroups[groupIndex] as TRegGroup;
                if (!Object.Equals((object)r, (object)p))
                {
                    // Values are copied to an array first because the loop removes and adds
                    // Hashtable entries, which would break a live enumeration.
                    TClassRef[] refs = new TClassRef[r.FClassList.Count];
                    r.FClassList.Values.CopyTo(refs, 0);
                    for (int refIndex = refs.Length - 1; refIndex >= 0; refIndex--)
                    {
                        TClassRef s = refs[refIndex];
                        if (s.ClassRefValid())
                        {
                            TClass n2 = s.GetClassRef();
                            // Only descendants that FindGroup now assigns to p move; a descendant
                            // with a closer group class elsewhere stays put.
                            if (TObjectHelper.InheritsFrom(n2, AClass) &&
                                Object.Equals((object)this.FindGroup(n2), (object)p))
                            {
                                // The entry is moved under its class name, keeping the same
                                // TClassRef object so other holders of the reference keep seeing
                                // it.
                                r.FClassList.Remove(TObjectHelper.ClassName(n2));
                                p.FClassList[TObjectHelper.ClassName(n2)] = s;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enters the monitor on this registry; each Lock must be matched by Unlock on the same
        /// thread, or Monitor.Exit throws.
        /// </summary>
        public void Lock()
        {
            Monitor.Enter(this);
        }

        /// <summary>
        /// A class that no group covers is ignored without error; the same holds for
        /// RegisterClassAlias.
        /// </summary>
        public void RegisterClass([TAliasType(typeof(TClass))] TClass AClass)
        {
            TRegGroup i = this.FindGroup(AClass);
            i?.RegisterClass(AClass);
        }

        public void RegisterClassAlias([TAliasType(typeof(TClass))] TClass AClass,
            [In] string Alias)
        {
            TRegGroup i = this.FindGroup(AClass);
            if (i != null)
            {
                i.RegisterClassAlias(AClass, Alias);
            }
        }

        /// <summary>
        /// Removes AClass from every group, both its name registration and its group-class
        /// membership, and drops any group left with no group classes, the default group included.
        /// </summary>
        public void UnregisterClass([TAliasType(typeof(TClass))] TClass AClass)
        {
            // Walking from the last index down means Delete(i) only shifts entries already
            // visited; the loop stops after index 0.
            int i = this.FGroups.Count - 1;
            if (i >= 0)
            {
                do
                {
                    TRegGroup l = this.FGroups[i] as TRegGroup;
                    l.UnregisterClass(AClass);
                    if (l.FGroupClasses.Count == 0)
                    {
                        this.FGroups.Delete(i);
                    }
                }
                while (--i != -1);
            }
        }

        /// <summary>
        /// Checks every group regardless of Active, and matches by class name only,
        /// case-insensitively.
        /// </summary>
        public Boolean Registered([TAliasType(typeof(TClass))] TClass AClass)
        {
            for (int index = 0; index < this.FGroups.Count; index++)
            {
                if ((this.FGroups[index] as TRegGroup).Registered(AClass))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing when AClass is already a group class of any group; otherwise appends a new
        /// group, inactive until Activate selects it.
        /// </summary>
        public void StartGroup([TAliasType(typeof(TClass))] TClass AClass)
        {
            for (int index = 0; index < this.FGroups.Count; index++)
            {
                if ((this.FGroups[index] as TRegGroup).FGroupClasses.IndexOf(AClass) >= 0)
                {
                    return;
                }
            }
            this.FGroups.Add(new TRegGroup(AClass));
        }

        public void Unlock()
        {
            Monitor.Exit(this);
        }

        [Browsable(false)]
        [TAliasType(typeof(TClass))]
        public TClass ActiveClass
        {
            // Returns the class last passed to Activate.
            [return: TAliasType(typeof(TClass))]
            get
            {
                TClass i = this.FActiveClass;
                return i;
            }
        }

        /// <summary>
        /// The members from here on forward to TObjectHelper, with the class-level ones receiving
        /// the metaclass as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            TClass i = TObjectHelper.ClassType(this);
            return i;
        }

        [TMethod(4u)]
        public static string ClassName(TRegGroups.Meta Self)
        {
            string i = TObjectHelper.ClassName((TClass)Self);
            return i;
        }

        [TMethod(4u)]
        public static Boolean ClassNameIs(TRegGroups.Meta Self, [In] string Name)
        {
            Boolean i = TObjectHelper.ClassNameIs((TClass)Self, Name);
            return i;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TRegGroups.Meta Self)
        {
            TClass i = TObjectHelper.ClassParent((TClass)Self);
            return i;
        }

        [TMethod(4u)]
        public static Type ClassInfo(TRegGroups.Meta Self)
        {
            Type i = TObjectHelper.ClassInfo((TClass)Self);
            return i;
        }

        [TMethod(4u)]
        public static Boolean InheritsFrom(TRegGroups.Meta Self, TClass AClass)
        {
            Boolean i = TObjectHelper.InheritsFrom((TClass)Self, AClass);
            return i;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(TRegGroups.Meta Self,
            [In] string AName)
        {
            MemberInfo i = TObjectHelper.MethodAddress((TClass)Self, AName);
            return i;
        }

        [TMethod(4u)]
        public static string MethodName(TRegGroups.Meta Self, MemberInfo ACode)
        {
            string i = TObjectHelper.MethodName((TClass)Self, ACode);
            return i;
        }

        public Object FieldAddress([In] string AName)
        {
            Object i = TObjectHelper.FieldAddress(this, AName);
            return i;
        }

        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the Classes unit's class constructor before this type is first used.
        /// </summary>
        static TRegGroups()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }

        /// <summary>
        /// Loads the SUnknownGroup resource string and throws an EFilerError, passed to CreateFmt
        /// as an EStreamError metaclass, with the group class name as the format argument.
        /// </summary>
        private static void RaiseUnknownGroup([In] ref GroupWithLocals i)
        {
            EStreamError.Meta n = (object)EFilerError.Meta.Default as EStreamError.Meta;
            string p = DelphiSystem.LoadResString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SUnknownGroup");
            Object[] l = new Object[1];
            l[0] = TObjectHelper.ClassName(i.AGroupClass);
            throw EStreamError.CreateFmt(n, p, l);
        }
    }

    internal partial class TRegGroup
    {
        /// <summary>
        /// Case-insensitive map from class names and aliases to TClassRef; an alias key shares the
        /// reference object of its class.
        /// </summary>
        internal System.Collections.Hashtable FClassList;

        /// <summary>
        /// Alias keys only, mapped to the same references as in FClassList, so UnregisterClass can
        /// find and remove a class's aliases.
        /// </summary>
        internal Hashtable FAliasList;

        /// <summary>
        /// Classes whose descendants belong to this group; the constructor's class is added first.
        /// </summary>
        internal TList FGroupClasses;

        /// <summary>
        /// Set by TRegGroups.Activate; only active groups are searched by TRegGroups.GetClass.
        /// </summary>
        internal Boolean FActive;

        [return: TAliasType(typeof(TClass))]
        internal TClass BestClass([TAliasType(typeof(TClass))] TClass AClass)
        {
            TClass result = null;
            for (int index = 0; index < this.FGroupClasses.Count; index++)
            {
                TClass r = DelphiSystem.GetMetaFromObject(this.FGroupClasses[index]);
                if (TObjectHelper.InheritsFrom(AClass, r) &&
                    ((((Object)result) == null) || TObjectHelper.InheritsFrom(r, result)))
                {
                    result = r;
                }
            }
            return result;
        }

        public TRegGroup([TAliasType(typeof(TClass))] TClass AClass)
        {
            this.FClassList = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
            this.FAliasList = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
            this.FGroupClasses = new TList();
            this.FGroupClasses.Add(AClass);
        }

        [TMethod(4u)]
        public static TRegGroup BestGroup(TRegGroup.Meta Self, TRegGroup Group1,
            TRegGroup Group2, [TAliasType(typeof(TClass))] TClass AClass)
        {
            TClass i, l;
            if (Group1 != null)
            {
                l = Group1.BestClass(AClass);
            }
            else
            {
                l = null;
            }
            if (Group2 != null)
            {
                i = Group2.BestClass(AClass);
            }
            else
            {
                i = null;
            }
            TRegGroup n;
            if (((Object)l) == null)
            {
                if (((Object)i) == null)
                {
                    n = null;
                }
                else
                {
                    n = Group2;
                }
            }
            else if (((Object)i) == null)
            {
                n = Group1;
            }
            else if (TObjectHelper.InheritsFrom(l, i))
            {
                n = Group1;
            }
            else
            {
                n = Group2;
            }
            return n;
        }

        public void AddClass([TAliasType(typeof(TClass))] TClass AClass)
        {
            this.FGroupClasses.Add(AClass);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass GetClass([In] string AClassName)
        {
            TClass result;
            TClassRef i = this.FClassList[AClassName] as TClassRef;
            if (i != null)
            {
                result = i.GetClassRef();
                if (((Object)result) == null)
                {
                    this.FClassList.Remove(AClassName);
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Calls Proc for each entry whose reference still resolves; alias keys share their class's
        /// reference, so a class with aliases is passed once per key.
        /// </summary>
        public void GetClasses(TGetClass Proc)
        {
            if (this.FClassList.Count > 0)
            {
                foreach (TClassRef value in this.FClassList.Values)
                {
                    TClass i = value.GetClassRef();
                    if (((Object)i) != null)
                    {
                        Proc.Invoke(i);
                    }
                }
            }
        }

        /// <summary>
        /// True when AClass inherits from at least one group class, which is what Activate uses to
        /// set Active.
        /// </summary>
        public Boolean InGroup([TAliasType(typeof(TClass))] TClass AClass)
        {
            for (int index = 0; index < this.FGroupClasses.Count; index++)
            {
                if (TObjectHelper.InheritsFrom(AClass, DelphiSystem.GetMetaFromObject(this.FGroupClasses[index])))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keys by class name; when an entry already exists under that name, its shared reference
        /// is repointed, so any aliases bound to that reference now resolve to AClass as well.
        /// </summary>
        public void RegisterClass([TAliasType(typeof(TClass))] TClass AClass)
        {
            TClassRef i;
            String l = TObjectHelper.ClassName(AClass);
            i = this.FClassList[l] as TClassRef;
            if (i == null)
            {
                this.FClassList[l] = new TClassRef(AClass);
            }
            else
            {
                i.SetClassRef(AClass);
            }
        }

        /// <summary>
        /// Lookup is by class name, so this removes whatever entry holds that name.
        /// </summary>
        public void UnregisterClass([TAliasType(typeof(TClass))] TClass AClass)
        {
            TClassRef i = this.FClassList[TObjectHelper.ClassName(AClass)] as TClassRef;
            if (i != null)
            {
                // Clearing the shared reference first makes it invalid for any other key or holder
                // that still points to it.
                i.SetClassRef(null);
                this.FClassList.Remove(TObjectHelper.ClassName(AClass));
                if (this.FAliasList.Count > 0)
                {
                    // Keys are copied before removal because the Hashtable cannot be changed while
                    // its key collection is being enumerated.
                    String[] aliases = new String[this.FAliasList.Count];
                    this.FAliasList.Keys.CopyTo(aliases, 0);
                    for (int index = 0; index < aliases.Length; index++)
                    {
                        String r = aliases[index];
                        // Aliases are matched by reference, so only those bound to this class's
                        // entry are removed from both tables.
                        if (Object.Equals(this.FAliasList[r], i))
                        {
                            this.FClassList.Remove(r);
                            this.FAliasList.Remove(r);
                        }
                    }
                }
            }
            // Group membership is dropped whether or not the class was registered by name; an
            // empty FGroupClasses then lets TRegGroups delete the group.
            int n = this.FGroupClasses.IndexOf(AClass);
            if (n != -1)
            {
                this.FGroupClasses.Delete(n);
            }
        }

        /// <summary>
        /// Registers the class first so its reference exists, then binds the alias to that same
        /// reference in both tables, so unregistering the class also removes the alias.
        /// </summary>
        public void RegisterClassAlias([TAliasType(typeof(TClass))] TClass AClass,
            [In] string Alias)
        {
            this.RegisterClass(AClass);
            TClassRef i = this.FClassList[TObjectHelper.ClassName(AClass)] as TClassRef;
            if (i != null)
            {
                this.FClassList[Alias] = i;
                this.FAliasList[Alias] = i;
            }
        }

        public Boolean Registered([TAliasType(typeof(TClass))] TClass AClass)
        {
            // Checks the class's own name only, so a class that is reachable only under an alias
            // reports false.
            Boolean i = this.FClassList.Contains(TObjectHelper.ClassName(AClass));
            return i;
        }

        [Browsable(false)]
        public Boolean Active
        {
            get
            {
                Boolean i = this.FActive;
                return i;
            }
            set
            {
                this.FActive = value;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            TClass i = TObjectHelper.ClassType(this);
            return i;
        }

        [TMethod(4u)]
        public static string ClassName(TRegGroup.Meta Self)
        {
            string i = TObjectHelper.ClassName((TClass)Self);
            return i;
        }

        [TMethod(4u)]
        public static Boolean ClassNameIs(TRegGroup.Meta Self,
            [In] string Name)
        {
            Boolean i = TObjectHelper.ClassNameIs((TClass)Self, Name);
            return i;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TRegGroup.Meta Self)
        {
            TClass i = TObjectHelper.ClassParent((TClass)Self);
            return i;
        }

        [TMethod(4u)]
        public static Type ClassInfo(TRegGroup.Meta Self)
        {
            Type i = TObjectHelper.ClassInfo((TClass)Self);
            return i;
        }

        [TMethod(4u)]
        public static Boolean InheritsFrom(TRegGroup.Meta Self, TClass AClass)
        {
            Boolean i = TObjectHelper.InheritsFrom((TClass)Self, AClass);
            return i;
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(TRegGroup.Meta Self,
            [In] string AName)
        {
            MemberInfo i = TObjectHelper.MethodAddress((TClass)Self, AName);
            return i;
        }

        [TMethod(4u)]
        public static string MethodName(TRegGroup.Meta Self, MemberInfo ACode)
        {
            string i = TObjectHelper.MethodName((TClass)Self, ACode);
            return i;
        }

        public Object FieldAddress([In] string AName)
        {
            Object i = TObjectHelper.FieldAddress(this, AName);
            return i;
        }

        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TRegGroup()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
        }
    }
}
