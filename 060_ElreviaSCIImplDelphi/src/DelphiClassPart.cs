using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using nh = Elrevia.SCI.Impl.Delphi.NewNodeHelper;
using ph = Elrevia.SCI.Impl.Delphi.NewParserHelper;
using br = Elrevia.Delphi;
using __com_elrevia_tg_sci__ = com.elrevia.tg.sci;



namespace Elrevia.SCI.Impl.Delphi
{
  #region Class ClassPart

  [Serializable] internal class DelphiClassPart : SourceClassPart
  {
    #region Constructor ClassPart

    /// Constructor for ClassPart.
    internal DelphiClassPart(SciElementKind kind, SourceFile file, SourceObject owner) :
      base(kind, file, owner)
    {}
    #endregion

    #region Method GetConstraints

    public override IEnumerable<SciTemplateParameterConstraint> GetConstraints()
    {
      // The iterator holds the updater open until enumeration finishes or the enumerator is
      // disposed.
      using (IFileUpdater fu = file.GetUpdater())
      {
        br.Node node = ph.Convert(fu.Get(this));
        if (node.GenericParms == null)
          yield break;
        foreach (br.Node p in node.GenericParms)
        {
          br.TypeParamNode pn = p as br.TypeParamNode;
          if (pn == null || pn.constraints == null)
            continue;
          // Only TypeParamNodes whose constraints are non-null reach this point. Any other node in
          // GenericParms is skipped.
          foreach (br.TypeParameterItemNode c in (br.TypeParamNode)p)
            yield return new DelphiTemplateParameterConstraint(pn, c, file, this);
        }
      }
    }
    #endregion

    #region Method SetTemplateParametersText

    protected override void SetTemplateParametersText(string/*!*/value)
    {
      using (IFileUpdater fu = file.GetUpdater())
      {
        br.Node node = ph.Convert(fu.Get(this));
        br.NamedNode nn = (br.NamedNode)node;
        if (nn.GenericParms == null)
        {
          if (value.Length > 0)
          {
            // With no generic list yet, the list is inserted right after the class name. An empty
            // value leaves the text unchanged.
            fu.Replace(nn.name.endLoc, nn.name.endLoc, "<" + value + ">");
          }
        }
        else
        {
          // An existing list is replaced in place. An empty value deletes the brackets entirely
          // rather than leaving "<>".
          if (value.Length > 0)
            fu.Replace(nn.GenericParms.startLoc, nn.GenericParms.endLoc, 
              "<" + value + ">");
          else
            fu.Replace(nn.GenericParms.startLoc, nn.GenericParms.endLoc, "");
        }
        fu.AddToAdjustList(this);
      }
    }
    #endregion


    #region Method CloneTo

    public sealed override SourceObject CloneTo(SourceFile/*!*/file, SourceObject owner)
    {
      DelphiClassPart clone = new DelphiClassPart(kind, file, owner);
      CloneTo(clone);
      CloneChildsTo(clone, file);
      return clone;
    }
    #endregion

    #region Method doDelete

    protected override void doDelete()
    {
      using (IFileUpdater fu = file.GetUpdater())
      {
        br.Node node = ph.Convert(fu.Get(this));
        
        br.SectionNode section;
        if (node is br.AggregateNode)
          section = ((br.AggregateNode)node).typeSection;
        else
          section = ((br.EnumNode)node).typeSection;

        //See if we should remove section and all forwards since the
        //class', excluding the ones that looks like forwards, is the only declaration ofthe section
        bool removeSection = false;
        if (section != null)
        {
          removeSection = true;
          foreach (br.Node typeNode in section.nodes)
          {
            if (typeNode != node)
            {
              if (!(typeNode is br.AggregateNode) || !AggregateNode_Helper.forvard((br.AggregateNode)typeNode))
              {
                removeSection = false;
                break;
              }
            }
          }
        }

        if (removeSection)
        {
          // Let's remove the whole section.
          fu.Replace(section.startLoc, section.endLoc, String.Empty);
        }
        else
        {
          fu.Replace(node.startLoc, node.endLoc, String.Empty);
        }

        //remove possibly existing method implementations
        string prefix = ImplementationClassPrefix + ".";

        // Implementations are matched by the dotted prefix of the class, including its owners,
        // plus ".". Nested class methods, for example "TOuter.TInner.Foo", are therefore removed
        // together with TInner.
        foreach (br.MethodNode m in nh.GetMethodImplementations((br.CompiledNode)ph.Convert(fu.CompilationUnitNode), null))
        {
          string mname = Elrevia.Delphi.Node.NameOf(m.name);
          if (String.Compare(mname, 0, prefix, 0, prefix.Length, true) == 0)
            nh.DeleteNode(m, fu);
        }

        // Remove possibly existing forwards
        if (!removeSection)
          ForwardHelper.RemoveForwards(GetCorrespondingClass(), fu);
        fu.AddToAdjustList((SciObject)ContainingScope); 
        fu.AddToAdjustList(file);
      }

    }
    #endregion


    #region Method GetTextToPaste

    /// Gets the Delphi specific copy text for a class part.
    /// 
    public override string GetTextToPaste(SciElementKind destContainerkind)
    {
      // The pasted class text is prefixed with a type keyword, so it forms its own type section at
      // the destination.
      return "type\n" + base.GetTextToPaste(destContainerkind);
    }

    #endregion

    #region Method CopyElement

    /// copy class and its implementations (the classic way)
    protected override SourceClassPart CopyElement()
    {
      SourceClassPart copy = base.CopyElement();
      ((DelphiClassPart)copy).PasteImplementations(this);
      return copy;
    }

    #endregion

    #region ClassLink

    internal SciReference ClassLink
    {
      get
      {
        return new ClassLinkReference(this);
      }
    }
    #endregion

    #region ClassLinkReference class

    /// Represents a reference to a class
    internal class ClassLinkReference : SourceLightObject, SciReference, com.elrevia.tg.sci.SciReference
    {
      #region Constructor SourceClassLinkReference

      public ClassLinkReference(DelphiClassPart referencing) : base(referencing.file, referencing)
      {
        cl = referencing;
      }
      #endregion

      #region cl, ForNode

      private SourceClassPart cl;
      internal br.Node ForNode
      {
        get
        {
          using (IFileUpdater fu = file.GetUpdater())
          {
            br.Node node = ph.Convert(fu.Get(cl));
            // Class nodes expose their forward type id, and "class of" nodes expose the named
            // type. Any other kind yields null, so positions fall back to (0,0) and setting the
            // text does nothing.
            if (node.kind == br.Node.Kind.Class)
              return ((br.ClassNode)node).forTypeId;
            if (node.kind == br.Node.Kind.ClassOf)
              return ((br.ClassOfNode)node).typeName;
            else
              return null;
          }
        }
      }
      #endregion

      #region Method GetPositions
      public override SciTextPositions GetPositions()
      {
        br.Node n = ForNode;
        if (n != null)
          return new SciTextPositions(n.startLoc, n.endLoc);
        else
          return new SciTextPositions(0,0);
      }
      #endregion

      #region Method __com_elrevia_tg_sci__.SciReference.Owner
      public SciObject Owner { get { return cl; } }
      #endregion  

      #region Method __com_elrevia_tg_sci__.SciReference.ReferencedElement
      public virtual SciElement ReferencedElement
      {
        get
        {
          string text = ReferenceText;
          if (text.Length > 0)
            return Resolver.ResolveInheritance(ReferenceText, cl, -1);
          else
            return null;  
        }

        set
        {
          SciClass value_class = value as SciClass;
          // When the target class is in another file, an import is ensured before the reference
          // text is written.
          if (this.file != null && value_class != null && value_class.ContainingFile != file)
            ForwardHelper.EnsureImport(file, value_class);
          string value1 = value.QualifiedName;
          // The short name is written only when resolving it from this class gives back the same
          // element. Otherwise the qualified name is kept, to avoid binding to a different class.
          if (Resolver.ResolveInheritance(value.Name, cl, -1) == value)
            value1 = value.Name;
          ReferenceText = value1;
        }
      }
      #endregion

      #region Method __com_elrevia_tg_sci__.SciReference.CanSetReferencedElement

      public virtual bool CanSetReferencedElement(SciElement element)
      {
        return element is SciClass;
      }
      #endregion

      #region Method __com_elrevia_tg_sci__.SciReference.ReferenceText

      public virtual string ReferenceText
      {
        get
        {
          return GetText();
        }

        set
        {
          if (!CanSetReferenceText(value))
            return;
          using (IFileUpdater fu = file.GetUpdater())
          {
            br.Node node = ForNode;
            if (node != null)
              fu.Replace(node.startLoc, node.endLoc, value);
          }
        }
      }
      #endregion

      #region Method __com_elrevia_tg_sci__.SciReference.CanSetReferenceText

      public virtual bool CanSetReferenceText(string text)
      {
        return ph.IsValidQualifiedId(text);
      }
      #endregion

      #region __com_elrevia_tg_sci__.SciReference interface

      private SciReference AsSciReference
      {
        get
        {
          return this;
        }
      }

      __com_elrevia_tg_sci__.SciElement __com_elrevia_tg_sci__.SciReference.getReferencedElement()
        {
            return (__com_elrevia_tg_sci__.SciElement)AsSciReference.ReferencedElement;
        }

      void __com_elrevia_tg_sci__.SciReference.setReferencedElement(__com_elrevia_tg_sci__.SciElement element)
      {
        AsSciReference.ReferencedElement = (SciElement)element;
      }

      bool __com_elrevia_tg_sci__.SciReference.canSetReferencedElement(__com_elrevia_tg_sci__.SciElement element)
      {
        return AsSciReference.CanSetReferencedElement((SciElement)element);
      }

      string __com_elrevia_tg_sci__.SciReference.getReferenceText()
      {
        return AsSciReference.ReferenceText;
      }

      void __com_elrevia_tg_sci__.SciReference.setReferenceText(string text)
      {
        AsSciReference.ReferenceText = text;
      }

      bool __com_elrevia_tg_sci__.SciReference.canSetReferenceText(string text)
      {
        return AsSciReference.CanSetReferenceText(text);
      }

      __com_elrevia_tg_sci__.SciObject __com_elrevia_tg_sci__.SciReference.getOwner()
      {
        return (__com_elrevia_tg_sci__.SciObject)AsSciReference.Owner;
      }
      #endregion
    }



    #endregion

    #region Method Visit

    protected override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly)
    {
      base.Visit(visitor, inDelarationsOnly);

      // The class link is only visited for forwardable or forward class parts.
      if (HaveProperty(modifiers, SciProperty.Forward)
        || HaveProperty(modifiers, SciProperty.Forward))
      {
        visitor(ClassLink);
      }
    }
    #endregion

    #region Method PasteImplementations

    internal void PasteImplementations(DelphiClassPart/*!*/ original)
    {
      using (IFileUpdater fu = file.GetUpdater())
      {
        
        
        // The insertion point is computed once, before anything is inserted. All copied
        // implementations are then written there in a single replace.
        int position =  NewNodeHelper.GetPositionForNewImpl((br.CompiledNode)ph.Convert(fu.CompilationUnitNode));

        StringBuilder sb = new StringBuilder();
        
        string prefix = original.ImplementationClassPrefix + ".";
        string cloneprefix = ImplementationClassPrefix;

        br.CompiledNode originalRootNode = null;
        string originalFileText;
        // The original class may live in another file, so its root node and text are read through
        // that file's own updater. They are captured before the clone's file is edited, so the
        // offsets stay consistent with the text they index.
        using (IFileUpdater ofu = original.file.GetUpdater())
        {
          originalRootNode = (br.CompiledNode)ph.Convert(ofu.CompilationUnitNode);
          originalFileText = ofu.FileText;
        }

        foreach (br.MethodNode m in NewNodeHelper.GetMethodImplementations(originalRootNode, null) )
        {
          string methodName = br.Node.NameOf(m.name);
          // The comparison is case-insensitive because Object Pascal identifiers are
          // case-insensitive. Because the prefix includes the trailing dot, "TA.Run" matches "TA."
          // but "TAB.Run" does not.
          if (String.Compare(methodName, 0, prefix, 0, prefix.Length, true) == 0 )
          {
            // Rebuilds each matching implementation from the original file text in three slices:
            // the text before the method name, the renamed name, then everything after the name up
            // to the method end. Only the name is rewritten, so the header, parameters and body
            // are copied verbatim.
            sb.Append(originalFileText, m.startLoc, m.name.startLoc - m.startLoc);
            sb.Append(cloneprefix);
            // Keeps the dot that ends the original prefix. With prefix "TA." (length 3) and method
            // "TA.Run", this copies from index 2, giving ".Run", so the result is cloneprefix +
            // ".Run".
            sb.Append(methodName, prefix.Length - 1, methodName.Length - prefix.Length + 1);
            sb.Append(originalFileText, m.name.endLoc, m.endLoc - m.name.endLoc);
            sb.Append('\n');
          }
        }
        

        fu.Replace(position, position, sb.ToString());
        fu.AddToAdjustList(file);
      }
    }

    #endregion  

    #region Class DelphiClassPart

    #region Method TryRenameFile

    protected override void TryRenameFile(string newName)
    {}
    #endregion


    #region SetName

    public override void SetName(string/*!*/ new_name)
    {
      string oldName = this.GetName();
      string prefix = ImplementationClassPrefix; 

      using (IFileUpdater fu = file.GetUpdater())
      {
        base.SetName(new_name);
        
        // rename in method implementation
        foreach (br.MethodNode m in NewNodeHelper.GetMethodImplementations((br.CompiledNode)ph.Convert(fu.CompilationUnitNode), null))
        {
          string methodName = br.Node.NameOf(m.name);
          // The prefix is taken before the base rename, and it has no trailing dot. Any
          // implementation whose name starts with it plus "." case-insensitively gets its last
          // class segment replaced by the new name, for example prefix "TA", "TA.Run" with new
          // name "TB" gives "TB.Run".
          if (String.Compare(methodName, 0, prefix + ".", 0, prefix.Length + 1, true) == 0)
          {
            methodName = prefix.Substring(0, prefix.Length - oldName.Length) + new_name + methodName.Substring(prefix.Length);
            file.project.Helper.Write.SetName(ph.Convert(m), methodName, fu);
          }
        }

        // rename in forwards
        string clauseoldname = oldName;
        // Only the first forward whose signature matches the old name is renamed. The loop stops
        // after it.
        foreach (SciObject obj in ContainingScope.Objects)
        {
          if (obj is DelphiForward && DelphiProject.GetNameComparer()(clauseoldname, ((DelphiForward)obj).Signature))
          {
            ((DelphiForward)obj).ProcessRename(new_name);
            fu.AddToAdjustList((SciObject)ContainingScope);
            break;
          }
        }
      }
    }

    #endregion

    #region ImplementationClassPrefix

    /// This is the class name used in implementation section of the current class
    /// All but the last name in the dotted name form
    internal string ImplementationClassPrefix
    {
      get
      {
        string retv = GetName();
        // Walks outward through enclosing Delphi class parts. For class C nested in B nested in A,
        // the result is "A.B.C". The walk stops at the first owner that is not a DelphiClassPart.
        for (DelphiClassPart owner = Owner as DelphiClassPart; owner != null; owner = owner.Owner as DelphiClassPart)
          retv = owner.GetName() + "." + retv;

        return retv;
      }
    }
    #endregion
    #region Method CanPaste

    protected override bool CanPaste(SciElement/*!*/ pe)
    {
      bool retv = base.CanPaste(pe);
      if (pe.Kind == SciElementKind.Namespace)
        return false;
      // A forward declaration has no body, so nothing may be pasted into it. A forwardable part
      // only rejects nested classes and typedefs.
      if (HaveProperty(modifiers, SciProperty.Forward))
        return false; // a class forward can't have a member pasted in!
      if (HaveProperty(modifiers, SciProperty.Forward))
      {
        if (pe is SciClass || pe is SciTypeDef)
          return false;
      }

      // check dup members in properties
      if (retv && pe is SciMember && pe.SciProperties[SciProperty.Propertied])
      {
        SciMember source = (SciMember) pe;
        foreach (SciMember member in ((SciClass)this).Members)
        {
          if (member.SciProperties[SciProperty.Propertied] && String.Compare(member.Signature, source.Signature, true) == 0)
            return false;
        }
      }
      return retv;
    }
    #endregion

    #region Method Paste

    /// Pastes pe into the current delphi class part.
    protected override SourceObject/*!*/ Paste(SciObject obj, SciObject anchor, bool before)
    {
      if (kind == SciElementKind.Enum)
      {
        using (IFileUpdater fu = file.GetUpdater())
        {
          br.EnumNode enodef = (br.EnumNode)ph.Convert(fu.Get(this));

          // add a copy of the member as a constant at the end of the enum list
          SourceElement copy = obj.Copy() as SourceElement;
          copy.resolveColision(this);

          // Members coming from another enum keep their own paste text. Members from other kinds
          // contribute only their name as a constant.
          string text = ((SciMember)obj).ContainingClass.Kind == SciElementKind.Enum ?
            ((SourceObjectBase)copy).GetTextToPaste(kind) : ((SciElement)copy).Name;

          // When constants already exist, a separator comma is prepended. The text is appended at
          // the end of the member list.
          if (enodef.enums != null)
            text = ", " + text;

          SourceField toPaste = (SourceField) ((SourceElement)obj).CloneTo(file, this);
          
          int pos = enodef.membersEnd;
          fu.Replace(pos, pos, text);

          childs.Add(toPaste);
          if (toPaste != null)
            fu.AddToAdjustList(toPaste);


          return toPaste;
        }
      }

      //we are copying a C# member into a Delphi class part or 
      //copying links.
      if (obj is SourceElement)
      {
        SourceElement copy = obj.Copy() as SourceElement;
        copy.resolveColision(this);

        SourceElement toPaste;
        if (obj is SourceMember)
        {
          toPaste = PasteMember((SourceMember)copy, (SourceObject)anchor);
        }
        else
        {
          string text = ((SourceObjectBase)copy).GetTextToPaste(kind);
            using (IFileUpdater fu = file.GetUpdater())
            {
              toPaste = (SourceElement)copy.CloneTo(file, this);
              br.AggregateNode node = (br.AggregateNode)ph.Convert(fu.Get(this));
              SciProperty vis = DelphiStrings.ExtractVisibilityPrefix(ref text);
              // With no anchor, position 0 is passed. Otherwise the anchor's start or end offset
              // is used, depending on before.
              int anchorp = anchor == null ? 0 : before ? anchor.Positions.StartOffset : anchor.Positions.EndOffset;
              if (kind != SciElementKind.TypeDef)
              {
                  int p = nh.InsertMember(text, node, vis, fu, null, before, anchorp);
                  childs.InsertAtPos(p, toPaste);
              }
              else
              {
                  // typedefs are inserted after
                  int p;
                  if (before)
                      p = AggregateNode_Helper.start_body_position(node);
                  else
                      p = AggregateNode_Helper.EndClassPastePosition(node);
                  fu.Replace(p, p, "\n" + text + "\n");
                  childs.InsertAtPos(p, toPaste);
              }
              if (toPaste is SourceMember)
                  fu.AddToAdjustList((SourceMember)toPaste);
            }
        }

        // first fix the missing accessors
        if (toPaste != null && toPaste.Kind == SciElementKind.Property)
          ((DelphiProperty)toPaste).accessorsPasted = false;

        if (toPaste != null)
        {
          switch (toPaste.Kind)
          {
            case SciElementKind.Method:
#if SCI_OTHER_VERSION_NAMES
            case SciElementKind.Method:
#endif
#if SCI_OTHER_VERSION_NAMES
            case SciElementKind.Method:
#endif
            // a constructor and a destructor are their own kinds here, with their headings in GetImplementationHeading
            case SciElementKind.Constructor:
            case SciElementKind.Destructor:
              ((DelphiMethod)toPaste).PasteImplementation((DelphiMethod)copy);
              break;
            case SciElementKind.Property:
              ((DelphiProperty)toPaste).PasteAccessors((DelphiProperty)obj);
              break;
          }
        }

        // now synchronize all reference pointers!
        if (toPaste != null)
        {
          new ReferenceUpdater().SynchronizeReferences(copy, toPaste); 
          toPaste.FixAdded();
        }
        return toPaste;
      }
      else
      {
        // We have been requested to paste a non-selement
        // this can happen for instance if we paste a
        // class part from another file. We therefore
        // don't copy the Scope but create a new 
        // individual One for the target file
        SourceClassPart scope = obj.Copy() as SourceClassPart;
        string text = ((SourceObjectBase)scope).GetTextToPaste(kind);
        SourceClassPart toPaste;
        using (IFileUpdater fu = file.GetUpdater())
        {
          toPaste = (SourceClassPart) ((SourceObject)scope).CloneTo(file, this);
          br.AggregateNode node = ph.Convert(fu.Get(this)) as br.AggregateNode;
            SciProperty vis = DelphiStrings.ExtractVisibilityPrefix(ref text);
            int anchorp = anchor == null ? 0 : before ? anchor.Positions.StartOffset : anchor.Positions.EndOffset;
          if (kind != SciElementKind.TypeDef)
          {
            int p = nh.InsertMember(text, node, vis, fu, null, before, anchorp);
              childs.InsertAtPos(p, toPaste);
          }
          else
          {
              // typedefs are inserted after
              int p;
            if (before)
              p = AggregateNode_Helper.start_body_position(node);
            else
              p = AggregateNode_Helper.EndClassPastePosition(node);
            fu.Replace(p, p, "\n" + text + "\n");
              childs.InsertAtPos(p, toPaste);
          }


        }
        // paste all implementations
        if (toPaste != null)
        {
          switch (toPaste.kind)
          {
            case SciElementKind.Class:
            case SciElementKind.Interface:
              ((DelphiClassPart)toPaste).PasteImplementations((DelphiClassPart)obj);
              break;
          }
        }
        return toPaste;
      }
    }
    #endregion

    #region Method PasteMember

    private SourceMember PasteMember(SourceMember member, SourceObject anchor)
    {
      if (anchor == null)
        return PasteMember(member);
      else
        return PasteMemberBefore(member, anchor);
    }
    #endregion

    #region Method PasteMember(SourceMember member)

    private SourceMember PasteMember(SourceMember member)
    {
      using (IFileUpdater fu = file.GetUpdater())
      {
        br.AggregateNode node = (br.AggregateNode)ph.Convert(fu.Get(this));

        string text = ((SourceObjectBase)member).GetTextToPaste(kind);
          SciProperty vis = SciProperty.Public;

          // The first visibility flag set on the member wins, in the order of v. Public is the
          // default when none is set.
          foreach (SciProperty p in v)
              if (((SciElement)member).SciProperties[p])
              {
                  vis = p;
                  break;
              }
            

          if (((SourceElement)member).Kind == SciElementKind.Field)
              text = "\nvar " + text;
        if (kind != SciElementKind.TypeDef)
        {
          //append changes to the formatting
          br.ClassSectionNode last = (br.ClassSectionNode)AlgUtil.Last(node.members);
          // A visibility keyword is emitted only when the last class section's visibility differs
          // from the member's, or when no section exists.
          if (last == null || nh.Visibility2Property(last.visibility) != vis)
            text = DelphiStrings.GetPropertyText(vis, true, member is SourceField) + " " + text;

        }

        int pos = AggregateNode_Helper.EndClassPastePosition(node);
        fu.Replace(pos, pos, " " + text + "\n");
        SourceMember toPaste = (SourceMember)member.CloneTo(file, this);
        childs.Add(toPaste);
        fu.AddToAdjustList(toPaste);  

        return toPaste;
      }
    }
      static SciProperty[] v = new SciProperty[] { SciProperty.Public,
          SciProperty.Private, SciProperty.Protected,
          SciProperty.Published, SciProperty.Automated, SciProperty.Strict };
    #endregion



    #region Method PasteMemberBefore

    private SourceMember PasteMemberBefore(SourceMember member, SourceObject anchor)
    {
      // Members cannot be anchored before a nested class, so null is returned and nothing is
      // inserted.
      if (anchor is SciClass)
        return null;

      using (IFileUpdater fu = file.GetUpdater())
      {
        //finding anchor starting position
          br.Node node = ph.Convert(fu.Get(anchor));
          br.AggregateNode agg = (br.AggregateNode)ph.Convert(fu.Get(this));
          string text = ((SourceObjectBase)member).GetTextToPaste(kind);
          SciProperty vis = SciProperty.Public;

          foreach (SciProperty p in v)
              if (((SciElement)member).SciProperties[p])
              {
                  vis = p;
                  break;
              }

          if (((SourceElement)member).Kind == SciElementKind.Field
              && ! (anchor is SourceField))
              text = "\nvar " + text;

          if (kind != SciElementKind.TypeDef)
          {
              //append changes to the formatting
              br.ClassSectionNode section = AggregateNode_Helper.GetClassSection(node, agg);
              // When the visibilities differ, the member is wrapped in its own visibility and then
              // the section's visibility is reopened. This keeps the anchor and the members after
              // it in their original section.
              if (nh.Visibility2Property(section.visibility) != vis)
                  text = DelphiStrings.GetPropertyText(vis, true, member is SourceField) + " " + text
            + "\n" + DelphiStrings.GetPropertyText(nh.Visibility2Property(section.visibility), true, anchor is SourceField) + " ";
          }
          // regular insert
          int pos = node.startLoc;
          fu.Replace(pos, pos, text);
          SourceMember toPaste = (SourceMember)member.CloneTo(file, this);
          // where should we place it?
          int po = childs.Find(anchor);
          // The child is inserted at the anchor's index, so model order matches text order.
          childs.Insert(po, toPaste);
        

        fu.AddToAdjustList(toPaste);  

        return toPaste;
      }
    }
    #endregion

    #region Method GetReadible

    public override SciPropertiesAsFlags/*!*/ GetReadible()
    {
      // These are bit flags indexed by enum value. Only GlobalPrefixable and Localprefix are also
      // writable.
      return (SciPropertiesAsFlags) (
        (1L << (int) SciProperty.Public) |
        (1L << (int) SciProperty.Protected) |
        (1L << (int) SciProperty.GlobalPrefixable) |
        (1L << (int) SciProperty.LocalPrefix) |
        (1L << (int) SciProperty.Forward) |
        (1L << (int) SciProperty.Forward)
        );
    }
    #endregion

    #region Method GetWritable

    public override SciPropertiesAsFlags GetWritable()
    {
      return (SciPropertiesAsFlags) (
        (1L << (int) SciProperty.GlobalPrefixable) |
        (1L << (int) SciProperty.LocalPrefix)
        );
    }
    #endregion

    #region Method doCanSetProperty

    public override bool doCanSetProperty(SciProperty p)
    {
      // for now we don't support both Local and Global, which doesn't 
      // make any sense at all!
      if ((p == SciProperty.LocalPrefix && HaveProperty(modifiers, SciProperty.GlobalPrefixable))
        || (p == SciProperty.GlobalPrefixable && HaveProperty(modifiers, SciProperty.LocalPrefix)))
        return false;
      return true;
    }
    #endregion

    #region Method doCanClearProperty

    public override bool doCanClearProperty(SciProperty p)
    {
      return true;
    }
    #endregion

    #region Method doSetProperty

    public override void doSetProperty(SciProperty p)
        {

            using (IFileUpdater fu = file.GetUpdater())
            {
                br.Node node = ph.Convert(fu.Get(this));
                switch (p)
                {
                    case SciProperty.GlobalPrefixable:
                    case SciProperty.LocalPrefix:
                        nh.InsertProperty((br.NamedNode)node, p, file.project.Helper, fu);
                        break;
                }
            }
        }
    #endregion

    #region Method doClearProperty

    public override void doClearProperty(SciProperty p)
        {
            using (IFileUpdater fu = file.GetUpdater())
            {
                br.Node node = ph.Convert(fu.Get(this));
                switch (p)
                {
                    case SciProperty.GlobalPrefixable:
                    case SciProperty.LocalPrefix:
                        nh.ClearProperty((br.NamedNode)node, p, fu);
                        break;
                }
            }
        }
    #endregion
    #region Method PasteInheritance

        protected override SciInheritance PasteInheritance(SciObject obj, SciObject anchor, bool before, bool isImplements)
    {
      SourceInheritance source = obj as SourceInheritance;
      if (source == null)
        return null;

      // Check for "missing" import!
      SciClass found = NewResolver.ResolveInheritance(source);
      if (found != null && found.ContainingFile != file)
        ForwardHelper.EnsureImport(file, found);

          // A Delphi class lists its root class first among its ancestors. Before an interface is
          // added, the project's root object is pasted into the extends list.
          if (isImplements && kind == SciElementKind.Class)
          {
              // Implements is not supported in Delphi.
              // In Delphi the first class in the class list is the root class instead 
              // Example: class (tobject, iinterface)
              // we add the root to the class, tricky :-) 
              SciInheritance parentInherit = ((SciProject)file.project).GetFactory().NewInheritance();
              parentInherit.ReferenceText = DelphiStrings.GetRootObjectName((DelphiProject)file.project);
              ((SciClass)GetCorrespondingClass()).ExtendsList.Paste(parentInherit, null, false);
          }

      SciInheritance added = base.PasteInheritance(obj, anchor, before, isImplements);

          //if inherit from class, make sure there is a forward declared above us 
          if (added != null)
          {
              // An inherited class must be declared above this one. The helper ensures a
              // declaration exists beneath the parent.
              SciElement el = added.ReferencedElement;
              if (el != null && el is SciClass)
                  ForwardHelper.EnsureDeclarationBeneath((SciClass)el, this);
          }
          return added;
    }
    #endregion
    internal int DeclarationPosition
    {
      get
      {
        String name = GetName();
        // A matching forward, compared case-insensitively, gives the earliest declaration point.
        // Otherwise the class's own start offset is used.
        foreach (SciObject sciObject in ContainingScope.Objects)
          if (sciObject is DelphiForward && String.Compare(name, ((DelphiForward)sciObject).Signature, true) == 0)
            return sciObject.Positions.StartOffset;

        return GetPositions().StartOffset;
      }
    }

    #endregion
  }

  #endregion 
}
