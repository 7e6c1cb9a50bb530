/*
 * Adds Delphi rules to a source class for parsing generic parameters, cloning, and editing its
 * extends and implements lists. CanPasteInheritance resolves the pasted reference in the scope of
 * the first part. It rejects the paste by the kind of this type, the kind of the target, whether
 * the project is Delphi.NET, a differing generic flag or an inheritance cycle, and only then
 * defers to the base rules. DeleteInheritance and PasteInheritance keep an existing extends entry
 * where they can, renaming or retargeting it instead of removing one and adding another.
 */
using System;
using System.Collections.Generic;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl;
using static Elrevia.Delphi.Parser;
using Elrevia.Delphi;
using Elrevia.Studio.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
    class DelphiClass : SourceClass
    {
        public DelphiClass(string name, VirtualElement parent, SourceProject project)
            : base(name, parent, project)
        {
        }

        /// <summary>
        /// Parses the generic parameter text into a node list, collects the parameter nodes from it
        /// and converts them to SCI objects.
        /// </summary>
        protected override System.Collections.IEnumerable ParseTemplateParametersText(string value)
        {
            TypeParamsNodeList list = SciHelper.ParseTemplateParameterListText(value);
            return NewParserHelper.ConvertAll(NewNodeHelper.CollectGenericParams(list));
        }

        /// <summary>
        /// Only the name, parent and project are carried over by this override.
        /// </summary>
        protected override SourceClass CloneTo(VirtualElement p, SourceProject project)
        {
            DelphiClass ret = new DelphiClass(name, p, project);
            return ret;
        }

        /// <summary>
        /// For an implements list, a resolved target must be an interface, this type must be a
        /// class or struct, and a struct may implement interfaces only in a Delphi.NET project.
        /// </summary>
        protected override bool CanPasteInheritance(SciObject obj, SciObject anchor, bool before, bool isImplements)
        {
            SciInheritance si = obj as SciInheritance;
            if (si == null) return false;
            string refText = si.ReferenceText;
            // A reference that cannot be resolved leaves refClass null, which skips every kind
            // test on the target.
            SciClass refClass = Resolver.ResolveType(refText, Parts[0], -1) as SciClass;


            // implements list can contain only interfaces:
            if (isImplements)
            {
                if (refClass!=null && refClass.Kind!=SciElementKind.Interface)
                    return false;
                if (this.Kind != SciElementKind.Class && this.Kind != SciElementKind.Struct)
                    return false;

                // win32:
                if (!((DelphiProject)project).IsDelphiDotNet && this.Kind==SciElementKind.Struct)
                    return false;
            }
            else
            {
                switch(this.Kind)
                {
                    case SciElementKind.Class :

                        // The target of a class extends list must be a class other than
                        // System.Object, and an existing first ancestor must resolve to
                        // System.Object or System.TInterfacedObject. A class already extending
                        // System.Object accepts the paste, while one extending any other class, or
                        // an unresolved first ancestor, rejects it.
                        if (refClass!=null && refClass.Kind!=SciElementKind.Class)
                            return false;
                        if (refClass!=null && refClass.QualifiedName.Equals("System.Object"))
                            return false; // we don't allow pasting TObject or system.Object into a class extends list.

                        // extends  list only for clases, classes can extend System.Object or TInterfacedObject only:

                        if (!isImplements)
                        {
                            SciInheritance impl = (SciInheritance) AlgUtil.Nth(((SciClass)this).ExtendsList.Inheritences,0);
                            if (impl != null)
                            {
                                if (impl.ReferencedElement!=null)
                                {
                                    string q = impl.ReferencedElement.QualifiedName;
                                    if (q != "System.Object" && q != "System.TInterfacedObject")
                                        return false;
                                }
                                else
                                    return false;
                            }
                        }
                        break;
                    case SciElementKind.Interface :
                        // An interface may extend only interfaces; outside Delphi.NET it may do so
                        // only while its extends list is still empty.
                        if (refClass!=null && refClass.Kind!=SciElementKind.Interface)
                            return false;
                        // win32:
                        if (!((DelphiProject)project).IsDelphiDotNet && AlgUtil.Count(((SciClass)this).ExtendsList.Inheritences)>0)
                            return false;
                        break;
                    // Any other kind of type cannot take an extends entry.
                    default:
                        return false;
                }
            }
            // The generic flag of the target must equal that of this class.
            if (refClass!=null && refClass.SciProperties[SciProperty.Generic] != ((SciElement)this).SciProperties[SciProperty.Generic]) return false;

            // the extended element must not be me or contain me:
            List<SciClass> safe_classes = new List<SciClass>();
            // Depth-first walk over the target and all its ancestors through Inheritances;
            // reaching this class means the paste would create a cycle.
            Stack<SciClass> stack = new Stack<SciClass>();
            if (refClass!=null) stack.Push(refClass);
            while(stack.Count>0)
            {
                SciClass c = stack.Pop();
                if (c == this) return false;
                // Ancestors already expanded are not expanded again, which bounds the walk on shared
                // ancestors.
                if (!safe_classes.Contains(c))
                {
                    safe_classes.Add(c);
                    foreach(SciInheritance parent in c.Inheritances)
                    {
                        SciClass parentref = parent.ReferencedElement as SciClass;
                        if (parentref != null)
                        {
                            stack.Push(parentref);
                        }
                    }
                }
            }

            return base.CanPasteInheritance(obj, anchor, before, isImplements);
        }

        protected override void DeleteInheritance(SourceClass.Inheritance si)
        {
            // Removing the extends entry of a type that still has implements entries renames the
            // entry to the project's root object name instead of deleting it; otherwise the base
            // deletion runs.
            if (!si.IsImplementation() && ((SciClass)this).ImplementsList.Inheritences.GetEnumerator().MoveNext())
            {
                string rootName = DelphiStrings.GetRootObjectName((DelphiProject)project);
                ((SciReference)si).ReferenceText = rootName;
            }
            else
            {
                base.DeleteInheritance(si);
            }
        }

        protected override SciInheritance PasteInheritance(SciObject obj, SciObject anchor, bool before, bool isImplements)
        {
            SciInheritance sourcesi = (SciInheritance)obj;
            // if we paste the object while "extends" is empty and record we don't delete current inheritance
            // instead we change its name. This way we avoid "Can not inherit from itself" error
            if ( !isImplements && Kind == SciElementKind.Class)
            {
                // The first existing entry is reused. A source that resolves to System.Object
                // deletes that entry and returns null, a resolved source retargets it, and an
                // unresolved source copies its text; the same entry is then returned. With no
                // existing entry, or for an implements paste or a non-class type, the base paste
                // runs.
                SciInheritance inh = (SciInheritance)AlgUtil.Nth(((SciClass)this).ExtendsList.Inheritences, 0);
                if (inh != null)
                {
                    SciElement referencedElement = sourcesi.ReferencedElement;
                    if (referencedElement != null && referencedElement.QualifiedName.Equals("System.Object"))
                    {
                        ((SciObject)(object)inh).Delete();
                        return null;
                    }
                    else if (referencedElement != null)
                    {
                        inh.ReferencedElement = referencedElement;
                    }
                    else
                    {
                        inh.ReferenceText = sourcesi.ReferenceText;
                    }
                    return inh;
                }
            }

            return base.PasteInheritance(obj, anchor, before, isImplements);
        }
    }
}
