/*
 * Integer indexes that the C# explorer code passes to the module explorer's GetVisible. The cExp
 * names repeat the same seventeen values under a second prefix.
 */
namespace Elrevia.CSharp
{  
  using Elrevia.Studio.ToolsAPI;

  class IModuleExplorerFlags
  {
    /// <summary>
    /// Plain static fields rather than constants, so they can be reassigned at run time; callers
    /// read whatever value they hold.
    /// </summary>
    internal static int cVisPrivate = 0;
    internal static int cVisPublic = 1;
    internal static int cVisProtected = 2;
    internal static int cVisMethods = 3;
    internal static int cVisProperties = 4;
    internal static int cVisFields = 5;
    internal static int cVisClasses = 6;
    internal static int cVisInterfaces = 7;
    internal static int cVisTypes = 8;
    internal static int cVisUses = 9;
    internal static int cVisVirtual = 10;
    internal static int cVisStatic = 11;
    internal static int cVisInherited = 12;
    internal static int cVisVariables = 13;
    internal static int cVisProcedures = 14;
    internal static int cVisInternal = 15;
    internal static int cVisProtectedInternal = 16;

    /// <summary>
    /// Static initializers run in textual order, so each cExp field copies its cVis counterpart
    /// when the type initializes. A later change to a cVis field is not reflected here.
    /// </summary>
    static internal int cExpPrivate = cVisPrivate;
    static internal int cExpPublic = cVisPublic;
    static internal int cExpProtected = cVisProtected;
    static internal int cExpMethods = cVisMethods;
    static internal int cExpProperties = cVisProperties;
    static internal int cExpFields = cVisFields;
    static internal int cExpClasses = cVisClasses;
    static internal int cExpInterfaces = cVisInterfaces;
    static internal int cExpTypes = cVisTypes;
    static internal int cExpUses = cVisUses;
    static internal int cExpVirtual = cVisVirtual;
    static internal int cExpStatic = cVisStatic;
    static internal int cExpInherited = cVisInherited;
    static internal int cExpVariables = cVisVariables;
    static internal int cExpProcedures = cVisProcedures;
    static internal int cExpInternal = cVisInternal;
    static internal int cExpProtectedInternal = cVisProtectedInternal;

  }
}
