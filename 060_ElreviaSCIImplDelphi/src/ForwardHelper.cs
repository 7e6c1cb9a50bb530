/*
 * Keeps Delphi type declarations usable by making a used type appear before the code that uses it.
 * EnsureDeclarationBeneath reorders a type section: it moves the user class below the used class
 * and carries along the classes that inherit from the user. EnsureForward instead inserts a
 * forward declaration such as "TFoo = class;" right after the type keyword, or adds a uses clause
 * through EnsureImport when the two live in different files. Edits go through IFileUpdater objects
 * from SourceFile.GetUpdater, and parse nodes are looked up with NewParserHelper.Convert on
 * fu.Get.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Elrevia.Delphi;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common;

#pragma warning disable 1591

namespace Elrevia.SCI.Impl.Delphi
{
    public sealed class ForwardHelper
    {
        /// <summary>
        /// Climbs ContainingScope while it is still a class part, so a nested class resolves to its
        /// top-level class part. Null input gives null.
        /// </summary>
        private static SourceClassPart GetOutermostClass(SCI.SciClassPart sciClass)
        {
            if (sciClass == null)
                return null;
            SCI.SciClassPart found = sciClass;
            while (found.ContainingScope is SCI.SciClassPart)
                found = (SCI.SciClassPart)found.ContainingScope;

            return (SourceClassPart)found;
        }

        /// <summary>
        /// True when cl, or any class nested in it at any depth, lists from among its inheritances.
        /// </summary>
        private static bool isDependent(SCI.SciClass cl, SCI.SciClass from)
        {
            foreach (SCI.SciInheritance inh in cl.Inheritances)
                if (inh.ReferencedElement == from)
                    return true;

            foreach (SCI.SciClass inner_cl in cl.Classes)
                if (isDependent(inner_cl, from))
                    return true;

            return false;
        }

        /// <summary>
        /// Every exception is swallowed by the empty catch, so a failure ends the method silently.
        /// Edits made before the failure stay in place.
        /// </summary>
        public static void EnsureDeclarationBeneath(SciClass usedClass, SourceClassPart userClass)
        {
            try
            {
                if (userClass == null || usedClass == null)
                    return;

                if (((SciObject)usedClass).Language != "delphi")
                    return;

                SourceClassPart userCl = ForwardHelper.GetOutermostClass(userClass);
                SourceClassPart usedCl = null;

                // A compiled DCU class cannot be moved, so only a uses clause is ensured.
                if (usedClass is DCU.DcuClass)
                {
                    ForwardHelper.EnsureImport(((SciObject)userCl).ContainingFile, usedClass);
                    return;
                }
                else
                {
                    // Looks for the part of the used class's outermost class that lives in the
                    // same file as the user.
                    foreach (SourceClassPart clPart in ForwardHelper.GetOutermostClass(
                        usedClass.Parts[0]).GetCorrespondingClass().Parts)
                        if (clPart.file == ((SciObject)userCl).ContainingFile)
                        {
                            usedCl = clPart;
                            break;
                        }
                }

                if (usedCl == null)
                    return;

                if (userCl.GetCorrespondingClass() == usedCl.GetCorrespondingClass())
                    return;

                DelphiNamespaceDeclaration nsDecl;
                if (!(userCl.ContainingScope is DelphiNamespaceDeclaration))
                    return;

                nsDecl = (DelphiNamespaceDeclaration)userCl.ContainingScope;

                // Reordering happens only when the user starts before the used class. Otherwise
                // the order is already correct.
                if (((SciObject)userCl).Positions.StartOffset < ((SciObject)usedCl).Positions.StartOffset)
                {
                    #region Take all objects between user is and used cl and then put them after user

                    var objects_between = new ArrayList();

                    // Here the updater is only used to read parse nodes. The finally block
                    // disposes it on every path, including the early returns.
                    IFileUpdater fu = nsDecl.file.GetUpdater();
                    Elrevia.Delphi.AggregateNode userNode, usedNode;
                    try
                    {
                        userNode = NewParserHelper.Convert(fu.Get(userCl)) as Elrevia.Delphi.AggregateNode;
                        usedNode = NewParserHelper.Convert(fu.Get(usedCl)) as Elrevia.Delphi.AggregateNode;
                        if (userNode == null || usedNode == null)
                            return;

                        // Both classes must belong to the same type section node, otherwise
                        // nothing is moved.
                        if (usedNode.typeSection == null || userNode.typeSection != usedNode.typeSection)
                            return;
                        // Collects every non-member object of that same type section except the
                        // two classes themselves, whatever its position.
                        foreach (SciObject obj in ((SciContainer)nsDecl).Objects)
                            if (!(obj is SciMemberDefinition))
                            {
                                Elrevia.Delphi.AggregateNode objNode = NewParserHelper.Convert(fu.Get(obj)) as Elrevia.Delphi.AggregateNode;
                                if (objNode != null)
                                {
                                    if (objNode.typeSection == usedNode.typeSection)
                                        if (userCl != obj && usedCl != obj)
                                            objects_between.Add(obj);
                                }
                            }
                    }
                    finally
                    {
                        if(fu != null)
                            fu.Dispose();
                    }

                    // Worklist starting at the user class. A collected class part or forward whose
                    // class inherits from the current class is recorded as dependant and nulled so
                    // it is not matched again. Only class parts are pushed, so their own
                    // dependants are found too. Example: if B inherits from the user A and C
                    // inherits from B, both B and C are recorded.
                    var dependants = new List<SciObject>();
				    var stk = new Stack<SciClass>();
				    stk.Push(userCl.GetCorrespondingClass());
				    while (stk.Count > 0)  {
					    SciClass curr = stk.Pop();
					    for (int i = 0; i < objects_between.Count; i++) {
						    SciClass oCl = null;
						    if (objects_between[i] is SciClassPart)
							    oCl = ((SciClassPart)objects_between[i]).CorrespondingClass;
						    else if (objects_between[i] is SciForwardDeclaration) {
							    oCl = ((SciForwardDeclaration)objects_between[i]).ReferencedElement as SciClass;
						    }
						    if (oCl != null) {
							    if (isDependent(oCl, curr)) {
								    if (objects_between[i] is SciClassPart)
									    stk.Push(oCl);
								    dependants.Add((SciObject) objects_between[i]);
								    objects_between[i] = null;
							    }
						    }
					    }
				    }

                    // Places the user class at the end offset of the used class.
                    bool bMoved = nsDecl.MoveClassOrFwdDeclToPosition(userCl,
                        ((SciObject)usedCl).Positions.EndOffset);

                    // Dependants are moved in source order. Each one still before the user's new
                    // end is placed right after the previously moved object, which keeps their
                    // relative order. The chain stops at the first failed move.
                    if (bMoved && dependants.Count > 0) 
                    {
                      int boundary = ((SciObject)userCl).Positions.EndOffset;
                      SciObject wasMoved = userCl;
                      dependants.Sort(new Comparison<SciObject>(Compare));
                      foreach (SciObject obj in dependants) {
                         if (obj.Positions.StartOffset < boundary)
                         {
                           bMoved = nsDecl.MoveClassOrFwdDeclToPosition((SourceObject)obj, 
                             wasMoved.Positions.EndOffset);
                           if (!bMoved) 
                             break;
                           wasMoved = obj;
                         }
                       }
                    }

                    #endregion
                }                    
            }
            catch
            {
            }
        }

        /// <summary>
        /// Orders by ascending start offset; equal offsets compare as 0.
        /// </summary>
        public static int Compare(SciObject o1, SciObject o2)
        {
            int o1_pos = o1.Positions.StartOffset;
            int o2_pos = o2.Positions.StartOffset;

            if (o1_pos < o2_pos)
                return -1;
            if (o1_pos > o2_pos)
                return 1;
            return 0;
        }

        /// <summary>
        /// Unlinks every DelphiForward in the element's scope whose signature matches, ignoring
        /// case. Members are matched by Signature and other elements by Name.
        /// </summary>
        public static void RemoveForwards(SciElement el, SCI.Impl.Common.IFileUpdater fu)
        {
            string signature = el is SciMember ? ((SciMember)el).Signature : el.Name;
            foreach (SciObject obj in ((SciContainer)el.ContainingScope).Objects)
                if (obj is DelphiForward &&
                    String.Compare(signature, ((DelphiForward)obj).Signature, true) == 0)
                    ((DelphiForward)obj).Unlink(fu);
        }

        public static void EnsureImport(SCI.SciFile in_file, SCI.SciElement used)
        {
            bool bMSIL;
            string nsName;
            // MSIL elements are imported by namespace name. Other elements are imported by unit
            // file name, and only for the source and DCU kinds listed below.
            bMSIL = (used.Language == "msil");
            nsName = used is SCI.SciClass ? ((SCI.SciClass)used).Namespace : null;
            if (bMSIL)
            {
                if (nsName == null)
                    return;
            }
            else
            {
                if (!(used is Common.SourceClass)
                    && !(used is DelphiTypedef) && !(used is DelphiDelegate)
                    && !(used is DCU.DcuClass) && !(used is DCU.DcuTypedef))
                    return;
            }

            // Nothing is added if a uses directive already exists. For non-MSIL it must reference
            // the used element's file; for MSIL its text must equal the namespace, ignoring case.
            foreach (SciObject obj in in_file.Objects)
                if (obj is SCI.SciUsesDirective)
                {
                    SCI.SciUsesDirective ud = obj as SCI.SciUsesDirective;
                    if (!bMSIL && ud.ReferencedFile == used.ContainingFile)
                        return;
                    if (bMSIL && String.Compare(ud.Text, nsName, true) == 0)
                        return;
                }

            // The system namespace and the system DCU units are never added to uses.
            if ((bMSIL && String.Compare("system", nsName, true) == 0)
                || ((!bMSIL && String.Compare("system.dcu", used.ContainingFile.QualifiedName, true) == 0))
                || ((!bMSIL && String.Compare("elrevia.delphi.system.dcu", used.ContainingFile.QualifiedName, true) == 0)))
                return;

            SciDelphiHelper delphiHelper = used.Project.GetLanguageHelper() as SciDelphiHelper;
            // Skipped when the language helper reports a file kind other than Unit. A missing
            // helper does not block the import.
            if (delphiHelper != null && delphiHelper.GetFileKind(used.ContainingFile) != DelphiFileKind.Unit)
                return;

            SciUsesDirective ud2 = in_file.Project.GetFactory().NewDirective(SciDirectiveKind.Uses) as SciUsesDirective;
            if (ud2 == null)
                return;

            // For a file named "Foo.pas" the uses text becomes "Foo".
            ud2.Text = bMSIL ? nsName : System.IO.Path.GetFileNameWithoutExtension(
                used.ContainingFile.QualifiedName);

            if (in_file.CanPaste(ud2, null, false))
                in_file.Paste(ud2, null, false);
        }

        /// <summary>
        /// Returns the offset just after the type keyword of the section holding the class in the
        /// updater's file, or -1. Delegates are resolved through the MethodNode inside their
        /// FakeNode. For other classes the first part found in that file wins.
        /// </summary>
        public static int GetForwardPosition(SciClass cl, IFileUpdater fu)
        {
            if (cl is SciDelegate)
            {
                if (cl.ContainingFile == fu.File)
                {

                    MethodNode mn=
                        ((FakeNode)NewParserHelper.Convert(fu.Get(cl))).innerNode as MethodNode;
                    if (mn != null && mn.typeSection != null)
                        return SectionNode_Helper.AfterKWPlace(mn.typeSection);
                }
            }
            else
                foreach (SciClassPart clPart in cl.Parts)
                {
                    if (clPart.ContainingFile == fu.File)
                    {
                        AggregateNode anode = NewParserHelper.Convert(fu.Get(clPart)) as AggregateNode;
                        if (anode != null && anode.typeSection != null)
                            return SectionNode_Helper.AfterKWPlace(anode.typeSection);
                    }
                }

            return (-1);
        }

        public static void EnsureForward(SciObject user, SciElement used)
        {
            // A use across files needs an import, not a forward declaration.
            if (user.ContainingFile != used.ContainingFile)
            {
                EnsureImport(user.ContainingFile, used);
                return;
            }

            if (!(used is SciClass))
                return;

            // Forwards are needed only for classes used earlier in the same file than they are
            // declared.
            if (user.Positions.StartOffset < used.Positions.StartOffset)
            {
                string signature = used is SciMember ? ((SciMember)used).Signature : used.Name;
                foreach (SciObject obj in ((SciContainer)used.ContainingScope).Objects)
                    if (obj is DelphiForward &&
                        String.Compare(signature, ((DelphiForward)obj).Signature, true) == 0)
                        if (obj.Positions.StartOffset < user.Positions.StartOffset)
                            return;
                string fwd;
                // For a class named TFoo this gives "TFoo = class;\n". Interfaces map to interface
                // and structs to record; any other kind gets no forward.
                switch (used.Kind)
                {
                    case SciElementKind.Class:
                        fwd = used.Name + " = class;\n";
                        break;
                    case SciElementKind.Interface:
                        fwd = used.Name + " = interface;\n";
                        break;
                    case SciElementKind.Struct:
                        fwd = used.Name + " = record;\n";
                        break;
                    default:
                        return;
                }

                // Existing forwards are removed in an updater of their own, which is disposed
                // before a fresh updater looks up the insertion point.
                using (SCI.Impl.Common.IFileUpdater fu = (used.ContainingFile as Common.Source.SourceFile).GetUpdater())
                {
                    RemoveForwards(used, fu);
                    fu.AddToAdjustList((SciObject)used.ContainingScope);
                }

                using (Common.IFileUpdater fu = (used.ContainingFile as Common.Source.SourceFile).GetUpdater())
                {
                    int pos = ForwardHelper.GetForwardPosition((SciClass)used, fu);
                    // Inserts only when the insertion point lies before the user, or when the
                    // user's start offset is 0.
                    if (pos >= 0)
                        if (pos < user.Positions.StartOffset || user.Positions.StartOffset == 0)
                        {
                            fu.Replace(pos, pos, "\n" + fwd);
                            fu.AddToAdjustList((SciObject)used.ContainingScope);
                        }
                }
            }
        }
    }
}
