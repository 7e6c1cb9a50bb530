/*
 * Maps a class reference to a sprig class through two registries. One holds entries keyed by
 * interface lists; the other holds entries keyed by a class with a numeric score. Match first
 * checks a one-entry cache of the last successful lookup. On a miss, MatchClass tries the
 * interface entries and takes the first that matches, and failing that takes the class entry with
 * the lowest score. Both Add overloads insert at the front, so later registrations are seen first
 * and win ties. FreeEditorGroup removes every entry of a group and clears the cache.
 */
namespace Elrevia.Vcl.Design {
    using Elrevia.Vcl.Design.Units;
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.TreeIntf")]
    public partial class TSprigTypeList : IDisposable
    {
        #region Fields
        /// <summary>
        /// Class-keyed TSprigType entries, newest first; MatchClass scans them by score.
        /// </summary>
        internal TObjectList FList;
        /// <summary>
        /// Interface-keyed TSprigIntfType entries, newest first; scanned before FList, and the
        /// first match wins.
        /// </summary>
        internal TObjectList FInterfaceList;

        #endregion

        #region Fields

        /// <summary>
        /// Guards Dispose so that a second call does not free the lists again.
        /// </summary>
        protected internal bool Disposed_;

        #endregion

        #region Methods

        /// <summary>
        /// Forgets the last lookup. This is needed whenever entries are removed, since the cached
        /// sprig class may come from one of them.
        /// </summary>
        protected internal void ClearCache()
        {
            FLastClass = null;
            FLastSprigClass = null;
        }
        
        /// <summary>
        /// Returns the cached sprig class only when AClass equals the last successfully matched
        /// class; otherwise returns null.
        /// </summary>
        protected internal TSprig.SprigClassRef MatchCache([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))]
           Elrevia.Delphi.ClassReference AClass)
        {
            var result = default(TSprig.SprigClassRef);
            if (Object.Equals(FLastClass, AClass))
            {
                result = FLastSprigClass;
            }
            return result;
        }
        
        protected internal TSprig.SprigClassRef MatchClass([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))]
            Elrevia.Delphi.ClassReference AClass)
        {
            TSprig.SprigClassRef result = null;
            int I;
            int I2;
            int Score;
            int Best;
            // Interface entries take priority: the first whose Match accepts AClass decides,
            // regardless of any class scores.
            I2 = FInterfaceList.Count - 1;
            for (I = 0; (I <= I2); I++)
            {
                if ((FInterfaceList.get_Items(I) as TSprigIntfType).Match(AClass))
                {
                    result = (FInterfaceList.get_Items(I) as TSprigIntfType).SprigClass;
                    break;
                }
            }
            if (result == null)
            {
                // The lowest score wins. Because the comparison is strict, a tie keeps the earlier
                // entry, which is the more recently added one. Example: scores 3, 1, 1 select the
                // entry at index 1. An entry scoring int.MaxValue is never chosen.
                Best = int.MaxValue;
                I2 = FList.Count - 1;
                for (I = 0; (I <= I2); I++)
                {
                    Score = (FList.get_Items(I) as TSprigType).Score(AClass);
                    if (Score < Best)
                    {
                        Best = Score;
                        result = (FList.get_Items(I) as TSprigType).SprigClass;
                    }
                }
            }
            // Only hits are cached, so a class with no match is rescanned on every call.
            if (result != null)
            {
                FLastClass = AClass;
                FLastSprigClass = result;
            }
            return result;
        }
        
        public TSprigTypeList()
        {
            FList = new TObjectList();
            FInterfaceList = new TObjectList();
        }
        
        /// <summary>
        /// Frees both registries on the first call only.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FList.Free();
                FInterfaceList.Free();
                Disposed_ = true;
            }
        }
        
        public TSprig.SprigClassRef Match([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))]
            Elrevia.Delphi.ClassReference AClass)
        {
            var result = default(TSprig.SprigClassRef);
            // A null from the cache just means no hit, and the lookup falls through to the full
            // search.
            result = MatchCache(AClass);
            if (result == null)
            {
                result = MatchClass(AClass);
            }
            return result;
        }
        
        public void Add([In] [TAliasType(typeof(Elrevia.Delphi.ClassReference))]
            Elrevia.Delphi.ClassReference AClass, [In] TSprig.SprigClassRef ASprigClass)
        {
            // Inserting at 0 makes the newest class registration checked first, so it wins score
            // ties.
            FList.Insert(0, new TSprigType(AClass, ASprigClass));
        }
        
        public void Add([In] RuntimeTypeHandle[] AInterfaces, [In] TSprig.SprigClassRef ASprigClass)
        {
            // Inserting at 0 makes the newest interface registration tested first.
            FInterfaceList.Insert(0, new TSprigIntfType(AInterfaces, ASprigClass));
        }
        
        /// <summary>
        /// Removes the entries whose FGroup equals AGroup from both lists. The cache is cleared
        /// first so it cannot return a removed group's sprig class.
        /// </summary>
        public void FreeEditorGroup(int AGroup)
        { 
            int I;
            ClearCache();
            // Walks the indexes downward so that deleting an item does not shift the ones still to
            // visit. With 3 items it checks 2, 1, 0 and stops at -1. The I >= 0 test skips an
            // empty list.
            I = FList.Count - 1;
            if (I >= 0)
            {
                do
                {
                    if ((FList.get_Items(I) as TSprigType).FGroup == AGroup)
                    {
                        FList.Delete(I);
                    }
                    I -= 1;
                } while (I != -1);
            }
            I = FInterfaceList.Count - 1;
            if (I >= 0)
            {
                do
                {
                    if ((FInterfaceList.get_Items(I) as TSprigIntfType).FGroup == AGroup)
                    {
                        FInterfaceList.Delete(I);
                    }
                    I -= 1;
                } while (I != -1);
            }
        }
        

        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(SprigTypeListRef Self)
        {
            string result;
            result = TObjectHelper.ClassName(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(SprigTypeListRef Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(SprigTypeListRef Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static Type ClassInfo(SprigTypeListRef Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(SprigTypeListRef Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(SprigTypeListRef Self, [In]
            string AName)
        {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(SprigTypeListRef Self, System.Reflection.MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([In] string AName)
        {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion

        /// <summary>
        /// Runs the class constructor of the TreeIntf unit type before this type's members are
        /// used.
        /// </summary>
        static TSprigTypeList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.TreeIntf).TypeHandle);
        }
    }
}
