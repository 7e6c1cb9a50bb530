namespace Elrevia.SCI.Impl.Delphi {

using System.Collections.Generic;
using Elrevia.SCI.Impl.Common;
using System;
using System.Collections;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.JSciEnum;
using com.elrevia.tg.sci.visitor;
using Elrevia.SCI.Impl.Common.Util;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Common.Instantiations;
using System.Text;
using Elrevia.Delphi;

  [Serializable]
  public class DelphiMethod : SourceMethod, IHasAssociatedTypes, IProcFuncTransformable {

    public DelphiMethod(SciElementKind kind, SourceFile file, SourceObject owner):base(kind, file, owner) {
    }

    internal bool InUnitClass { 
      get {
        SciElement owner = this.Owner as SciElement;
        return owner != null && owner.Kind == SciElementKind.UnitClass;
      }
    }

    bool IsOperator {
      get {
        return SourceElement.HaveProperty(modifiers, SciProperty.Operator);
      }
    }

    protected override SciMemberDefinition GetDefinition() {
      SourceNamespaceDeclaration udecl = (SourceNamespaceDeclaration) AlgUtil.Find(file.childs, delegate(object o) { return o is SourceNamespaceDeclaration; }) ;
      if (udecl == null)
        return null;
      foreach (object obj in udecl.objects) {
        DelphiMethodDefinition def = obj as DelphiMethodDefinition;
        if (def != null && def.Member == this)
          return def;
      }
      return null;
    }

    protected override string TemplateParametersText {
      get {
        return null;
      }
      set {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    protected override IEnumerable ParseTemplateParametersText(string value) {
      throw new Exception("The method or operation is not implemented.");
    }

    protected override IEnumerable<SciTemplateParameterConstraint> GetConstraints() {
      return new LinkedList<SciTemplateParameterConstraint>();
    }

    public override SourceObject CloneTo(SourceFile file, SourceObject owner) {
      DelphiMethod res = new DelphiMethod(kind, file, owner);
      base.CloneTo(res);
      foreach (SourceParameter par in parameters)
        res.parameters.Add(par.CloneTo(file, res));
      return res;
    }

    public override string GetTextToPaste(SciElementKind destContainerkind) {
      //Case where only implementation is copied
      if (this.InUnitClass) {
        using (IFileUpdater upd = file.GetUpdater()) {
          MethodNode nd = (MethodNode) NewParserHelper.Convert(upd.Get(this));
          // Only the heading is copied: text from the method start up to its body, or to its end
          // when there is no body.
          return upd.FileText.Substring(nd.startLoc,  (nd.body != null ? nd.body.startLoc : nd.endLoc) - nd.startLoc);
        }
      }
      return base.GetTextToPaste(destContainerkind);
    }

    public override string GuessNameAfterPaste(SciContainer container) {
      return null;
    }

    public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset) {

      if (SciObjectAtPositionLevel.SCI_OBJECT_AT_POS_LEVEL_STATEMENT == level) {
        SourceCodeBlock body = (SourceCodeBlock) GetBody();
        if (body != null) {
          SciTextPositions pos = ((SciObject)body).Positions;
          if (pos.StartOffset <= offset && pos.EndOffset >= offset)
            return body.ObjectAtPosition(offset);
        }
      }
      return base.ObjectAtPosition(level, offset);
    }

    internal SciObject ObjectAtPosition(int offset) {
      return ObjectAtPosition(SciObjectAtPositionLevel.SCI_OBJECT_AT_POS_LEVEL_STATEMENT, offset);
    }

    protected override SourceElement CopyElement() {
      SourceElement res = base.CopyElement();
      ((DelphiMethod)res).PasteImplementation(this);
      return res;
    }

    void FixOverloadModifier(string name, bool added, SciScope container) {
      int n = 0;
      foreach (SciObject obj in container.Objects) {
        if (obj is SciFunction && obj != this && string.Compare(((SciFunction)obj).Name, name, true) == 0)
          n++;
      }
      // When this method is being added, one same-named sibling is enough to need "overload"; when
      // it is being removed, at least two must remain for the others to keep it.
      bool overload = added ? n > 0 : n > 1;
      foreach (SciObject obj in container.Objects) {
        // Every same-named sibling gets the same Overload value, so all members of an overload set
        // stay in step.
        if (obj is SciFunction && obj != this && string.Compare(((SciFunction)obj).Name, name, true) == 0)
          ((SciFunction)obj).SciProperties[SciProperty.MethOverload] = overload;
      }
      if (added)
        ((SciElement)this).SciProperties[SciProperty.MethOverload] = overload;
    }

    protected override void doDelete() {
      using (IFileUpdater upd = file.GetUpdater()) {
        MethodNode nd = (MethodNode) NewParserHelper.Convert(upd.Get(this));
        MethodNode impl = GetImplementation();

        // When the declaration is also the implementation (nd == impl) only one node is deleted;
        // otherwise the separate implementation is removed first.
        if (impl != null && nd != impl)
          upd.Replace(impl.startLoc, impl.endLoc, "");
        NewNodeHelper.DeleteNode(nd, upd);
        // Deleting this method may leave a single same-named sibling that no longer needs
        // "overload".
        FixOverloadModifier(GetName(), false, ContainingScope);
        upd.AddToAdjustList(file);
      }
    }

    public override void resolveColision(SciScope container) {
      if (IsOperator)
        return;

      SciClass cl = container as SciClass;
      // A container that is not a class is assumed to be a class part, and the class it belongs to
      // is used.
      if (cl == null)
        cl = ((SciClassPart)container).CorrespondingClass;
      DelphiMemberTransformer.Transform(this, cl);

      //Do rename and etc ...
      if (kind == SciElementKind.Constructor) {
        // Constructors and destructors keep their fixed names; a constructor collision is resolved
        // by adding an integer parameter instead of renaming.
        SetName("Create", false);
        ElementNameConflictUtil.resolveConflictSignature_AddParam(this, this.ParameterList, container, '(', ')', "integer", DelphiProject.GetNameComparer());

      } else if (kind == SciElementKind.Destructor) {
        SetName("Destroy", false);
      } else {
        ElementNameConflictUtil.resolveConflictSignature_Rename(this, this.ParameterList, container, '(', ')', DelphiProject.GetNameComparer());
      }
      // Runs after renaming so the overload flags match the final name.
      FixOverloadModifier(GetName(), true, container);
    }

    protected override bool CanSetName(string newName) {
      if (! NewParserHelper.IsValidId(newName))
        return false;

      // A rename that differs only in letter case is always allowed, since names compare
      // case-insensitively and such a change cannot collide with a sibling.
      if ((string.Compare(newName, GetName(), true) == 0) && !newName.Equals(GetName()))
        return true;
      // The candidate is checked as a full signature, name plus parameter list, so an overload
      // with different parameters is not treated as a collision.
      if (!SourceUtil.IsSafeSignature(newName, newName + '(' + ParameterList.GetParametersSignature() + ')', (SciContainer)Owner, DelphiProject.GetNameComparer()))
        return false;
      return base.CanSetName(newName);
    }

    bool sendRenameNotification(string newName, string oldName) {

      string prefix = "";
      SciClass currentClass = GetContainingClass();
      while (currentClass != null && !(currentClass is DelphiUnitClass)) {
        if (prefix.Length > 0)
          prefix = currentClass.Name + "." +  prefix;
        else
          prefix = currentClass.Name;
        currentClass = currentClass.ContainingClass;
      }

      SciScope currentScope = ContainingScope;
      while (currentScope != null && !(currentScope is SciNamespaceDeclaration)) 
        currentScope = ((SciObject)currentScope).ContainingScope;

      string unitName;

      if (currentScope is DelphiNamespaceDeclaration ) 
        unitName = ((SciNamespaceDeclaration)currentScope).Name + ((DelphiNamespaceDeclaration)currentScope).NamespaceDeclPostfix;  
      else {
          return true;
      }

      string parameterSignature = this.ParametersSignature;
      if (parameterSignature.StartsWith(@"(") && parameterSignature.EndsWith(@")")) 
          parameterSignature = parameterSignature.Substring(1, parameterSignature.Length - 2);
      else 
          parameterSignature = string.Empty;
      return true;
    }

    public override void SetName(string newName, string oldQN, bool renameReferences) {
      string oldName = GetName();
      base.SetName(newName, oldQN, renameReferences);
      
      // Methods in the unit class, and methods in temporary files, skip the rename notification
      // and are never rolled back.
      if (InUnitClass || DelphiGenericFactory.isTemporary(file))
        return;
      
      bool all = sendRenameNotification(newName, oldName);
      
      // If the notification reports failure the name is restored to the old one.
      if (!all) {
        base.SetName(oldName, GetQualifiedName(), renameReferences);
      }
    }

    protected override void doSetName(string name, string oldQN) {
      using (IFileUpdater upd = file.GetUpdater()) { // Update references
        base.doSetName(name, oldQN);
        if (!InUnitClass) {
          // Any parameter list is cut off the qualified name before its last identifier is taken.
          if (oldQN.IndexOf('(') >= 0)
            oldQN = oldQN.Substring(0, oldQN.IndexOf('('));
          //Change inner (method impl) references
          string implName = ImplementationName;
          // The implementation heading still carries the old last identifier, so the lookup name
          // is built by putting it back into the current qualified implementation name.
          string newImplQN = NewNodeHelper.ReplaceLastId(implName, NewNodeHelper.GetLastId(oldQN));
          MethodNode nd = GetImplementation(newImplQN, ParametersSignature);
          if (nd != null) {
            file.project.Helper.Write.SetName(NewParserHelper.Convert(nd), implName, upd);
          }
        }
      }
      // The old name's overload set is recounted as a removal, then the new name's set as an
      // addition; swapping the two calls would let a same-name rename leave the flag wrong.
      FixOverloadModifier(NewNodeHelper.GetLastId(oldQN), false, ContainingScope);
      FixOverloadModifier(GetName(), true, ContainingScope);
    }

    protected override SciPropertiesAsFlags GetReadible() {
      return SciPropertiesAsFlags.Clr_Abstract | SciPropertiesAsFlags.DelphiStatic | SciPropertiesAsFlags.Dynamic |
        SciPropertiesAsFlags.Operator | SciPropertiesAsFlags.Clr_Static |
        SciPropertiesAsFlags.Procedure | SciPropertiesAsFlags.Clr_Virtual | SciPropertiesAsFlags.MethOverload | SciPropertiesAsFlags.Clr_Override | SciPropertiesAsFlags.Clr_Override | 
        SciPropertiesAsFlags.Clr_Private | SciPropertiesAsFlags.Clr_Family | SciPropertiesAsFlags.Clr_Public | SciPropertiesAsFlags.Published | SciPropertiesAsFlags.Clr_Private | 
        SciPropertiesAsFlags.Clr_Family;
    }

    protected override SciPropertiesAsFlags GetWritable() {
      return SciPropertiesAsFlags.Clr_Abstract | SciPropertiesAsFlags.DelphiStatic | SciPropertiesAsFlags.Dynamic |
          SciPropertiesAsFlags.Extern | SciPropertiesAsFlags.Clr_Static |
          SciPropertiesAsFlags.Procedure | SciPropertiesAsFlags.Clr_Virtual | SciPropertiesAsFlags.MethOverload | SciPropertiesAsFlags.Clr_Override | SciPropertiesAsFlags.Clr_Override |
          SciPropertiesAsFlags.Clr_Private | SciPropertiesAsFlags.Clr_Family | SciPropertiesAsFlags.Clr_Public | SciPropertiesAsFlags.Published | SciPropertiesAsFlags.Clr_Private |
          SciPropertiesAsFlags.Clr_Family;
    }

    protected override bool doCanSetProperty(SciProperty p) {
      if (InUnitClass)
        return false;

      // Abstract can be set or cleared only in a class that is itself abstract.
      if (p == SciProperty.Abstract && !GetContainingClass().SciProperties[SciProperty.Abstract])
        return false;

      // A static method cannot be made virtual.
      if (p == SciProperty.Virtual && HaveProperty(modifiers, SciProperty.Static))
        return false;

      // Members of an interface take no visibility modifiers.
      if (GetContainingClass().Kind == SciElementKind.Interface && SourceProperties.isVisibilityProperty(p))
        return false;
      return true;
    }

    protected override bool doCanClearProperty(SciProperty p) {
      if (InUnitClass)
        return false;

      if (p == SciProperty.Abstract && !GetContainingClass().SciProperties[SciProperty.Abstract])
        return false;

      if (GetContainingClass().Kind == SciElementKind.Interface && SourceProperties.isVisibilityProperty(p))
        return false;

      return true;
    }

    int GetRelatedPropertyPosition() {
      return DelphiProperty.GetRelatedPropertyPosition(this);
    }

    protected override void doSetProperty(SciProperty p) {
      using (IFileUpdater upd = file.GetUpdater()) {
        Node nd = NewParserHelper.Convert(upd.Get(this));
        switch (p) {
          case SciProperty.Export:
            // Export is mapped to public visibility and the member is moved to the related
            // position.
            NewNodeHelper.SetMemberVisibility(this, SciProperty.Public);
            NewNodeHelper.UpdateMemberVisibility(this, SciProperty.Public, upd, false, GetRelatedPropertyPosition()); // promote method
            break;
          case SciProperty.Public:
          case SciProperty.Private:
          case SciProperty.Published:
          case SciProperty.Protected:
          case SciProperty.Strict:
          case SciProperty.Local:
          case SciProperty.Automated:
            NewNodeHelper.SetMemberVisibility(this, p);
            break;
          case SciProperty.DelphiStatic:
            // The class modifier must appear on both the declaration and the separate
            // implementation, or the two headings would no longer match.
            NewNodeHelper.InsertProperty((NamedNode) nd, p, file.project.Helper, upd);
            //Functions implemented outside unit class-declaration
            MethodNode implOutClassDecl = GetImplementation();
            if (implOutClassDecl != null)
              NewNodeHelper.InsertProperty(implOutClassDecl, p, file.project.Helper, upd);
            break;
          case SciProperty.Inline:
          case SciProperty.Virtual:
          case SciProperty.Static:
          case SciProperty.Dynamic:
          case SciProperty.MethOverload:
          case SciProperty.Override:
          case SciProperty.Message:
            NewNodeHelper.InsertProperty((NamedNode)nd, p, file.project.Helper, upd);
            break;
          case SciProperty.Abstract:
          case SciProperty.External:
            NewNodeHelper.InsertProperty((NamedNode)nd, p, file.project.Helper, upd);
            // Abstract and external methods have no body, so the implementation is removed.
            RemoveImplementation();
            break;
          case SciProperty.Forward:
          case SciProperty.Stdcall:
          case SciProperty.Pascal:
          case SciProperty.Cdecl:
          case SciProperty.Safecall:
#if SCI_OTHER_VERSION_NAMES
          case SciProperty.Export:
#endif
          case SciProperty.Varargs:
          case SciProperty.Far:
          case SciProperty.Operator:
          case SciProperty.Procedure:
          break;
        }
      }
    }

    protected override void SetProperty(SciProperty p, bool value) {
      base.SetProperty(p, value);
      // Setting Inline or Abstract also sets Virtual.
      if (SciProperty.Inline == p || SciProperty.Abstract == p) {
        if (value)
          SetProperty(SciProperty.Virtual, true);
      }
    }

    public override void doClearProperty(SciProperty p) {
      using (IFileUpdater upd = file.GetUpdater()) {
        Node nd = NewParserHelper.Convert(upd.Get(this));
        switch (p) {
          case SciProperty.Public :
          case SciProperty.Private :
          case SciProperty.Published:
          case SciProperty.Protected :
          case SciProperty.Strict :
          case SciProperty.Local :
            // Clearing any visibility falls back to public.
            NewNodeHelper.SetMemberVisibility(this, SciProperty.Public);
            break;
          case SciProperty.DelphiStatic:
            NewNodeHelper.ClearProperty((NamedNode)nd, p, upd);
            //Functions implemented outside unit class-declaration
            MethodNode implOutClassDecl = GetImplementation();
            if (implOutClassDecl != null)
              NewNodeHelper.ClearProperty(implOutClassDecl, p, upd);
            break;
          case SciProperty.Inline:
          case SciProperty.Virtual:
          case SciProperty.Static:
          case SciProperty.Dynamic:
          case SciProperty.MethOverload:
          case SciProperty.Override:
          case SciProperty.Message:
            NewNodeHelper.ClearProperty((NamedNode) nd, p, upd);
            break;
          case SciProperty.Abstract:
          case SciProperty.External:
            NewNodeHelper.ClearProperty((NamedNode) nd, p, upd);
            // Clearing abstract or external needs a body again; an empty begin/end block is
            // written or a new implementation is created.
            SetBodyText("begin\nend;\n");  //Add body to method impl.
            break;
          case SciProperty.Export:
            break;
          case SciProperty.Forward:
            break;
          case SciProperty.Stdcall:
            break;
          case SciProperty.Pascal:
            break;
          case SciProperty.Cdecl:
            break;
          case SciProperty.Safecall:
            break;
#if SCI_OTHER_VERSION_NAMES
          case SciProperty.Export:
#endif
            break;
          case SciProperty.Varargs:
            break;
          case SciProperty.Far:
            break;
          case SciProperty.Operator:
            break;
        }
      }
    }

    internal string ImplementationName {
      get {
        string res = GetName();
        // Operators are named "operator X"; the prefix is removed so class qualifiers go in front
        // of X, then put back at the end.
        if (IsOperator)
          res = res.Substring("operator ".Length);
        //Self-class
        for (SciClass cl = GetContainingClass() ; cl != null; cl = cl.ContainingClass) {
          StringBuilder template = new StringBuilder();
          template.Append(cl.Name);
          if (InstantiationUtil.IsRealyTemplate(cl)) {
            template.Append('<').Append(':');
            bool comma = false;
            foreach(SciTemplateNonSpecializedParameter par in ((SciTemplate)cl).TemplateParameterList.Parameters) {
              if (comma)
                template.Append(';');
              else
                comma = true;
              template.Append(par.Name);
            }
            template.Append(':').Append('>');
          }
          res = template + "." + res;
        }
        if (IsOperator)
          return "operator " + res;
        return res;
      }
    }

    internal string ParametersSignature {
      get {
        // The name is removed from the signature, so "Foo(integer)" gives "(integer)".
        return GetSignature().Substring(GetName().Length);
      }
    }

    internal MethodNode GetImplementation() {
      if (InUnitClass) {
        using (IFileUpdater upd = file.GetUpdater()) {
          return (MethodNode) NewParserHelper.Convert(upd.Get(this));
        }
      } else
        return GetImplementation(ImplementationName, ParametersSignature);
    }

    internal MethodNode GetImplementation(string impl_name, string sig) {
      // Implementations are looked for only in the first child of the file, the unnamed namespace
      // declaration.
      SourceNamespaceDeclaration udecl = (SourceNamespaceDeclaration) AlgUtil.Nth(file.childs, 0) /*Unnamed*/;
      foreach (SciObject obj in udecl.objects) {
        DelphiMethodDefinition def = obj as DelphiMethodDefinition;
        if (def != null) {
          MethodNode nd = def.DefinitionNode;
          string nameOfNode = MethodNode_Helper.MethodeImplName(nd);
          if (nd.ContainsDirective(Modifiers.ClassOperator))
            nameOfNode = "operator " + nameOfNode;
          // Both name and signature compare case-insensitively; the first match is returned.
          if (string.Compare(nameOfNode, impl_name, true) == 0) {
            string signatureOfNode = GetMethodNodeSignature(nd);
            if (string.Compare(sig, signatureOfNode, true) == 0) 
              return nd;
          }
        }
      }
      return null;
    }

    string GetMethodNodeSignature(MethodNode mn) {
      string signature = '(' + NodeUtil.parametersSignature(NewParserHelper.Convert(mn), ContainingScope, file.project.Helper) + ')';
      // A class constructor gets "static" appended so its signature differs from an instance
      // constructor with the same parameters.
      if (kind == SciElementKind.Constructor && SourceElement.HaveProperty(modifiers, SciProperty.DelphiStatic)) 
        signature += "static";
      return signature;
    }

    string GetImplementationHeading() {
      string name = ImplementationName;
      if (ParameterList.Count > 0)
        name = name + '(' +  ((SciParameterList)ParameterList).Text + ')';
      SciType sci_type = ((SciFunction)this).ReturnType;
      bool is_procedure = ((SciElement)this).SciProperties[SciProperty.Procedure];
      string res_kind = "procedure ";
      // A method is a function only if it is not marked Procedure and has a usable return type;
      // constructors, destructors and operators override the keyword.
      if (!is_procedure && !(sci_type is DelphiWrongType))
        res_kind = "function ";
      switch (kind) { 
        case SciElementKind.Constructor:
          res_kind = "constructor ";
          break;
        case SciElementKind.Destructor:
          res_kind = "destructor ";
          break;
      }
      if (IsOperator)
        res_kind = String.Empty;
      if (!is_procedure && !(sci_type is DelphiWrongType) && kind != SciElementKind.Constructor && kind != SciElementKind.Destructor) {
        name = res_kind + name + ": " + ((SciObject)sci_type).GetText() + ";";
      } else {
        name = res_kind + name + ";";
      }

      // Class methods are written as "class procedure ...", "class function ..." and so on.
      if (SourceElement.HaveProperty(modifiers, SciProperty.DelphiStatic))
        name = "class " + name;
      return name;
    }

    internal void PasteImplementation(DelphiMethod original) {
      // No implementation is created for unit-class methods, abstract methods or interface
      // members.
      if (InUnitClass || SourceElement.HaveProperty(modifiers, SciProperty.Abstract) ||
          ((SciClass)this.GetContainingClass()).Kind == SciElementKind.Interface)
        return;
      using (IFileUpdater upd = file.GetUpdater()) {
        SciCodeBlock orBody = ((SciRoutine)original).Body;
        // With no body to copy an empty begin/end block is used.
        string body = orBody != null ? orBody.GetText() + "\n" : "begin\nend;\n";
        int pos = NewNodeHelper.GetPositionForNewImpl((CompiledNode)NewParserHelper.Convert(upd.CompilationUnitNode));
        string methodNameInImplementation =  GetImplementationHeading();
        upd.Replace(pos, pos, methodNameInImplementation + "\n" + body);
        upd.AddToAdjustList((SciNamespaceDeclaration) AlgUtil.Nth(file.childs, 0));
      }
    }

    internal void SetBodyText(string body_text) {
      using (IFileUpdater upd = file.GetUpdater()) {
        MethodNode implnd = GetImplementation();
        if (implnd != null) {
          // An implementation is assumed to have a body here; only its body text is replaced.
          upd.Replace(implnd.body.startLoc, implnd.body.endLoc, body_text);
        } else {
          int pos = NewNodeHelper.GetPositionForNewImpl((CompiledNode)NewParserHelper.Convert(upd.CompilationUnitNode));
          string methodNameInImplementation =  GetImplementationHeading();
          upd.Replace(pos, pos, methodNameInImplementation + "\n" + body_text);
          upd.AddToAdjustList((SciNamespaceDeclaration) AlgUtil.Nth(file.childs, 0));
        }
      }
    }

    internal bool HasBody() {
      MethodNode impl = GetImplementation();
      return impl != null;
    }

    internal void RemoveImplementation() {
      if (InUnitClass)
        return;

      using (IFileUpdater upd = file.GetUpdater()) {
        MethodNode nd = GetImplementation();
        if (nd != null) {
          upd.Replace(nd.startLoc, nd.endLoc, string.Empty);
          upd.AddToAdjustList((SciNamespaceDeclaration) AlgUtil.Nth(file.childs, 0));
        }
      }
    }

    public override SciCodeBlock GetBody() {
      MethodNode impl = GetImplementation();
      if (impl != null && impl.body != null) 
        return new MethodBodyBlock(file, this, impl, ContainingScope);
      return null;
    }
    
    protected override void SetBody(SciCodeBlock newBody) {
      SetBodyText(newBody.GetText());
    }

    void IProcFuncTransformable.TransformToFunction(string new_type) {
      using (IFileUpdater upd = file.GetUpdater()) {
        MethodNode nd = (MethodNode) NewParserHelper.Convert(upd.Get(this));
        MethodNode impl = GetImplementation();
        NewNodeHelper.TransformHeading(nd, "function", new_type, upd);
        if (impl != null && nd != impl) {
          NewNodeHelper.TransformHeading(impl, "function", new_type, upd);
        }
        upd.AddToAdjustList(this);
        FixChanged();
      }
    }

    void IProcFuncTransformable.TransformToProcedure() {
      using (IFileUpdater upd = file.GetUpdater()) {
        MethodNode nd = (MethodNode) NewParserHelper.Convert(upd.Get(this));
        MethodNode impl = GetImplementation();
        NewNodeHelper.TransformHeading(nd, "procedure", null, upd);
        if (impl != null && nd != impl) {
          NewNodeHelper.TransformHeading(impl, "procedure", null, upd);
        }
        upd.AddToAdjustList(this);
        FixChanged();
      }
    }

    object IHasAssociatedTypes.BeforeTypeChange() {
      return null;
    }

    void IHasAssociatedTypes.AdjustTypeText(object link, string newText) {
      using (IFileUpdater upd = file.GetUpdater()) {
        MethodNode nd = (MethodNode) NewParserHelper.Convert(upd.Get(this));
        MethodNode impl = GetImplementation();
        // Nothing is done without a separate implementation that has a return type.
        if (impl == null || impl.returnType == null || impl.returnType.returnType == null || impl == nd)
          return;
        upd.Replace(impl.returnType.returnType.startLoc, impl.returnType.returnType.endLoc, newText);
      }
    }

    bool IHasAssociatedTypes.SetReferenceName(SciElement element, INode obj, string newName, IUpdaterProvider up) {
      if (!element.SciProperties[SciProperty.Procedure]) {
        using (IFileUpdater upd = up.GetUpdater()) {
          Node nd = NewParserHelper.Convert(obj);
          upd.Replace(nd.startLoc, nd.endLoc, newName);
          string text = upd.FileText;
          MethodNode method = (MethodNode) NewParserHelper.Convert(upd.Get(this));
          int sig_start = method.returnType.returnType.startLoc;
          int sig_end = method.returnType.returnType.endLoc;
          // The new return-type text is spliced from the declaration's text with the reference
          // swapped for newName; the updater applies its replaces only when it is disposed, so
          // text, nd and the signature offsets all belong to the text before the rename.
          string new_signature = text.Substring(sig_start, nd.startLoc - sig_start) + newName + text.Substring(nd.endLoc, sig_end - nd.endLoc);
          MethodNode impl = GetImplementation();
          if (impl != null)
            upd.Replace(impl.returnType.returnType.startLoc, impl.returnType.returnType.endLoc, new_signature);
        }
      }
      return true;     
    }

    IEnumerable<SciReference> IHasAssociatedTypes.GetReferenceLinkedTo() {
      return System.Linq.Enumerable.Empty<SciReference>();
    }

    void SetParameterList(string text, IFileUpdater fu) {
      Node nd = NewParserHelper.Convert(fu.Get(this));
      MethodNode mn = (MethodNode) nd;
      MethodNode impl = GetImplementation();
      // The implementation is changed only when the declaration already has a parameter list; a
      // declaration without one is left as it is.
      if (mn.parms != null && mn.parms.kind != Node.Kind.Unknown) {
        fu.Replace(mn.parms.startLoc, mn.parms.endLoc, text);
        if (impl != null && impl != mn && impl.parms != null) {
          fu.Replace(impl.parms.startLoc, impl.parms.endLoc, text);
        }
      }
    }

    protected override SourceMethod.SourceParameterList ParameterList {
      get { return new DelphiSourceParameterList(this); }
    }

    /// <summary>
    /// A read-only code block over a compound statement; it offers no statements, elements or
    /// editing operations and always refuses paste, cut, replace and delete.
    /// </summary>
    class InClassBody : SciCodeBlock, SciScope, SciContainer, SciObject, com.elrevia.tg.sci.SciCodeBlock, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciObject {
      Elrevia.Delphi.CompoundStatement st;
      SourceFile file;
      SourceObjectBase owner;

      public InClassBody(SourceFile file, SourceObjectBase owner, Elrevia.Delphi.CompoundStatement st) {
        this.file = file;
        this.owner = owner;
        this.st = st;
      }

      public SciObject Owner {
        get {
          return owner;
        }
      }

      public IEnumerable Statements {
        get {
          return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
      }

      public IEnumerable DeclaredElements {
        get {
          return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
      }

      public bool IsDeleted {
        get {
          return false;
        }
      }

      public void VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor, int expressionKind) {
      }

      void SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor) {
      }

      public void VisitStatements(Elrevia.SCI.SciStatementVisitor visitor, int statementKind) {
      }

      void SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor) {
      }

      public void VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, SciElement referencedElement) {
      }

      void SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor) {
      }

      public bool CanPaste(SciObject obj, SciObject anchor, bool before) {
        return false;
      }
      
      public SciObject Paste(SciObject obj, SciObject anchor, bool before) {
        return null;
      }
      public IEnumerable Objects {
        get {
          return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }
      }
      public bool ReadOnly {
        get {
          return true;
        }
      }

      public SciTextPositions Positions {
        get {
          return new SciTextPositions(st.startLoc, st.endLoc);
        }
      }
      public SciObject Copy() {
        return null;
      }

      public SciScope ContainingScope {
        get {
          return ((SciObject)owner).ContainingScope;
        }
      }
      public SciFile ContainingFile {
        get {
          return this.file;
        }
      }

      public bool CanReplace(SciObject newObj) {
        return false;
      }

      public bool CanDelete() {
        return false;
      }

      public SciObject Replace(SciObject newObj) {
        return null;
      }

      public SciObject Cut() {
        return null;
      }

      public void Delete() {
      }

      public bool CanCut() {
        return false;
      }
      
      public SciUserData UserData {
        get {
          return null;
        }
      }

      public SciProject Project {
        get {
          return file.project;
        }
      }

      public string GetText() {
        using (IFileUpdater upd = file.GetUpdater()) {
          return upd.FileText.Substring(st.startLoc, st.endLoc - st.startLoc);
        }
      }

      public string Language {
        get {
          return "delphi";
        }
      }

      SciObject AsSciObject {
        get {
          return this;
        }
      }

      bool com.elrevia.tg.sci.SciObject.isReadOnly() {
        return AsSciObject.ReadOnly;
      }

      com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject() {
        return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
      }

      com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile() {
        return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
      }

      object com.elrevia.tg.sci.SciObject.getUserProperty(object key) {
        return AsSciObject.UserData[key];
      }

      com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject) {
        return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
      }

      com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope() {
        return (com.elrevia.tg.sci.SciScope) AsSciObject.ContainingScope;
      }

      bool com.elrevia.tg.sci.SciObject.canDelete() {
        return AsSciObject.CanDelete();
      }

      void com.elrevia.tg.sci.SciObject.delete() {
        AsSciObject.Delete();
      }

      void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value) {
        AsSciObject.UserData[key] = value;
      }

      bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject) {
        return AsSciObject.CanReplace((SciObject)newObject);
      }

      com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy() {
        return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
      }

      bool com.elrevia.tg.sci.SciObject.canCut() {
        return AsSciObject.CanCut();
      }

      com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions() {
        return new JTextPositions(AsSciObject.Positions);
      }

      com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut() {
        return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
      }

      string com.elrevia.tg.sci.SciObject.getText() {
        return AsSciObject.GetText();
      }

      string com.elrevia.tg.sci.SciObject.getLanguage() {
        return AsSciObject.Language;
      }

      private SciContainer AsSciContainer {
        get {
          return this;
        }
      }

      com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
        return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)@object, (SciObject)anchor, before);
      }

      bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before) {
        return AsSciContainer.CanPaste((SciObject)@object, (SciObject)anchor, before);
      }

      com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects() {
        return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
      }

      private SciScope AsSciScope {
        get {
          return this;
        }
      }

      bool com.elrevia.tg.sci.SciScope.isDeleted() {
        return AsSciScope.IsDeleted;
      }

      com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements() {
        return new SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
      }

      void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        AsSciScope.VisitReferences(proxy.ReferenceVisitor, (SciElement)referencedElement);
      }

      void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
        ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
        AsSciScope.VisitReferences(proxy.ReferenceVisitor);
      }

      void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind) {
        throw new Exception("The method or operation is not implemented.");
      }

      void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor) {
        throw new Exception("The method or operation is not implemented.");
      }

      void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind) {
        throw new Exception("The method or operation is not implemented.");
      }

      void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor) {
        throw new Exception("The method or operation is not implemented.");
      }

      private SciCodeBlock AsSciCodeBlock {
        get {
          return this;
        }
      }

      com.elrevia.tg.sci.enums.SciStatementEnumeration com.elrevia.tg.sci.SciCodeBlock.statements() {
        return new SciStatementEnumerationAdapter(AsSciCodeBlock.Statements);
      }

      com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciCodeBlock.getOwner() {
        return (com.elrevia.tg.sci.SciObject)AsSciCodeBlock.Owner;
      }
    }

    protected class DelphiSourceParameterList : SourceParameterList {
      internal DelphiSourceParameterList(DelphiMethod method):base(method) {
      }

      protected override void SetText(string newText) {
        // Forward declarations for the parameter types are inserted before the list text is
        // replaced.
        TypeBuilder.InsertForwardsForParameters((DelphiMethod)Owner, newText);
        using (IFileUpdater upd = Owner.file.GetUpdater()) {
          ((DelphiMethod)Owner).SetParameterList((newText == null || newText.Length == 0) ? string.Empty : '(' + newText + ')', upd);
          upd.AddToAdjustList(Owner);
          Owner.FixChanged();
        }
      }

      protected override void doPaste(SourceParameter obj, int pos, bool before) {	
        DelphiMethod dm = (DelphiMethod)Owner;
        string oldSignature = dm.ParametersSignature;
        using (IFileUpdater upd = Owner.file.GetUpdater()) {
          base.doPaste(obj, pos, before);
          MethodNode nd = (MethodNode) NewParserHelper.Convert(upd.Get(Owner));
          // The implementation is looked up with the signature captured before base.doPaste,
          // because its heading still carries the old parameter list at this point.
          MethodNode impl = dm.GetImplementation(dm.ImplementationName, oldSignature);
          if (impl != null) {
            // A method whose declaration is also its implementation, or whose implementation has
            // no parameter list, gets no separate paste here.
            if (impl.parms == null || impl == nd || impl.parms.kind == Node.Kind.Unknown) //Inner function vs empty params.
              return;
            string src = obj.GetTextToPaste(SciElementKind.Other);
            INode destinationNode = NewParserHelper.Convert(impl);
            INode anchor = null;
            if (pos >= 0) {
              IEnumerable parms = File.Helper.ChildPerformer.Parameters(destinationNode);
              anchor = (INode)AlgUtil.Nth(parms, pos);
            }
            File.Helper.Write.PasteParameter(NewParserHelper.Convert(impl), src, anchor, before, upd);
          }
        }
      }
    }
  }
}
