/*
 * Tracks which namespaces and aliases are already in force at a code location and which classes a
 * piece of code refers to, then pastes the missing using and alias directives into the enclosing
 * file. collectImports walks outward through enclosing namespace declarations and the file. It
 * reads each one's leading directives into a namespace set and a class-to-alias map, and adds the
 * language's predefined imports once. collectUsages and addClassToImport gather the referenced
 * classes. addImports compares those classes against the imports already visible at the target and
 * writes only the difference, so the collect steps must run on this manager first.
 */
using System;
using com.elrevia.refactoring.plugins.util.sci.collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;
using java.util;


namespace com.elrevia.refactoring.plugins.util.sci 
{
  
  // COMMENTS:
  // In original algorithm we assume all of the classes we should work with are located
  // in the namespace mentioned in imports.
  // Here we allow to use classes from arbitrary namespaces and one compilation unit
  // Full name forced should be used in that case
  
  
  public class ImportManager 
  {
    /// <summary>
    /// Directive kind codes as returned by getKind(); fillImports switches on them, and addImports
    /// asks the factory for an alias directive with AliasKind.
    /// </summary>
    private const int UsingKind = 1;
    private const int AliasKind = 2;
    private const int UsesKind = 3;

    /// <summary>
    /// Imported namespace names, stored lower-cased when the language is case-insensitive, so every
    /// lookup must apply the same folding before calling contains.
    /// </summary>
    private java.util.Set myNamespaces;
    private bool     myPredefinedImportsAdded;
    /// <summary>
    /// Starts true and is replaced by the language's setting the first time collectImports reaches
    /// a file; addImport, isNamespaceImported and getShortName fold case by it.
    /// </summary>
    private bool     myCaseSensitive = true;
    private com.elrevia.refactoring.plugins.util.sci.collections.SciClassSet myReferenced;
    /// <summary>
    /// Maps a class to the alias name a directive gives it; filled by fillImports only from alias
    /// directives whose target the project can resolve.
    /// </summary>
    private java.util.Map myNameToClassMapping;
  
    public ImportManager() 
    {
      myNamespaces = new java.util.HashSet();
      myPredefinedImportsAdded = false;
      myReferenced = new com.elrevia.refactoring.plugins.util.sci.collections.SciClassSet();
      myNameToClassMapping = new java.util.HashMap();      
    }
  
    /// <summary>
    /// Returns the alias when one exists; otherwise, if the class's namespace is in the imported
    /// set, the name from SciTools.getFullClassName; otherwise null.
    /// </summary>
    public virtual System.String getShortName(SciClass cls) 
    {
      System.String shortName = (System.String)myNameToClassMapping.get(cls);
      // The namespaces were stored as the language of the collected scope requires.
      if (shortName == null && myNamespaces.contains(myCaseSensitive?SciTools.getNamespaceToImport(cls):SciTools.getNamespaceToImport(cls).ToLower())) 
      {
        shortName = SciTools.getFullClassName(cls);
      }
      return shortName;
    }
  
    public virtual bool isNamespaceImported(System.String namespaceQName) { return myNamespaces.contains(myCaseSensitive?namespaceQName:namespaceQName.ToLower()); }
    public virtual void addImport(System.String namespaceName) 
    {
      myNamespaces.add(myCaseSensitive?namespaceName:namespaceName.ToLower());
    }
  
    /// <summary>
    /// Builds a second manager over the target's own location, so the directives already visible at
    /// the target decide what is missing. A class with no alias in this manager needs its namespace
    /// imported unless the target already imports it. A class aliased here under a name different
    /// from its name at the target gets an alias directive. Namespaces are gathered in a set, so
    /// two referenced classes both in a.b yield a single using for a.b.
    /// </summary>
    public virtual void addImports(SciObject target) 
    {
      java.util.Set refClassesNames = new java.util.HashSet();
      java.util.List classesToAlias = new java.util.ArrayList();
      ImportManager manager = new com.elrevia.refactoring.plugins.util.sci.ImportManager();
      manager.collectImports(target);
      for (SciClassEnumeration iter = myReferenced.elements(); iter.hasMoreElements();) {
        SciClass cls     = iter.nextSciClass();
        System.String   name    = (System.String)myNameToClassMapping.get(cls);
        if (name == null) {
          // We need to add import
          System.String @namespace = SciTools.getNamespaceToImport(cls);
          // compare in lower case, if language is not case-sensitive
          bool isCaseSensitive = LanguageHelperAccess.getLanguageHelper(target).isCaseSensitive();
          // Membership is checked with the target language's case rule, matching how the names
          // were folded when the second manager stored them.
          if (!manager.myNamespaces.contains((System.Object)(isCaseSensitive?@namespace:@namespace.ToLower()))) {
            refClassesNames.add(@namespace);
          }
        } else {
          System.String curName = (System.String)manager.myNameToClassMapping.get(cls);
          if (!name.Equals(curName)) {
            classesToAlias.add(new com.elrevia.refactoring.plugins.util.sci.ImportManager.AliasInfo(this, cls, name));
          }
        }
      }
      SciScope owner = null;
      SciScope compareScope = null;
      // The nearest enclosing file or namespace declaration is where the directives belong; when
      // none is found, nothing is pasted.
      for (SciScope scope = target.getContainingScope(); scope != null; scope = scope.getContainingScope()) 
      {
        if (scope is SciFile || scope is SciNamespaceDeclaration) 
        {
          owner = scope;
          break;
        }
      }
      if (owner != null) 
      {
        compareScope = owner;
        // Directives are pasted into the file even when the nearest scope is a namespace
        // declaration; that declaration is kept as compareScope for choosing the paste mode.
        if (owner is SciNamespaceDeclaration) {
          owner = owner.getContainingFile();
        }
        
        // Only the first object of the file is taken as the anchor, and new directives are pasted
        // before it; an empty file leaves the anchor null.
        SciObject refObject = null;
        for (SciObjectEnumeration objects = ((SciContainer)owner).objects(); objects.hasMoreElements();) 
        {
          refObject = objects.nextSciObject();
          break;
        }
        SciProject project = owner.getProject();
        SciFactory factory = project.getFactory();
        
        Iterator iterator = refClassesNames.iterator();
        while (iterator.hasNext()) {
          System.String @namespace = (System.String)iterator.next();
          // Empty namespace names produce no directive.
          if (@namespace.Length > 0) {
            SciDirective usingDirective = null;
            int pasteMode = LanguageHelperAccess.getLanguageHelper(owner).getDirectivePastingMode(@namespace, compareScope);
            usingDirective = LanguageHelperAccess.getLanguageHelper(owner).createUsingDirective(@namespace, project, pasteMode);
            if (usingDirective != null) ((SciContainer)owner).paste(usingDirective, refObject, true); // we should put our using directives before all directives if we have no otherwise
          }
        }
        Iterator iter = classesToAlias.iterator();
        while (iter.hasNext()) 
        {
          com.elrevia.refactoring.plugins.util.sci.ImportManager.AliasInfo info = (com.elrevia.refactoring.plugins.util.sci.ImportManager.AliasInfo)(Object)iter.next();
          // The alias directive names the class by its qualified name; when the factory returns
          // null, that alias is skipped.
          SciAliasDirective alias = (SciAliasDirective)(Object)factory.newDirective(AliasKind);
          if (alias != null) 
          {
            alias.setName(info.name);
            alias.setNamespaceOrTypeName(info.cls.getQualifiedName());
            ((SciContainer)owner).paste(alias, refObject, true);
          }
        }
      }
    }
  
    public virtual void collectUsages(SciElement element, bool deep)  {
      this.collectUsages((SciObject)element, deep);
    }
    
    /// <summary>
    /// Non-element objects are ignored; an element reports each of its references to a
    /// ReferenceVisitor, which feeds addClassToImport.
    /// </summary>
    private void collectUsages(SciObject objToVisit, bool deep) {
      bool visitDirectives = true;
      if (objToVisit is SciElement) {
        ((SciElement)(Object)objToVisit).visitReferences(new com.elrevia.refactoring.plugins.util.sci.ImportManager.ReferenceVisitor(this), deep ^ visitDirectives);
      }
    }
  
    public virtual void addClassToImport(SciElement refEl) 
    {
      // Classes outside any namespace need no import and are not recorded.
      if (refEl is SciClass && ((SciClass)refEl).getContainingNamespace() == null) return;
      myReferenced.add((SciClass)refEl);
    }
    public virtual void collectImports(SciExpression expr)
    {
      this.collectImports((SciObject)expr);
    }
    public virtual void collectImports(SciMember memebr)
    {
      this.collectImports((SciObject)memebr);
    }
    public virtual void collectImports(SciClass cls)
    {
      this.collectImports((SciObject)cls);
    }
    /// <summary>
    /// Reads only the leading run of directives: the loop stops at the first object that is not a
    /// directive, so directives placed after declarations are never seen. Kinds other than the
    /// three are ignored, and case folding uses each object's own language.
    /// </summary>
    private void fillImports(SciObjectEnumeration objects) 
    {
      while (objects.hasMoreElements()) 
      {
        SciObject obj = objects.nextSciObject();
        bool isCaseSensitive = LanguageHelperAccess.getLanguageHelper(obj).isCaseSensitive();
        
        if (obj is SciDirective) {
          SciDirective directive = (SciDirective)(Object)obj;
          switch (directive.getKind()) 
          {
            case AliasKind:
            {
              SciAliasDirective alias = (SciAliasDirective)(Object)directive;
              System.String refName = alias.getNamespaceOrTypeName();
              // An alias whose target the project cannot resolve adds nothing to the mapping.
              SciElement cls = alias.getProject().findKnownClass(refName);
              if (cls != null) {
                myNameToClassMapping.put(cls, (isCaseSensitive? alias.getName() : alias.getName().ToLower()));
              }
              break;
            }
            case UsingKind:
              myNamespaces.add((isCaseSensitive?((SciUsingDirective)(Object)directive).getNamespaceName():((SciUsingDirective)(Object)directive).getNamespaceName().ToLower()));
              break; 
            case UsesKind:
              myNamespaces.add((isCaseSensitive?((SciUsesDirective)(Object)directive).getText():((SciUsesDirective)(Object)directive).getText().ToLower()));
              break;
          }
        } else break;
      }
    }
    /// <summary>
    /// Walks from the innermost enclosing scope outward, so each namespace declaration and the file
    /// around the object contribute their directives; other scopes, such as classes, add nothing.
    /// </summary>
    private void collectImports(SciObject scopeToCollect) 
    {
      for (SciScope scope = scopeToCollect.getContainingScope(); scope != null; scope = scope.getContainingScope()) 
      {
        if (scope is SciNamespaceDeclaration) {
          this.fillImports(((SciContainer)scope).objects());
        } else if (scope is SciFile) {
          this.fillImports(((SciContainer)scope).objects());
          // The flag stops the predefined imports from being added again when this manager
          // collects for further objects, and it fixes myCaseSensitive from the first file's
          // language.
          if (!myPredefinedImportsAdded) {
            myPredefinedImportsAdded = true;
            System.String[] predefinedImports = LanguageHelperAccess.getLanguageHelper(scopeToCollect).getPredefinedImports(scopeToCollect);
            bool isCaseSensitive = LanguageHelperAccess.getLanguageHelper(scopeToCollect).isCaseSensitive();
            myCaseSensitive = isCaseSensitive;
            for (int i = 0; i < predefinedImports.Length; i++) {
              myNamespaces.add((isCaseSensitive?predefinedImports[i]:predefinedImports[i].ToLower()));
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Each entry maps a class to its alias name.
    /// </summary>
    public virtual Iterator getAliasesIterator() {
      return myNameToClassMapping.entrySet().iterator();
    }
    public virtual SciClassEnumeration getClassestoImport() { return myReferenced.elements(); }
  
    public virtual Iterator getImportedNamespaces() { return myNamespaces.iterator(); }
    
    public class AliasInfo 
    {
      public SciClass cls;
      public System.String name;
      private ImportManager importManager;
      public AliasInfo(ImportManager paramThis, SciClass cls, System.String name) 
      {
        importManager = paramThis;
        this.cls = cls;
        this.name = name;
      }
    }
    
    public class ReferenceVisitor : SciReferenceVisitor 
    {
      private ImportManager importManager;
      /// <summary>
      /// Resolves the reference to a class. A null target falls back to the class created by a new
      /// expression, and a member stands for its containing class. Classes written with their full
      /// name need no import and are left out. The return value is always null.
      /// </summary>
      public virtual System.Object visitReference(SciReference @ref) 
      {
        SciElement referenced = @ref.getReferencedElement();
        if (referenced == null) referenced = SciHelper.getClassReferencedInNew(@ref);
        if (referenced is SciMember) referenced = ((SciMember)(Object)referenced).getContainingClass();
        if (referenced is SciClass && !SciTools.isReferencedViaFqn(referenced, @ref)) importManager.addClassToImport(referenced);
        return null;
      }
      public ReferenceVisitor(ImportManager paramThis) {importManager = paramThis;}
      
    }
    
  }
}
