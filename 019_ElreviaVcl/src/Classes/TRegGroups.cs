/*
 * Keeps a list of class registration groups so that a class name can be resolved to a class
 * reference. The constructor seeds the list with one active group for the MarshalByRefObject class
 * reference. FindGroup lets TRegGroup.BestGroup pick which group owns a class, and RegisterClass,
 * RegisterClassAlias, GroupedWith and GroupWith all route through that choice. Activate sets each
 * group's Active flag, and GetClass only searches active groups. FActiveClass is shared by
 * Activate and ActiveClass. Callers that need exclusive access must pair Lock with Unlock on the
 * same thread, because both go through Monitor on this instance.
 */
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes {
    internal partial class TRegGroups {
        /// <summary>
        /// Holds TRegGroup objects in insertion order, and every lookup below walks them in that
        /// order. The constructor creates it, so the methods assume it is non-null.
        /// </summary>
        internal TList FGroups = null;
        /// <summary>
        /// Folds over every group: each group is passed to BestGroup together with the best
        /// candidate so far, and BestGroup's answer becomes the new candidate. With an empty list
        /// the result stays null, and callers treat null as "no owning group".
        /// </summary>
        internal TRegGroup FindGroup([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass) {
            TRegGroup LResult = null;
            for (int LIndex = 0; LIndex < FGroups.Count; LIndex++) {
                TRegGroup LGroup = (FGroups[LIndex] as TRegGroup);
                LResult = TRegGroup.BestGroup(TRegGroup.MetaTRegGroup.Instance, LGroup, LResult, AClass);
            }
            return LResult;
        }
        public TRegGroups() {
            FGroups = new TList();
            // The first group is rooted at the class reference of MarshalByRefObject and is
            // switched on at once, so GetClass has a group to search before any call to Activate.
            TRegGroup LGroup = new TRegGroup(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.MarshalByRefObject).TypeHandle));
            FGroups.Add(LGroup);
            LGroup.Active = true;
        }
        public void Activate([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass) {
            // Recomputing is skipped when the same class is activated again. Otherwise every group
            // is re-flagged, so a group active for the previous class becomes inactive unless
            // InGroup also accepts the new one.
            if (!object.Equals(FActiveClass, AClass)) {
                FActiveClass = AClass;
                for (int LIndex = 0; LIndex < FGroups.Count; LIndex++) {
                    TRegGroup LGroup = (FGroups[LIndex] as TRegGroup);
                    LGroup.Active = LGroup.InGroup(AClass);
                }
            }
        }
        [return: Elrevia.Delphi.TAliasType(typeof(TPersistentClass))]
        public Elrevia.Delphi.ClassReference GetClass([System.Runtime.InteropServices.In] string AClassName) {
            // Inactive groups are skipped. The first non-null result from an active group ends the
            // search, so an earlier group in FGroups wins over a later one that also knows the
            // name. The result is null if no active group resolves it.
            Elrevia.Delphi.ClassReference LResult = null;
            for (int LIndex = 0; LIndex < FGroups.Count; LIndex++) {
                TRegGroup LGroup = (FGroups[LIndex] as TRegGroup);
                if (LGroup.Active) {
                    LResult = LGroup.GetClass(AClassName);
                }
                if (LResult != null) {
                    break;
                }
            }
            return LResult;
        }
        [return: Elrevia.Delphi.TAliasType(typeof(TPersistentClass))]
        public Elrevia.Delphi.ClassReference GroupedWith([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass) {
            TRegGroup LGroup;
            Elrevia.Delphi.ClassReference LResult = null;
            LGroup = FindGroup(AClass);
            // Reports the class of the first entry in the owning group's FGroupClasses, that is,
            // the class the group was started for. It returns null when FindGroup finds no group.
            if (LGroup != null) LResult = Elrevia.Delphi.Units.System.ClassOfObject(LGroup.FGroupClasses[0]);
            return LResult;
        }
        public void GroupWith([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass, [Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AGroupClass) {
            // LInfo only carries the group class so that RaiseUnknownGroup can put its name in the
            // message.
            GroupWithContext LInfo;
            LInfo.AGroupClass = AGroupClass;
            TRegGroup LGroup = FindGroup(LInfo.AGroupClass);
            // If no group is found yet, a new one is started for AGroupClass and the search is
            // repeated. The exception is raised only if even the new group is not chosen by
            // FindGroup.
            if (LGroup == null) {
                StartGroup(LInfo.AGroupClass);
                LGroup = FindGroup(LInfo.AGroupClass);
                if (LGroup == null) RaiseUnknownGroup(ref LInfo);
            }
            LGroup.AddClass(AClass);
            for (int LIndex = 0; LIndex < FGroups.Count; LIndex++) {
                TRegGroup LOtherGroup = (FGroups[LIndex] as TRegGroup);
                if (!object.Equals(LOtherGroup, LGroup)) {
                    // The values are copied into an array before the loop so that entries can be
                    // removed from FClassList while walking it, which would not be possible during
                    // a direct enumeration. Entries without a valid class reference are left where
                    // they are.
                    TRegClassEntry[] LEntries = new TRegClassEntry[LOtherGroup.FClassList.Count];
                    LOtherGroup.FClassList.Values.CopyTo(LEntries, 0);
                    for (int LCount = LEntries.Length - 1; LCount >= 0; LCount--) {
                        if (LEntries[LCount].ClassRefValid()) {
                            Elrevia.Delphi.ClassReference LClass = LEntries[LCount].GetClassRef();
                            // An entry moves to LGroup only if its class descends from AClass and
                            // FindGroup now picks LGroup for it. The entry is moved under its
                            // class name, so an existing entry of that name in LGroup is
                            // overwritten.
                            if (Elrevia.Delphi.TObjectHelper.InheritsFrom(LClass, AClass) && object.Equals(FindGroup(LClass), LGroup)) {
                                LOtherGroup.FClassList.Remove(Elrevia.Delphi.TObjectHelper.ClassName(LClass));
                                LGroup.FClassList[Elrevia.Delphi.TObjectHelper.ClassName(LClass)] = LEntries[LCount];
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Enters the monitor of this instance. Every Lock needs a matching Unlock on the same
        /// thread, or other threads waiting to Lock will block.
        /// </summary>
        public void Lock() => System.Threading.Monitor.Enter(this);
        public void RegisterClass([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass) {
            TRegGroup LGroup = FindGroup(AClass);
            // If FindGroup returns no group, the class is silently not registered.
            // RegisterClassAlias below behaves the same way.
            LGroup?.RegisterClass(AClass);
        }
        public void RegisterClassAlias([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass, [System.Runtime.InteropServices.In] string Alias) {
            TRegGroup LGroup = FindGroup(AClass);
            LGroup?.RegisterClassAlias(AClass, Alias);
        }
        public void UnregisterClass([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass) {
            // Walks backwards so that Delete at LIndex does not shift groups that are still to be
            // visited. Any group whose FGroupClasses becomes empty is dropped, and this includes
            // the group seeded by the constructor.
            for (int LIndex = FGroups.Count - 1; LIndex >= 0; LIndex--) {
                TRegGroup LGroup = (FGroups[LIndex] as TRegGroup);
                LGroup.UnregisterClass(AClass);
                if (LGroup.FGroupClasses.Count == 0) FGroups.Delete(LIndex);
            }
        }
        public bool Registered([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass) {
            for (int LIndex = 0; LIndex < FGroups.Count; LIndex++) {
                // Returns true as soon as any group, active or not, reports the class as
                // registered.
                if ((FGroups[LIndex] as TRegGroup).Registered(AClass)) {
                    return true;
                }
            }
            return false;
        }
        public void StartGroup([Elrevia.Delphi.TAliasType(typeof(TPersistentClass))] Elrevia.Delphi.ClassReference AClass) {
            // Does nothing when AClass is already a group class of some group, so repeated calls
            // do not create duplicate groups. Otherwise a new group is appended at the end and is
            // searched after all existing ones.
            for (int LIndex = 0; LIndex < FGroups.Count; LIndex++) {
                if ((FGroups[LIndex] as TRegGroup).FGroupClasses.IndexOf(AClass as object) >= 0) {
                    return;
                }
            }
            FGroups.Add(new TRegGroup(AClass));
        }
        public void Unlock() => System.Threading.Monitor.Exit(this);
        [Elrevia.Delphi.TAliasType(typeof(TPersistentClass))]
        [System.ComponentModel.BrowsableAttribute(false)]
        public Elrevia.Delphi.ClassReference ActiveClass {
            // Holds the class last passed to Activate, and null before the first call.
            [return: Elrevia.Delphi.TAliasType(typeof(TPersistentClass))]
            get => FActiveClass;
        }
        /// <summary>
        /// These members forward to TObjectHelper with this instance or the given class reference,
        /// and contain no logic of their own.
        /// </summary>
        public void Free() => Elrevia.Delphi.TObjectHelper.Free(this);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public Elrevia.Delphi.ClassReference ClassType() => Elrevia.Delphi.TObjectHelper.ClassType(this);
        public static string ClassName(Elrevia.Delphi.ClassReference Self) => Elrevia.Delphi.TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string Name) => Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        [return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) => Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self) => Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass) => Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(Elrevia.Delphi.ClassReference Self, System.Reflection.MemberInfo ACode) => Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Makes sure the class constructor of Unit has run before this type is first used.
        /// </summary>
        static TRegGroups() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        private static void RaiseUnknownGroup([System.Runtime.InteropServices.In] ref GroupWithContext AInfo) {
            // Loads the format string from resources and fills in the group class name. The
            // exception is built by EStreamError.CreateFmt with the EFilerError metaclass instance
            // and is always thrown.
            string LFormat = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SUnknownGroup");
            object[] LArgs = new object[1];
            LArgs[0] = Elrevia.Delphi.TObjectHelper.ClassName(AInfo.AGroupClass);
            throw EStreamError.CreateFmt(EFilerError.MetaEFilerError.Instance, LFormat, LArgs);
        }
    }
}
