/*
 * A source file scope with a name, a qualified name, a time stamp and an enumeration of its
 * classes. It can find the object at a text offset, optionally at a given level, and can test
 * whether it contains a sample string.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciScope;")]
    public interface SciFile : SciScope {
        /// <summary>
        /// These two constants, 0 and 1, have the same int type as the level argument of the
        /// two-argument getObjectAtPosition.
        /// </summary>
        public const int LEVEL_CLASS  = 0;
        public const int LEVEL_MEMBER  = 1;
        public const System.String FORCE_DECORATION  = "SciFile.ForceDecoration";
        System.String getName();
        void setName(System.String name);
        bool canSetName(System.String name);
        System.String getQualifiedName();
        enums.SciClassEnumeration classes();
        SciObject getObjectAtPosition(int offset);
        SciObject getObjectAtPosition(int level, int offset);
        long getTimeStamp();
        bool containsString(System.String sample);
    }
}
