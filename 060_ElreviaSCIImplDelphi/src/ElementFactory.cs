/*
 * Builds the Delphi source-model objects for parsed nodes and expressions. CreateElement asks the
 * project helper for a node's kind, creates the matching Delphi object and then binds the node to
 * it with AdjustNode. The other Create methods do the same for parameters, generic parameters,
 * inheritance, accessors, source files and classes. CreateNamespaceDeclaration creates a namespace
 * together with its unit class and registers both with the file updater. CreateExpression turns an
 * unresolved node into an expression, either through the project's deep-node helper or, failing
 * that, as raw text cut from the file.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Studio.Delphi;
using Elrevia.Studio.Delphi.STAPI;

using It = Elrevia.SCI;
using SCI = Elrevia.SCI;
using SCIFactory = Elrevia.SCI.Impl.Delphi.DeepObjects.Factories.DelphiExpressionFactory;
using TWO = Elrevia.Together.OpenAPI3;

namespace Elrevia.SCI.Impl.Delphi
{
    /// <summary>
    /// CreateSourceFile, CreateClass and CreateGenericParam are implemented explicitly, so they can
    /// only be called through an IElementFactory reference and not through an ElementFactory
    /// variable.
    /// </summary>
    class ElementFactory : Elrevia.SCI.Impl.Common.IElementFactory
    {
        #region IElementFactory Members
        public SCI.Impl.Common.Source.SourceObject CreateElement(SCI.Impl.Common.INode node, SCI.Impl.Common.Source.SourceFile file, SCI.Impl.Common.Source.SourceObject owner)
        {
            SCI.Impl.Common.Helper helper = file.project.Helper;
            SCI.Impl.Common.Source.SourceObject result;
            // The kind alone picks the class to build. DelphiClassPart and DelphiMethod also
            // receive the kind, so one class serves several kinds; for example, an Interface node
            // yields a DelphiClassPart constructed with SciElementKind.Interface.
            SCI.SciElementKind k = helper.Identification.GetKind(node);
            switch (k)
            {
                case SCI.SciElementKind.Namespace:
                {
                    result = new Elrevia.SCI.Impl.Delphi.DelphiNamespaceDeclaration(file, owner);
                    break;
                }
                case SCI.SciElementKind.Class:
                case SCI.SciElementKind.Interface:
                case SCI.SciElementKind.Enum:
                case SCI.SciElementKind.Struct:
                {
                  result = new DelphiClassPart(k, file, owner);
                  break;
                }
                case SCI.SciElementKind.UnitClass:
                {
                    result = new DelphiUnitClass(file, owner);
                    break;
                }
                case SCI.SciElementKind.Constructor:
                case SCI.SciElementKind.Method:
                case SCI.SciElementKind.Procedure:
                {
                    result = new DelphiMethod(k, file, owner);
                    break;
                }
                case SCI.SciElementKind.Field:
                {
                    result = new DelphiField(file, owner);
                    break;
                }
                case SCI.SciElementKind.Property:
                {
                    result = new DelphiProperty(file, owner);
                    break;
                }
                case SCI.SciElementKind.Event:
                {
                    result = new DelphiEvent(file, owner);
                    break;
                }
                case SCI.SciElementKind.TypeDef:
                {
                    result = new DelphiTypedef(file, owner);
                    break;
                }
                case SCI.SciElementKind.Delegate:
                {
                    result = new DelphiDelegate(file, owner);
                    break;
                }
                default:
                {
                  // A kind not listed here returns null straight away, before AdjustNode, so
                  // callers must handle a null result rather than a half-built object.
                  return null;
                }
            }//end switch

    
            // Binding happens only after construction, so every object returned from this method
            // already carries its node.
            result.AdjustNode(node);
            return result;
        }//end CreateElement

        public Common.Source.SourceParameter CreateParameter(SCI.Impl.Common.INode node, SCI.Impl.Common.Source.SourceFile file, SCI.Impl.Common.Source.SourceObject owner)
        {
            Elrevia.SCI.Impl.Delphi.DelphiParameter result = new Elrevia.SCI.Impl.Delphi.DelphiParameter(file, owner);
            result.AdjustNode(node);
            return result;
        }//end CreateParameter
    
        public SCI.Impl.Common.Source.SourceInheritance CreateInheritance(SCI.Impl.Common.Source.SourceFile file, SCI.Impl.Common.Source.SourceObject owner)
        {
            // No node is passed here, so the inheritance object is returned without AdjustNode
            // being called.
            return new Elrevia.SCI.Impl.Delphi.DelphiInheritance(file, owner);
        }

        public SCI.Impl.Common.Source.SourceAccessor CreateAccessor(SCI.Impl.Common.INode node, SCI.Impl.Common.Source.SourceFile file, SCI.Impl.Common.Source.SourceCompoundMember compoundMember, SCI.SciElementKind kind)
        {
            // The node argument is not used; the accessor is built only from the file, the
            // compound member that owns it and the accessor kind.
            return new Elrevia.SCI.Impl.Delphi.DelphiAccessor(file, compoundMember, kind);
        }
        public SCI.Impl.Common.Source.SourceNamespaceDeclaration CreateNamespaceDeclaration(string name, SCI.Impl.Common.Source.SourceFile file, SCI.Impl.Common.Source.SourceObject owner)
        {
            SCI.Impl.Common.Source.SourceNamespaceDeclaration nd = new Elrevia.SCI.Impl.Delphi.DelphiNamespaceDeclaration(name, file, owner);
            // The namespace always gets a unit class as its first child, and the child is added to
            // childs directly rather than built from a node.
            SCI.Impl.Common.Source.DelphiClassB c = new Elrevia.SCI.Impl.Delphi.DelphiUnitClass(file, nd);
            nd.childs.Add(c);
            // Both new objects are queued for adjustment, child before parent, while the updater
            // is open; the updater is disposed when the block ends.
            using (SCI.Impl.Common.IFileUpdater u = file.GetUpdater())
            {
              u.AddToAdjustList(c);
              u.AddToAdjustList(nd);
            }
            // FixAdded is called on the unit class only after the updater has been disposed.
            c.FixAdded();
            return nd;
        }
        SCI.Impl.Common.Source.SourceFile SCI.Impl.Common.IElementFactory.CreateSourceFile(VFS.PlatformFile file, Common.Source.SourceProject sourceProject)
        {
            return new DelphiSourceFile(file, sourceProject);
        }
        SCI.Impl.Common.SourceClass SCI.Impl.Common.IElementFactory.CreateClass(string name, Common.VirtualElement parent, Common.Source.SourceProject project)
        {
            return new DelphiClass(name, parent, project);
        }
        SCI.Impl.Common.Source.SourceGenericParameter SCI.Impl.Common.IElementFactory.CreateGenericParam(SCI.Impl.Common.INode node, SCI.Impl.Common.Source.SourceFile file, SCI.Impl.Common.Source.SourceObject owner)
        {
          var result = new DelphiGenericParameter(file, owner);
          result.AdjustNode(node);
          return result;
        }
        #endregion

    /// <summary>
    /// Returns null for a null node, for Unknown nodes and for any kind other than Unresolved. It
    /// also returns null when the owner is none of variable, type or compound member, or when the
    /// project has no deep-node helper.
    /// </summary>
    public static It.SciExpression CreateExpression(Node node, It.Impl.Common.Source.SourceFile file, It.SciObject owner)
        {
            SCI.SciExpression result = null;
            if(node == null || node.kind == Node.Kind.Unknown)
                return result;
            if (node.kind == Node.Kind.Unresolved || node.kind == Node.Kind.Unresolved)
            {
                // The file's project must be a DelphiProject, or the cast throws
                // InvalidCastException. The deep node found here decides which of the two branches
                // below runs.
                IDelphiNode dn = ((DelphiProject)file.project).DeepNodeGate.GetDeepNode(file, node);
                if (dn != null)
                {
                    // The helper comes from the owner's project, not the file's, and that project
                    // must also be a DelphiProject.
                    INodeHelper dnh = (owner.Project as DelphiProject).DeepNodeHelper;
                    if (dnh != null)
                    {
                        if (owner is SCI.SciVariable)
                            result = (SCI.SciExpression)dnh.ConvertExpressionNode(dn, SCIFactory.Instance, new Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions.ExpressionCreationContext((SCI.SciVariable)owner));
                        else if (owner is SCI.SciType)
                            result = (SCI.SciExpression)dnh.ConvertExpressionNode(dn, SCIFactory.Instance, new Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions.ExpressionCreationContext((SCI.SciType)owner));
                        else if (owner is SCI.SciCompoundMember)
                            result = (SCI.SciExpression)dnh.ConvertExpressionNode(dn, SCIFactory.Instance, new Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions.ExpressionCreationContext((SCI.SciCompoundMember)owner));
                        // This returns even when no owner branch matched, so in that case a found
                        // deep node still gives a null result.
                        return result;
                    }
                }
                else
                {
                    // The text fallback applies only when no deep node exists and the file's
                    // platform file is DelphiGenericFactory.PlatformFileImpl; otherwise the result
                    // stays null.
                    if (file.platformFile is DelphiGenericFactory.PlatformFileImpl)
                    {
                        // Substring takes the length endLoc minus startLoc. For example, startLoc
                        // 10 and endLoc 25 take the 15 characters at offsets 10 to 24 of the file
                        // text, read while the updater is open.
                        using (SCI.Impl.Common.IFileUpdater u = file.GetUpdater())
                        result = new Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions.DelphiTextExpression(u.FileText.Substring(node.startLoc, node.endLoc-node.startLoc));
                    }
                }
            }
            return result;
        }
  }//end ElementFactory
}//end namespace Elrevia.SCI.Impl.Delphi
