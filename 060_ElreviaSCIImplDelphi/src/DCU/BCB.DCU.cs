/*
 * Builds a read-only code model of a compiled Delphi unit from the symbols that file.helper
 * supplies. DcuNamespaceDeclaration stands for the unit itself. The first time its declared
 * elements are read, it walks the unit's aggregate children and wraps each kept type as a DcuClass
 * or DcuTypedef, after always putting one DcuUnitClass first. DcuClass does the same for one
 * type's children and also wraps fields, constructors, properties, procedures and functions; its
 * method, field, member and nested-class lists are filtered from that cached element list on every
 * call. Both classes implement the .NET Sci interfaces and route the lower-camel-case JSci methods
 * to them through private self-casting properties, wrapping collections in JSciEnum adapters.
 * Pasting and visiting have no effect, and the JSci statement and expression visitors throw.
 */
namespace Elrevia.SCI.Impl.Delphi.DCU {
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using Elrevia.SCI;
   using Elrevia.Studio.Delphi.STAPI;
   using JSci = com.elrevia.tg.sci;

   #region DcuNamespaceDeclaration
   /// <summary>
   /// Stands for the declaration of one DcuFile's unit. Its name is copied from the file at
   /// construction and cannot change: the setter ignores its value and CanSetName returns false.
   /// </summary>
   class DcuNamespaceDeclaration : DcuObject, SciNamespaceDeclaration, JSci.SciNamespaceDeclaration, JSci.SciScope, JSci.SciContainer {
      private string name;
      /// <summary>
      /// Stays null until the first read of SciScope.DeclaredElements fills it through GetElements;
      /// after that the same list is reused.
      /// </summary>
      private ArrayList elements;

      internal DcuNamespaceDeclaration(DcuFile file, DcuObject owner)
         : base(file, owner) {
         name = file.name;
      }

      /// <summary>
      /// Puts one DcuUnitClass first, then wraps each non-null aggregate child of the unit. Type
      /// symbols of form class, record, interface, dispinterface or object become a DcuClass with
      /// that form, and other type forms become a DcuTypedef. Enumerated lists become a DcuClass
      /// built with the record form. Symbols of any other kind are dropped. If the helper returns
      /// null, the result holds only the DcuUnitClass.
      /// </summary>
      private ArrayList GetElements() {
         IDelphiSymType type;
         // This local shadows the name field, so inside the loop name is each child's own name as
         // filled in by GetCompilerSymbolInfo, not the unit's name.
         string name;
         DelphiSymbolKind kind;
         DelphiTypeForm form;
         ArrayList ret = new ArrayList();
         IEnumerable per_aggr_child = file.helper.EnumerateAggregateChilds(file.unit);
         ret.Add(new DcuUnitClass(file, this));
         if(per_aggr_child != null) {
            foreach(IDelphiSymbol sym in per_aggr_child) {
               if(sym != null) {
                  file.helper.GetCompilerSymbolInfo(sym, out type, out name, out kind, out form);
                  if(kind == DelphiSymbolKind.skType) {
                     switch(form) {
                     case DelphiTypeForm.tfClass:
                     case DelphiTypeForm.tfRecord:
                     case DelphiTypeForm.tfInterface:
                     case DelphiTypeForm.tfDispInterface:
                     case DelphiTypeForm.tfObject:
                        ret.Add(new DcuClass(file, this, sym, name, form, type));
                        break;
                     // Exception-form types are left out altogether, so they show up neither as
                     // classes nor as typedefs.
                     case DelphiTypeForm.tfException: //dependence from VCL
                        break;
                     default:
                        ret.Add(new DcuTypedef(file, this, sym, name, type));
                        break;
                     }
                  } else if(kind == DelphiSymbolKind.skEnumeratedList)
                     ret.Add(new DcuClass(file, this, sym, name, DelphiTypeForm.tfRecord, type));
               }
            }
         }
         return ret;
      }

      SciNamespace SciNamespaceDeclaration.Namespace {
         // Looks the namespace up by the file's name on every read instead of caching it; the cast
         // requires file.project to implement SciProject.
         get { return ((SciProject)file.project).FindNamespace(file.name); }
      }

      System.Collections.IEnumerable SciNamespaceDeclaration.NamespaceDeclarationList {
         // Always returns a shared empty enumerable, so no nested namespace declarations are
         // reported.
         get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
      }

      string SciNamespaceDeclaration.Name {
         get { return name; }
         // The value is discarded, so the JSci setName below has no effect either.
         set { }
      }

      System.Collections.IEnumerable SciNamespaceDeclaration.Classes {
         get {
            ArrayList ret = new ArrayList();
            // Builds a new list on every call by keeping only the SciClass entries of the cached
            // elements; changing the result does not touch the cache.
            foreach(SciObject elem in AsSciScope.DeclaredElements)
               if(elem is SciClass)
                  ret.Add(elem);
            return ret;
         }
      }

      bool SciNamespaceDeclaration.CanSetName(string name) {
         return false;
      }

      System.Collections.IEnumerable SciScope.DeclaredElements {
         get {
            // Built once; later reads return the same ArrayList, so it does not follow later
            // changes in what the helper reports for the unit.
            if(elements == null)
               elements = GetElements();
            return elements;
         }
      }

      bool SciScope.IsDeleted {
         get { return file.isDeleted; }
      }

      /// <summary>
      /// The .NET visitor methods return without calling the visitor, so walking this scope reports
      /// nothing.
      /// </summary>
      void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) { }

      void SciScope.VisitExpressions(SciExpressionVisitor visitor) { }

      void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) { }

      void SciScope.VisitStatements(SciStatementVisitor visitor) { }

      void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) { }

      void SciScope.VisitReferences(SciReferenceVisitor visitor) { }

      /// <summary>
      /// Pasting is never allowed here, and Paste returns null without changing anything.
      /// </summary>
      bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
         return false;
      }

      SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
         return null;
      }

      System.Collections.IEnumerable SciContainer.Objects {
         get {
            return AsSciScope.DeclaredElements;
         }
      }

      /// <summary>
      /// Explicit interface members can only be reached through an interface-typed reference; this
      /// self-cast lets the JSci methods call the SciNamespaceDeclaration implementations.
      /// </summary>
      private SciNamespaceDeclaration AsSciNamespaceDeclaration {
         get { return this; }
      }

      string JSci.SciNamespaceDeclaration.getName() {
         return AsSciNamespaceDeclaration.Name;
      }

      string JSci.SciNamespaceDeclaration.getQualifiedName() {
         // The qualified name comes from the namespace found by the project lookup, cast to
         // SciElement.
         return ((SciElement)AsSciNamespaceDeclaration.Namespace).QualifiedName;
      }

      bool JSci.SciNamespaceDeclaration.canSetName(string name) {
         return AsSciNamespaceDeclaration.CanSetName(name);
      }

      void JSci.SciNamespaceDeclaration.setName(string name) {
         AsSciNamespaceDeclaration.Name = name;
      }

      JSci.SciNamespace JSci.SciNamespaceDeclaration.getNamespace() {
         return (JSci.SciNamespace)AsSciNamespaceDeclaration.Namespace;
      }

      JSci.enums.SciClassEnumeration JSci.SciNamespaceDeclaration.classes() {
         // Wraps the freshly filtered class list in an adapter so JSci callers can enumerate it.
         return new JSciEnum.SciClassEnumerationAdapter(AsSciNamespaceDeclaration.Classes);
      }

      private SciScope AsSciScope {
         get { return this; }
      }

      bool JSci.SciScope.isDeleted() {
         return AsSciScope.IsDeleted;
      }

      JSci.enums.SciElementEnumeration JSci.SciScope.declaredElements() {
         return new JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
      }

      void JSci.SciScope.visitReferences(JSci.visitor.SciReferenceVisitor visitor, JSci.SciElement referencedElement) {
         // The proxy presents the JSci visitor as a .NET SciReferenceVisitor; because the .NET
         // VisitReferences is empty, the visitor gets no callbacks.
         ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
         AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
      }

      void JSci.SciScope.visitReferences(JSci.visitor.SciReferenceVisitor visitor) {
         ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
         AsSciScope.VisitReferences(proxy.ReferenceVisitor);
      }

      void JSci.SciScope.visitStatements(JSci.visitor.SciStatementVisitor visitor, int statementKind) {
         // These four JSci visitor methods throw a plain System.Exception instead of passing on to
         // the empty .NET versions, so JSci callers must not use them on this object.
         throw new System.Exception("The method or operation is not implemented.");
      }

      void JSci.SciScope.visitStatements(JSci.visitor.SciStatementVisitor visitor) {
         throw new System.Exception("The method or operation is not implemented.");
      }

      void JSci.SciScope.visitExpressions(JSci.visitor.SciExpressionVisitor visitor, int expressionKind) {
         throw new System.Exception("The method or operation is not implemented.");
      }

      void JSci.SciScope.visitExpressions(JSci.visitor.SciExpressionVisitor visitor) {
         throw new System.Exception("The method or operation is not implemented.");
      }

      private SciContainer AsSciContainer {
         get { return this; }
      }

      JSci.SciObject JSci.SciContainer.paste(JSci.SciObject obj, JSci.SciObject anchor, bool before) {
         // Casts across the JSci and .NET object types both ways; because Paste returns null, this
         // returns null as well.
         return (JSci.SciObject)AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
      }

      bool JSci.SciContainer.canPaste(JSci.SciObject obj, JSci.SciObject anchor, bool before) {
         return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
      }

      JSci.enums.SciObjectEnumeration JSci.SciContainer.objects() {
         return new JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
      }

   }
   #endregion
   #region DcuClass
   /// <summary>
   /// Wraps one Delphi aggregate type as a SciClass. Its owner is either the namespace declaration
   /// or an enclosing DcuClass, depending on which GetElements created it.
   /// </summary>
   class DcuClass : DcuElement, SciClass, JSci.SciClass, JSci.SciScope, JSci.SciContainer {
      /// <summary>
      /// The compiler type of this aggregate; it is used both to enumerate children and to look up
      /// inheritances.
      /// </summary>
      private IDelphiSymType type;
      /// <summary>
      /// Raw ancestor types taken from the helper in the constructor; cashed_inh holds the
      /// DcuInheritance wrappers built from them on first read.
      /// </summary>
      private IEnumerable inheritances;
      private IEnumerable cashed_inh;
      private ArrayList elements;

      internal DcuClass(DcuFile file, DcuObject owner, IDelphiSymbol sym, string name, DelphiTypeForm form, IDelphiSymType type)
         : base(file, owner, sym, name) {
         this.type = type;
         // Maps form to kind: tfClass gives Class, both interface forms give Interface, record and
         // object give Struct, and any other form gives Other. Enumerated lists arrive here as
         // tfRecord and so become Struct.
         switch(form) {
         case DelphiTypeForm.tfClass:
            kind = SciElementKind.Class;
            break;
         case DelphiTypeForm.tfInterface:
            kind = SciElementKind.Interface;
            break;
         case DelphiTypeForm.tfDispInterface:
            kind = SciElementKind.Interface;
            break;
         case DelphiTypeForm.tfRecord:
         case DelphiTypeForm.tfObject:
            kind = SciElementKind.Struct;
            break;
         default:
            kind = SciElementKind.Other;
            break;
         }
         // Fetched at construction, unlike the lazily built element list. The Inheritances getter
         // iterates it without a null check, so it must be non-null when that getter runs.
         inheritances = file.helper.GetInheritances(type);
      }

      /// <summary>
      /// Type children are sorted exactly as in the namespace version, but no unit class is added
      /// first. Other children are sorted by kind: fields and class fields become DcuField,
      /// constructors become DcuMethod with Constructor, properties become DcuProperty, and
      /// procedures and functions become DcuMethod with Procedure and Method. Any other kind is
      /// dropped. For example, a class with one field, one function and one nested record yields
      /// three elements.
      /// </summary>
      private ArrayList GetElements() {
         IDelphiSymType type;
         string name;
         DelphiSymbolKind kind;
         DelphiTypeForm form;
         ArrayList ret = new ArrayList();
         // Uses the field this.type on purpose, because the local named type below shadows it and
         // receives each child's type.
         IEnumerable per_aggr_child = file.helper.EnumerateAggregateChilds(this.type);
         if(per_aggr_child != null) {
            foreach(IDelphiSymbol sym in per_aggr_child) {
               if(sym != null) {
                  file.helper.GetCompilerSymbolInfo(sym, out type, out name, out kind, out form);
                  if(kind == DelphiSymbolKind.skType) {
                     switch(form) {
                     case DelphiTypeForm.tfClass:
                     case DelphiTypeForm.tfRecord:
                     case DelphiTypeForm.tfInterface:
                     case DelphiTypeForm.tfDispInterface:
                     case DelphiTypeForm.tfObject:
                        ret.Add(new DcuClass(file, this, sym, name, form, type));
                        break;
                     case DelphiTypeForm.tfException: //dependence from VCL
                        break;
                     default:
                        ret.Add(new DcuTypedef(file, this, sym, name, type));
                        break;
                     }
                  } else
                     switch(kind) {
                     case DelphiSymbolKind.skField:
                     case DelphiSymbolKind.skClassField:
                        ret.Add(new DcuField(file, this, sym, name, type));
                        break;
                     case DelphiSymbolKind.skConstructor:
                        ret.Add(new DcuMethod(SciElementKind.Constructor, file, this, sym, name, type));
                        break;
                     case DelphiSymbolKind.skProperty:
                        ret.Add(new DcuProperty(file, this, sym, name, type));
                        break;
                     case DelphiSymbolKind.skProcedure:
                        ret.Add(new DcuMethod(SciElementKind.Procedure, file, this, sym, name, type));
                        break;
                     case DelphiSymbolKind.skFunction:
                        ret.Add(new DcuMethod(SciElementKind.Method, file, this, sym, name, type));
                        break;
                     }
               }
            }
         }
         return ret;
      }

      SciInheritanceList SciClass.ImplementsList {
         // A new DcuInheritanceList is made on every read; the implements and extends lists differ
         // only in the boolean passed with this class.
         get { return new DcuInheritanceList(this, true); }
      }

      SciInheritanceList SciClass.ExtendsList {
         get { return new DcuInheritanceList(this, false); }
      }

      System.Collections.IEnumerable SciClass.Inheritances {
         get {
            // Built once, in the order the helper returned the types. Each wrapper is given null
            // in place of a symbol, plus the helper's type string and the type itself.
            if(cashed_inh == null) {
               ArrayList ret = new ArrayList();
               string typeStr;
               foreach(IDelphiSymType aType in inheritances) {
                  typeStr = file.helper.GetTypeString(aType);
                  ret.Add(new DcuInheritance(file, this, null, typeStr, aType));
               }
               cashed_inh = ret;
            }
            return cashed_inh;
         }
      }

      System.Collections.IEnumerable SciClass.Methods {
         get {
            ArrayList ret = new ArrayList();
            // Methods, Members, Fields and Classes each filter the cached elements into a new list
            // by interface, independently of one another, so an element that implements more than
            // one of these interfaces appears in each matching list.
            foreach(SciObject elem in AsSciScope.DeclaredElements)
               if(elem is SciMethod)
                  ret.Add(elem);
            return ret;
         }
      }

      System.Collections.IEnumerable SciClass.Members {
         get {
            ArrayList ret = new ArrayList();
            foreach(SciObject elem in AsSciScope.DeclaredElements)
               if(elem is SciMember)
                  ret.Add(elem);
            return ret;
         }
      }

      System.Collections.IEnumerable SciClass.Fields {
         get {
            ArrayList ret = new ArrayList();
            foreach(SciObject elem in AsSciScope.DeclaredElements)
               if(elem is SciField)
                  ret.Add(elem);
            return ret;
         }
      }

      System.Collections.IEnumerable SciClass.Classes {
         get {
            ArrayList ret = new ArrayList();
            foreach(SciObject elem in AsSciScope.DeclaredElements)
               if(elem is SciClass)
                  ret.Add(elem);
            return ret;
         }
      }

      bool SciClass.IsSingleParted {
         // Compiled types are always treated as one declaration. Parts throws, so callers must
         // check this first; getParts below calls Parts and throws too.
         get { return true; }
      }

      List<SciClassPart> SciClass.Parts {
         get { throw new System.Exception("Class is single parted"); }
      }

      SciClass SciClass.ContainingClass {
         get {
            // Only a class owner counts; a top-level class, owned by the namespace declaration,
            // returns null.
            if(owner is SciClass)
               return (SciClass)owner;
            return null;
         }
      }

      string SciClass.Namespace {
         get {
            // Walks up the owner chain to the first namespace declaration, so a nested class gets
            // its unit's name through its enclosing classes; with no such ancestor, it returns an
            // empty string.
            DcuObject owner = this.owner;
            while(owner != null) {
               if(owner is SciNamespaceDeclaration)
                  return ((SciNamespaceDeclaration)owner).Name;
               owner = owner.owner;
            }
            return string.Empty;
         }
      }

      SciNamespace SciClass.ContainingNamespace {
         // Looks the namespace up by that name on every read; a class with no namespace ancestor
         // asks for the empty name.
         get { return ((SciProject)file.project).FindNamespace(AsSciClass.Namespace); }
      }

      System.Collections.IEnumerable SciScope.DeclaredElements {
         get {
            if(elements == null)
               elements = GetElements();
            return elements;
         }
      }

      bool SciScope.IsDeleted {
         get { return file.isDeleted; }
      }

      void SciScope.VisitExpressions(SciExpressionVisitor visitor, int expressionKind) { }

      void SciScope.VisitExpressions(SciExpressionVisitor visitor) { }

      void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind) { }

      void SciScope.VisitStatements(SciStatementVisitor visitor) { }

      void SciScope.VisitReferences(SciReferenceVisitor vistior, SciElement referencedElement) { }

      void SciScope.VisitReferences(SciReferenceVisitor visitor) { }

      bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before) {
         return false;
      }

      SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before) {
         return null;
      }

      System.Collections.IEnumerable SciContainer.Objects {
         get {
            return AsSciScope.DeclaredElements;
         }
      }

      private SciClass AsSciClass {
         get { return this; }
      }

      private SciScope AsSciScope {
         get { return this; }
      }

      private SciContainer AsSciContainer {
         get { return this; }
      }

      JSci.enums.SciInheritanceEnumeration JSci.SciClass.inheritances() {
         return new JSciEnum.SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
      }

      JSci.SciNamespace JSci.SciClass.getContainingNamespace() {
         return (JSci.SciNamespace)AsSciClass.ContainingNamespace;
      }

      JSci.enums.SciAttributeEnumeration JSci.SciClass.attributes() {
         // JSci attributes are the Fields list, meaning the wrapped fields and class fields.
         return new JSciEnum.SciAttributeEnumerationAdapter(AsSciClass.Fields);
      }

      JSci.SciInheritanceList JSci.SciClass.getImplementsList() {
         return (JSci.SciInheritanceList)AsSciClass.ImplementsList;
      }

      JSci.SciInheritanceList JSci.SciClass.getExtendsList() {
         return (JSci.SciInheritanceList)AsSciClass.ExtendsList;
      }

      JSci.SciClass JSci.SciClass.getContainingClass() {
         return (JSci.SciClass)AsSciClass.ContainingClass;
      }

      JSci.enums.SciClassEnumeration JSci.SciClass.innerClasses() {
         return new JSciEnum.SciClassEnumerationAdapter(AsSciClass.Classes);
      }

      JSci.enums.SciOperationEnumeration JSci.SciClass.operations() {
         // JSci operations are the Methods list, meaning every element that implements SciMethod.
         return new JSciEnum.SciOperationEnumerationAdapter(AsSciClass.Methods);
      }

      JSci.enums.SciMemberEnumeration JSci.SciClass.members() {
         // JSci members are the Members list, filtered by SciMember.
         return new JSciEnum.SciMemberEnumerationAdapter(AsSciClass.Members);
      }

      bool JSci.SciScope.isDeleted() {
         return AsSciScope.IsDeleted;
      }

      JSci.enums.SciElementEnumeration JSci.SciScope.declaredElements() {
         return new JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
      }

      /// <summary>
      /// As in the namespace declaration, the proxy's visitor is passed to an empty .NET method and
      /// gets no callbacks.
      /// </summary>
      void JSci.SciScope.visitReferences(JSci.visitor.SciReferenceVisitor visitor, JSci.SciElement referencedElement) {
         ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
         AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
      }

      void JSci.SciScope.visitReferences(JSci.visitor.SciReferenceVisitor visitor) {
         ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
         AsSciScope.VisitReferences(proxy.ReferenceVisitor);
      }

      /// <summary>
      /// Like the namespace declaration, these JSci visitor methods throw instead of passing on to
      /// the empty .NET versions.
      /// </summary>
      void JSci.SciScope.visitStatements(JSci.visitor.SciStatementVisitor visitor, int statementKind) {
         throw new System.Exception("The method or operation is not implemented.");
      }

      void JSci.SciScope.visitStatements(JSci.visitor.SciStatementVisitor visitor) {
         throw new System.Exception("The method or operation is not implemented.");
      }

      void JSci.SciScope.visitExpressions(JSci.visitor.SciExpressionVisitor visitor, int expressionKind) {
         throw new System.Exception("The method or operation is not implemented.");
      }

      void JSci.SciScope.visitExpressions(JSci.visitor.SciExpressionVisitor visitor) {
         throw new System.Exception("The method or operation is not implemented.");
      }

      JSci.SciObject JSci.SciContainer.paste(JSci.SciObject obj, JSci.SciObject anchor, bool before) {
         return (JSci.SciObject)AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
      }

      bool JSci.SciContainer.canPaste(JSci.SciObject obj, JSci.SciObject anchor, bool before) {
         return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
      }

      JSci.enums.SciObjectEnumeration JSci.SciContainer.objects() {
         return new JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
      }

      /// <summary>
      /// This is public rather than an explicit interface member, and it always throws because
      /// Parts throws.
      /// </summary>
      public JSci.enums.SciClassPartEnumeration getParts() {
         return new JSciEnum.SciClassPartEnumeration(AsSciClass.Parts);
      }

      /// <summary>
      /// Always true, matching IsSingleParted.
      /// </summary>
      public bool isSingleParted() {
         return AsSciClass.IsSingleParted;
      }
   }
   #endregion
}
