/*
 * Holds a namespace that was copied or cut and, when pasted into another namespace, produces the
 * result in source code or in the model. PasteCopy takes one of two paths. A namespace with
 * IsArrival set is relinked or rebuilt in the model through passIfSameProject. Any other namespace
 * has each declaration body written into a new project file under a new name; for a move,
 * adjustFor then rebinds the old model objects to the new code and the old declarations are
 * removed. The reference and the move flag are set at construction, and the file path clears the
 * flag after a move so a later paste copies. The interface members describe a read-only element
 * with no container operations, and the com.tormera members forward to them.
 */
namespace Elrevia.SCI.VS
{
	using System;

	using EnvDTE;

	///<summary>
	///VS implementation of the SciNamespace copy object
	///</summary>
	public partial class ClsNamespaceCopy : SciNamespace, SciElement, SciObject, SciContainer,
		com.tormera.openapi.sci.SciNamespace, com.tormera.openapi.sci.SciContainer,
		com.tormera.openapi.sci.SciElement, com.tormera.openapi.sci.SciObject
	{
		/// <summary>
		/// Namespace whose source is pasted; assigned only in the constructor.
		/// </summary>
		ClsNamespace referencedObject;
		/// <summary>
		/// True while a paste should act as a move; cleared by TurnOffDeleteFlag at the end of a
		/// move through the file path.
		/// </summary>
		bool deleteAfterPase;

		/// <summary>
		/// make a copy object that will copy the namespace when pasted
		/// </summary>
		/// <param name="referencedNamespace">the namespace to copy</param>
		/// <param name="deleteAfterPaste"> if true, the underlying element(s) will
		/// be deleted after this object is pasted.</param>
		internal ClsNamespaceCopy(ClsNamespace referencedNamespace, bool deleteAfterPaste)
		{
			referencedObject = referencedNamespace;
			deleteAfterPase = deleteAfterPaste;
		}

		internal ClsNamespace ReferencedNamespace
		{
			get{ return referencedObject;}
		}
		
		/// <summary>
		/// Called after a move so that pasting this same object again takes the copy path.
		/// </summary>
		private void TurnOffDeleteFlag()
		{
			deleteAfterPase = false;
		}

		/// <summary>
		/// Read by PasteCopy and passIfSameProject to choose between moving and copying.
		/// </summary>
		internal bool ShouldDeleteAfterPaste
		{
			get{return deleteAfterPase;}
		}
		/// <summary>
		/// Pastes the referenced namespace into the target container by copying
		/// its source into new files. When the copy is made for a move, the
		/// original declarations are removed afterwards.
		/// </summary>
		/// <param name="targetContainer">
		/// the namespace that receives the copy
		/// </param>
		/// <returns></returns>
		internal ClsElement PasteCopy(ClsNamespace targetContainer)
		{
			// A namespace with IsArrival set is not copied through files here; passIfSameProject
			// handles it and its result is returned directly.
			if (ReferencedNamespace.IsArrival)//this copy is already done
				return passIfSameProject(targetContainer);
			//generate an automatic name
			string targetName = ((ClsElement)ReferencedNamespace).SavePreviousQualifiedName().Name;
			// Advances the name with NextAutomaticName while it clashes. Because && binds tighter
			// than ||, the loop goes on when the name exists in the target, or when it exists in
			// the project's root namespace and this is a copy; a move ignores a clash in the root.
			for (;
				 ClsUtil.ContainsName(targetName,((SciContainer)targetContainer.SavePreviousQualifiedName()).Objects,get_SciObject().Language)
				 ||
				 ClsUtil.ContainsName(targetName,
				 ((SciContainer)((ClsObject)targetContainer).AsObject().Project.RootNamespace).Objects ,get_SciObject().Language)
				     && !ShouldDeleteAfterPaste;
				 targetName = ClsUtil.NextAutomaticName(targetName))
			{}
			// Project items holding declarations of the source namespace; a move later scans the
			// same collection for files left empty.
			System.Collections.ICollection projItems = ReferencedNamespace.GetCodeElement();

			//list of existing namespace's short names of direct children.
			System.Collections.ArrayList existingNamespaceNames = new System.Collections.ArrayList();
			// Records child namespaces with IsArrival set, relative to the source: for source A.B
			// and child A.B.C.D the stored name is C.D, the +1 skipping the dot. They are
			// recreated under the copy at the end.
			foreach(ClsElement child in ((ClsElement)ReferencedNamespace).GetCodeElement())
			{
				if(child is ClsNamespace && ((ClsNamespace)child).IsArrival)
				{
					existingNamespaceNames.Add( child.SavePreviousQualifiedName().QualifiedName.Substring(
						((ClsElement)ReferencedNamespace).SavePreviousQualifiedName().QualifiedName.Length+1));
				}
			}
			// Sorting puts a name such as C before C.D, so each parent namespace exists before its
			// child is pasted into it in the loop near the end.
			existingNamespaceNames.Sort();

			// Every source CodeNamespace copied, so that a move removes exactly these
			// declarations.
			System.Collections.ArrayList tempTargetNamespaces = new System.Collections.ArrayList();
			string sourceQualifiedName = ((SciElement)ReferencedNamespace.SavePreviousQualifiedName()).QualifiedName;
			string targetContainerName = ((SciElement)targetContainer.SavePreviousQualifiedName()).QualifiedName;
			// For target App and name Util this gives App.Util; a target with an empty qualified
			// name gives just Util.
			string newQualifiedName = targetContainerName.Equals(string.Empty) ? targetName : targetContainerName + "." + targetName;
			// Files created below; they are marked dirty when the paste fails and resynchronised
			// when a copy succeeds.
			System.Collections.ArrayList tempTargetItems = new System.Collections.ArrayList();
				
			//for each item in the source namespace,create a corresponding
			//copy of it we can not use simple file copy since there may be other
			//stuff in these files. create new files &copy contents of the namespace
			foreach(EnvDTE.ProjectItem pi in projItems)
			{
				// Each CodeNamespace returned for the source name in this item gets its own new
				// file.
				foreach(EnvDTE.CodeNamespace ce in ClsUtil.GetNamespaceElements(pi, sourceQualifiedName))
				{
					tempTargetNamespaces.Add(  ce );
					string srcNsFragName   = ce.FullName;
					// Part of the full name past the source name: for source A.B, a declaration of
					// A.B gives an empty string and one of A.B.C gives .C, which is appended to
					// the new name.
					string toAddNsFragName = srcNsFragName.Substring(sourceQualifiedName.Length);

					// Whole declaration text, header and closing included; the body is cut out of
					// it below.
					string codeBetween = ce.StartPoint.CreateEditPoint().GetText(ce.EndPoint);

					//next will be the file name,we will use pitem's file name as suffix
					//compute the new file full name
					string fileNewName=pi.Name;
					// Drops the extension, then appends _copy_1 unless the item name already
					// contains _copy_, so Foo.cs becomes Foo_copy_1; the loop then advances it
					// with NextAutomaticName until IsSafeFileName accepts it for the target
					// language and project.
					fileNewName = fileNewName.Substring(0,fileNewName.LastIndexOf('.'));
					if(!System.Text.RegularExpressions.Regex.IsMatch(pi.Name,".*_copy_.*")) fileNewName += "_copy_1";
					for(;!ClsUtil.IsSafeFileName(fileNewName,((SciObject)((ClsElement)targetContainer).SavePreviousQualifiedName()).Language,targetContainer.Project);
						fileNewName = ClsUtil.NextAutomaticName(fileNewName)) {}
					if(fileNewName == null) throw new Exception("can't choice newFileName");

					//create target file and add to project
					ClsFile target = ClsUtil.CreateProjectItem(targetContainer.Project, fileNewName);
					EnvDTE.FileCodeModel  cm = target.GetFileCodeModel();
					// Without a code model nothing can be written into the new file, so the paste
					// stops and returns null; files created so far stay in the project.
					if (cm == null)
					{
						return null;
					}
					tempTargetItems.Add(target);
					// Declares the new namespace in the new file, for example App.Util.C for
					// fragment .C, with the name in the language's verbatim form.
					EnvDTE.CodeNamespace newNS = LanguageFactory.CreateEventWriter(((ClsObject)ReferencedNamespace).AsObject().Language).AddNamespace(cm,
						ClsUtil.QualifiedNameToVerbatimForm(newQualifiedName+toAddNsFragName,((ClsObject)ReferencedNamespace).AsObject().Language));

					//cut the contents of the namespace body from codeBetween
					//and append them to new file.
					int cbStart, cbEnd;			
					// Offsets are found in text with comments stripped but cut from the original
					// text, so the cut lines up only when stripping leaves positions unchanged.
					// For VB the body runs from after the first line break through the last one,
					// dropping the header line and the closing line; the nested LastIndexOf
					// returns the same position as the inner call.
					if("vbnet".Equals(((ClsObject)ReferencedNamespace).AsObject().Language ))
					{
						string codeBetween1 = VbCodeText.StripComments(codeBetween);
						cbStart = codeBetween1.IndexOf('\n');
						cbEnd = codeBetween1.LastIndexOf('\n',codeBetween1.LastIndexOf('\n'))+1;
					}
					else
					{
						string codeBetween1 = SourceCodeHelper.StripComments(codeBetween);
						// For other languages the body lies between the first { and the last }, so
						// for namespace A { class X {} } the slice is " class X {} ".
						cbStart = codeBetween1.IndexOf('{' );
						cbEnd = codeBetween1.LastIndexOf('}');
					}
					// Writes the extracted body into the new declaration, then the new file is
					// reloaded before the next declaration is handled.
					LanguageFactory.CreateClassWriter(((ClsObject)ReferencedNamespace).GetElementSite().Language).SciNamespasePasteSciClass(
						newNS,codeBetween.Substring(cbStart+1,cbEnd-cbStart-1));
				
					CodeEditHelper.ReloadProjectItem(target.GetProjectItem());
				}//end of all code element in a file loop
			}//end of all project item loop

			// Rebinds a target with IsArrival set to the CodeNamespace now found under its
			// qualified name; a failed lookup or bind is ignored and the paste goes on.
			if (targetContainer.IsArrival)
			{
				try
				{
					EnvDTE.CodeNamespace  refreshedFrom=null;
					refreshedFrom=ClsNamespace.FindCodeNamespaceInProject(
						((SciElement)targetContainer.SavePreviousQualifiedName()).QualifiedName,
						(ClsProject)((ClsObject)targetContainer).GetElementSite());
					targetContainer.BindToCodeNamespace(refreshedFrom);
				}
				catch
				{
				}
			}
			// Move: the old model objects are rebound to the new code so that the same objects now
			// describe the pasted namespace, then the old declarations and any emptied files are
			// removed.
			if (ShouldDeleteAfterPaste)
			{
				try
				{
					EnvDTE.CodeNamespace  dn=null;
					// adjustFor walks the new members and rebinds each old model object with the
					// same AAQname key, throwing when a new member has no match.
					dn=ClsNamespace.FindCodeNamespaceInProject(newQualifiedName,(ClsProject)((ClsObject)targetContainer).GetElementSite());
					adjustFor(NamespaceElement2.WrapElements(dn.Members,dn,((ClsObject)ReferencedNamespace).AsObject().Language),
						(SciContainer)ReferencedNamespace);
					// After its members, the namespace itself is rebound to the new declaration
					// and its qualified name refreshed.
					ReferencedNamespace.adjustFor((EnvDTE.CodeElement)dn);
					ReferencedNamespace.RefreshQualifiedName();
					((ClsObject)targetContainer).GetElementSite().FixElementChange(ReferencedNamespace);
				}
				catch
				{
					// When lookup or rebinding fails, the old model objects are marked deleted and
					// the new files dirty instead; removal of the old source still goes ahead
					// below.
					foreach(ClsElement child in ((ClsElement)ReferencedNamespace).GetCodeElement())
					{
						child.MarkDeleted();
					}
					ReferencedNamespace.MarkDeleted();
					foreach(ClsFile createdFile in tempTargetItems)
					{
						createdFile.MarkDirty();
					}
				}
				//remove the declarations of the copied namespaces from the source files
				System.Collections.ArrayList loadedNSNodes = new System.Collections.ArrayList();
				// Every text range to delete is obtained before any range is deleted.
				foreach(EnvDTE.CodeNamespace n in tempTargetNamespaces )
				{
					loadedNSNodes.Add( LanguageFactory.CreateClassWriter(((SciObject)targetContainer.SavePreviousQualifiedName()).Language).RemoveNamespaceDeclaration(n) );
				}
				foreach(TextRangeEditor scins in loadedNSNodes)
				{
					scins.DeleteRange();
				}
				// A source file left with nothing after the removal is deleted from the project
				// through its model file object.
				foreach(EnvDTE.ProjectItem pj in projItems)
				{
					if(ClsUtil.ProjectItemIsEmpty(pj))
					{
						((SciObject)((ClsObject)targetContainer).GetElementSite().FindFile(ClsProject.GetFileName(pj))).Delete();
					}
				}
				// Returns the original model object, which after the move stands for the pasted
				// namespace.
				TurnOffDeleteFlag();
				return ReferencedNamespace;
			}

			//try to find the generated namespace
			try
			{
				// Copy path: only checks that the new namespace can be found; if not, the created
				// files are marked dirty and null is returned.
				ClsNamespace.FindCodeNamespaceInProject(newQualifiedName, (ClsProject)((ClsObject)targetContainer).GetElementSite());
			}
			catch(Exception)
			{
				foreach(ClsFile createdFile in tempTargetItems)
				{
					createdFile.MarkDirty();
				}		
				return null;		

			}
			ClsProject targetProject = (ClsProject)((ClsObject)targetContainer).GetElementSite();
			// Drops any root element already registered under the new name before
			// GetOrCreateNamespace builds the model namespace for it.
			targetProject.RemoveRootElement(newQualifiedName);
			ClsNamespace refNS = targetProject.GetOrCreateNamespace(newQualifiedName);
			// Each new file resynchronises its code model so that the new namespace's descendants
			// are present before they are reported.
			foreach(ClsFile targetItem in tempTargetItems)
			{
				targetItem.SyncCodeModel(true);
			}
			System.Collections.ArrayList tempDesc = ((ClsElement)refNS).GetCodeElement();
			// Every descendant of the new namespace is reported to the project as an added
			// element.
			foreach(SciElement scie in tempDesc)
			{
				//namespace--add element
				((ClsObject)targetContainer).GetElementSite().FixElementAdd(scie);
			}
			// Recreates the recorded child namespaces under the copy: C.D splits at the last dot
			// into parent C and name D, so a new empty namespace is pasted into App.Util.C and
			// named D; a name without a dot goes straight into App.Util.
			foreach(string tospp in existingNamespaceNames)
			{
				int lastDotIn = tospp.LastIndexOf('.');
				string pName, sName;
				if(lastDotIn < 0)
				{
					pName = string.Empty;
					sName = tospp;
				}
				else
				{
					pName = tospp.Substring(0,lastDotIn);
					sName = tospp.Substring(lastDotIn+1);
				}
				SciNamespace tempSaveFileToOpen = ((ClsObject)targetContainer).AsObject().Project.GetFactory().NewNamesapce();
				SciNamespace nsp = null;
				if(pName.Equals(string.Empty))
					nsp = ((ClsObject)targetContainer).AsObject().Project.FindNamespace(newQualifiedName);
				else
					nsp = ((ClsObject)targetContainer).AsObject().Project.FindNamespace(newQualifiedName
						+"."+pName);
				// A paste with no anchor puts the factory namespace into nsp; the result is then
				// renamed to the short name.
				SciNamespace to_right = (SciNamespace)((SciContainer)nsp).Paste((SciObject)tempSaveFileToOpen,null,false );
				((SciElement)to_right).Name=sName;
			}
			return refNS;
		}

		/// <summary>
		/// Rebinds each old model object under oldDesc to the new code element with the same
		/// AAQname key, depth first. Hashtable.Add throws if two old objects share a key, and a new
		/// element whose key is absent throws, so both trees need the same names and signatures.
		/// Exceptions pass to the caller, where PasteCopy marks the old objects deleted.
		/// </summary>
		private void adjustFor(EnvDTE.CodeElements cesNewDesc,SciContainer oldDesc)
		{
			System.Collections.Hashtable hashcoll=new System.Collections.Hashtable();
			foreach(ClsElement cc in oldDesc.Objects)
			{
				hashcoll.Add(this.AAQname(((ClsObject)cc).GetCodeElement()),cc);
			}
			foreach(EnvDTE.CodeElement cen in cesNewDesc)
			{
				string  newname=this.AAQname(cen);
				if (!hashcoll.ContainsKey(newname))
				{
					throw new Exception("namespace structure was changed during copy");
				}
				// Each kind needs its own refresh after adjustFor; any kind not listed throws.
				switch(cen.Kind)
				{
					case EnvDTE.vsCMElement.vsCMElementClass:
					case EnvDTE.vsCMElement.vsCMElementInterface:
					case EnvDTE.vsCMElement.vsCMElementEnum:
                    case EnvDTE.vsCMElement.vsCMElementStruct:
                    {
                        ClsClass clsToAdj;
                        //first - recursive so it can do the work bottom up
                        clsToAdj = ((ClsClass) hashcoll[newname]);
                        // Members are rebound before the type itself, so the tree is fixed bottom
                        // up.
                        adjustFor(((EnvDTE.CodeType) cen).Members, clsToAdj);
                        //now do the class
                        clsToAdj.adjustFor(cen);
                        // get its qualified name updated
                        clsToAdj.RefreshQualifiedName();

                        // make sure inheritance is right
                        ClsInheritanceList ilist;
                        // Extends and implements lists are refreshed after the type is rebound; a
                        // null list is skipped.
                        ilist = (ClsInheritanceList) ((SciClass)clsToAdj).ExtendsList;
                        if (ilist != null)
                            ilist.Refresh();

                        ilist = (ClsInheritanceList) ((SciClass)clsToAdj).ImplementsList;
                        if (ilist != null)
                            ilist.Refresh();
                        break;
                    }
                    case EnvDTE.vsCMElement.vsCMElementDelegate:
					{
						ClsDelegate delTarg = ((ClsDelegate) hashcoll[newname]);
						// Delegates and functions also reload their parameter lists after
						// rebinding, before the qualified name is refreshed.
						delTarg.adjustFor(cen);
						((ClsDelegateParameterList) ((SciDelegate)delTarg).ParameterList).RefreshParameters();
						// finally, get its qualified name updated
						delTarg.RefreshQualifiedName();
						break;
					}
					case EnvDTE.vsCMElement.vsCMElementFunction:
					{
						ClsMethod mTarg = ((ClsMethod) hashcoll[newname]);
						mTarg.adjustFor(cen);
						//get the parms
						mTarg.GetCodeElement().RefreshParameters();
						// finally, get its qualified name updated
						mTarg.RefreshQualifiedName();
						break;
					}
					case EnvDTE.vsCMElement.vsCMElementVariable:
					case EnvDTE.vsCMElement.vsCMElementProperty:
					case EnvDTE.vsCMElement.vsCMElementEvent:
					{
						ClsElement aT = (ClsElement)hashcoll[newname];
						aT.adjustFor(cen);
						// finally, get its qualified name updated
						aT.RefreshQualifiedName();
						break;
					}
					case EnvDTE.vsCMElement.vsCMElementNamespace:
					{
						EnvDTE.CodeNamespace cns=(EnvDTE.CodeNamespace)cen;
						ClsNamespace namesT=(ClsNamespace)hashcoll[newname];
						// A nested namespace recurses with its members wrapped as at the top
						// level, before the namespace itself is rebound.
						adjustFor(NamespaceElement2.WrapElements(cns.Members,cen,((ClsObject)ReferencedNamespace).AsObject().Language)
							,namesT);
						namesT.adjustFor(cen);
						namesT.RefreshQualifiedName();
						break;
					}
					default:
					{
						throw new Exception("unexpected element kind "+cen.Kind);
					}
				}//--end of switch
			}
		}

		/// <summary>
		/// Builds the key that pairs old and new elements: the plain name for most kinds, the name
		/// plus bracketed parameter text for a property with parameters, and the name plus
		/// parenthesised parameter text for a function, so overloads with different parameters get
		/// different keys. Any other kind throws.
		/// </summary>
		private string AAQname(EnvDTE.CodeElement cem)
		{
			switch(cem.Kind)
			{
				case EnvDTE.vsCMElement.vsCMElementClass:
				case EnvDTE.vsCMElement.vsCMElementVariable:
				case EnvDTE.vsCMElement.vsCMElementNamespace:
				case EnvDTE.vsCMElement.vsCMElementInterface:
				case EnvDTE.vsCMElement.vsCMElementDelegate:
				case EnvDTE.vsCMElement.vsCMElementEnum:
				case EnvDTE.vsCMElement.vsCMElementStruct:
				case EnvDTE.vsCMElement.vsCMElementEvent:
                {
                    return cem.Name;
                }
                case EnvDTE.vsCMElement.vsCMElementProperty:
                {
                    EnvDTE.CodeProperty cp = (EnvDTE.CodeProperty) cem;

                    // properties can have overloads, too
                    // we have to figure out which one we are first
                    string indexParms;
                    // Parameters come from the getter; if reading it throws, the setter is tried,
                    // and if that throws too the plain name is used. Empty parameter text also
                    // yields the plain name.
                    try
                    {
                        indexParms = ClsParameterList.JoinParameterText(cp.Getter.Parameters);
                        if (indexParms.Equals(System.String.Empty))
                            return cp.Name;
                        return cp.Name + ("[" + indexParms) + "]";
                    }
                    catch (System.Exception)
                    {
                        try
                        {
                            indexParms = ClsParameterList.JoinParameterText(cp.Setter.Parameters);
                            if (indexParms.Equals(System.String.Empty))
                                return cp.Name;
                            return cp.Name + ("[" + indexParms) + "]";
                        }
                        catch (System.Exception)
                        {
                            // VB does not make a distinction between getter and setter
                            return cp.Name;
                        }
                    }
                }
                case EnvDTE.vsCMElement.vsCMElementFunction:
                {
                    EnvDTE.CodeFunction cf = (EnvDTE.CodeFunction) cem;
                    // overloads are allowed, so we need the parms
                    string nameParms1 = ClsParameterList.JoinParameterText(cf.Parameters);
                    // For a function named Add the key is Add, an opening parenthesis, the joined
                    // parameter text and a closing parenthesis.
                    return cf.Name + ("(" + nameParms1) + ")";
                }
                default:
                {
                    throw new System.Exception("unexpected kind " + cem.Kind);
                }
            }
		}

		/// <summary>
		/// For a move the existing model namespace is relinked: removed from its old parent's list,
		/// added to the target's list, given a name the target accepts, then its qualified names
		/// and those of its children are refreshed and reported. For a copy the namespace tree is
		/// rebuilt in the model by the overload below.
		/// </summary>
		private ClsNamespace passIfSameProject(ClsNamespace targetContainer)
		{
			if(ShouldDeleteAfterPaste)
			{
				ClsNamespace old_parent =(ClsNamespace)(ReferencedNamespace.SavePreviousQualifiedName().ParentNamespace());
				((ClsElement)old_parent).GetPreviousQualifiedName().Remove(ReferencedNamespace);
				// Keeps the old name unless IsSafeNamespaceName rejects it in the target, in which
				// case GetSafeNamespaceName supplies one.
				string targetName = ((SciElement)ReferencedNamespace.SavePreviousQualifiedName()).Name;
				if(!ClsUtil.IsSafeNamespaceName(targetName,targetContainer ))
					targetName=ClsUtil.GetSafeNamespaceName(targetContainer,targetName);
				((ClsElement)targetContainer).GetPreviousQualifiedName().Add((SciElement)ReferencedNamespace);
				//reset parent and name
				ReferencedNamespace.SetArrivalParentAndName(targetContainer, targetName);
				// Read before UpdateQualifiedName and handed to the project's Refresh.
				string rootNodeNo_message=((ClsObject)ReferencedNamespace).GetPreviousQualifiedName();
				//update parent's QN
				ReferencedNamespace.UpdateQualifiedName();

				IDependencyProject tpgg=((ClsObject)ReferencedNamespace).GetElementSite();
				tpgg.Refresh(rootNodeNo_message);
				// Each child refreshes its qualified name and is reported as changed, then the
				// namespace itself.
				foreach(ClsElement ces in ((ClsElement)ReferencedNamespace).GetCodeElement())
				{
					ces.RefreshQualifiedName();
					tpgg.FixElementChange(ces);
				}
				tpgg.FixElementChange(ReferencedNamespace);
				return ReferencedNamespace;
			}
			return (ClsNamespace)passIfSameProject((SciNamespace)ReferencedNamespace,(SciNamespace)targetContainer);
		}

		/// <summary>
		/// Pastes a new empty namespace from the project factory into targetContainer when it
		/// accepts one, names it after name_source, advancing with NextAutomaticName until
		/// CanSetName accepts, and recurses into each child namespace of name_source. Only
		/// namespaces are recreated; when the paste is refused it returns null and the children are
		/// skipped.
		/// </summary>
		private SciNamespace passIfSameProject(SciNamespace name_source,SciNamespace targetContainer)
		{
			SciNamespace canpss = ((SciObject)targetContainer).Project.GetFactory().NewNamesapce();
			if(((SciContainer)targetContainer).CanPaste((SciObject)canpss,null,false))
			{
				System.Collections.IEnumerable ropt = name_source.Namespaces;
				SciNamespace timp	=(SciNamespace)((SciContainer)targetContainer).Paste((SciObject)canpss,null,false);
				string tempiuu = ((SciElement)name_source).Name;
				for(;!((SciElement)timp).CanSetName(tempiuu);
					tempiuu = ClsUtil.NextAutomaticName(tempiuu)){}
				((SciElement)timp).Name = tempiuu;
				foreach (SciNamespace dom in ropt)
				{
					passIfSameProject(dom,timp);
				}
				return timp;
			}
			return null;
		}

		#region SciNamespace Members
		/// <summary>
		/// The copy object presents itself as an empty namespace with no children, classes or
		/// parent.
		/// </summary>
		System.Collections.IEnumerable SciNamespace.Namespaces
		{
			get { return null; }
		}

		System.Collections.IEnumerable SciNamespace.Classes
		{
			get { return null; }
		}
		SciNamespace SciNamespace.ParentNamespace(){ return null;}

		#endregion

		#region SciElement Members
		SciElementKind SciElement.Kind
		{
			get{return SciElementKind.Namespace;}
		}

		SciTagList SciElement.TagList
		{
			get{return null;}
		}

		SciProperties SciElement.SciProperties
		{
			get{return null;}
		}

		long SciElement.TimeStamp
		{
			get{return -1;}
		}

		/// <summary>
		/// Reads the referenced namespace's name; the setter ignores the value and CanSetName
		/// always returns false.
		/// </summary>
		string SciElement.Name
		{
			get{return ((SciElement)ReferencedNamespace.SavePreviousQualifiedName()).Name;}
			set{}
		}

		bool SciElement.Deleted
		{
			get{ return false;}
		}
		string SciElement.DeclarationText{ get{return null;}}
		string SciElement.QualifiedName{ get{return null;} }
		bool SciElement.CanSetName(string name) { return false; }
		void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly){}
		void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement){}
		void SciElement.VisitReferences(SciReferenceVisitor visitor){}
		bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before){return false;}
		SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before){return null;}
		#endregion

		#region SciObject Members
		/// <summary>
		/// Read-only; it cannot be cut, deleted or replaced, and Copy, Cut and Replace return null.
		/// </summary>
		bool SciObject.ReadOnly
		{
			get{return true;}
		}

		SciTextPositions SciObject.Positions
		{
			// A new SciTextPositions on each call, which getPositions wraps.
			get{return new SciTextPositions();}
		}

		SciObject SciObject.Copy()
		{
			return null;
		}

		SciScope SciObject.ContainingScope
		{
			get { return null; }
		}

		SciFile SciObject.ContainingFile
		{
			get { return null; }
		}

		bool SciObject.CanReplace(SciObject newObj)
		{
			return false;
		}

		bool SciObject.CanDelete()
		{
			return false;
		}

		SciObject SciObject.Replace(SciObject newObj)
		{
			return null;
		}

		SciObject SciObject.Cut()
		{
			return null;
		}

		void SciObject.Delete()
		{}

		bool SciObject.CanCut()
		{
			return false;
		}

		SciUserData SciObject.UserData
		{
			get {return null;}
		}

		SciProject SciObject.Project
		{
			get{ return null;}
		}

		string SciObject.GetText()
		{
			return null;
		}

		/// <summary>
		/// Language of the referenced namespace; PasteCopy uses it when checking the new name for
		/// clashes.
		/// </summary>
		string SciObject.Language
		{
			get{return ((SciObject)ReferencedNamespace.SavePreviousQualifiedName()).Language;}
		}

		#endregion
		
		#region SciContainer Members

		/// <summary>
		/// Nothing can be pasted into the copy object itself.
		/// </summary>
		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		System.Collections.IEnumerable SciContainer.Objects
		{
			get{ return null;}
		}

		#endregion
		#region SciContainer Members

		/// <summary>
		/// Explicit interface members are reachable only through a reference of the interface type,
		/// so these helpers return this as that type for the com.tormera members below to call.
		/// </summary>
		private SciContainer get_SciContainer()
		{
			return this;
		}
		#endregion

		#region SciNamespace Members
		private SciNamespace get_SciNamespace()
		{
			return this;
		}
		#endregion
		#region SciObject Members
		private SciObject get_SciObject()
		{
			return this;
		}
		#endregion



		#region SciElement Members

		private SciElement get_SciElement()
		{
			return this;
		}

		#endregion
		#region SciNamespace Members

		/// <summary>
		/// The com.tormera members forward to the explicit members above and convert the types;
		/// here the null from ParentNamespace is cast and returned.
		/// </summary>
		com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciNamespace.getContainingNamespace()
		{
			return (com.tormera.openapi.sci.SciNamespace)(this.get_SciNamespace().ParentNamespace());
		}

		string com.tormera.openapi.sci.SciNamespace.getName()
		{
			return( ((SciElement)this.get_SciNamespace()).Name );
		}


		com.tormera.openapi.sci.@enum.SciClassEnumeration  com.tormera.openapi.sci.SciNamespace.classes()
		{
			return new SciClassEnumerationAdapter(this.get_SciNamespace().Classes);
		}

		com.tormera.openapi.sci.@enum.SciNamespaceDeclarationEnumeration 
			com.tormera.openapi.sci.SciNamespace.declarations()
		{
			// No declarations are exposed.
			return null;
		}

		com.tormera.openapi.sci.@enum.SciNamespaceEnumeration 
			com.tormera.openapi.sci.SciNamespace.namespaces()
		{
			return new SciNamespaceEnumerationAdapter(this.get_SciNamespace().Namespaces);

		}

		#endregion
		#region SciContainer Members

		com.tormera.openapi.sci.SciObject 
			com.tormera.openapi.sci.SciContainer.paste(
			com.tormera.openapi.sci.SciObject @object, 
			com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return (com.tormera.openapi.sci.SciObject 
				)this.get_SciContainer().Paste
				((SciObject)@object,(SciObject)anchor,before );			
		}

		bool com.tormera.openapi.sci.SciContainer.canPaste(
			com.tormera.openapi.sci.SciObject @object, 
			com.tormera.openapi.sci.SciObject anchor, bool before)
		{
			return  this.get_SciContainer().CanPaste((SciObject)@object,(SciObject)anchor ,before  );
		}

		com.tormera.openapi.sci.@enum.SciObjectEnumeration 
			com.tormera.openapi.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(this.get_SciContainer().Objects );
		}
		#endregion

		#region SciObject Members

		bool com.tormera.openapi.sci.SciObject.isReadOnly()
		{
			return get_SciObject().ReadOnly ;
		}

		com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
		{
			return (com.tormera.openapi.sci.SciProject) this.get_SciObject().Project ;
		}

		com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
		{
			return (com.tormera.openapi.sci.SciFile) this.get_SciObject().ContainingFile ;
		}

		object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
		{
			return  this.get_SciObject().UserData[key] ;
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(
			com.tormera.openapi.sci.SciObject newObject)
		{
			return (com.tormera.openapi.sci.SciObject)this.get_SciObject().Replace((SciObject)newObject );
		}

		com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
		{
			return (com.tormera.openapi.sci.SciScope)this.get_SciObject().ContainingScope ;
		}

		bool com.tormera.openapi.sci.SciObject.canDelete()
		{
			return this.get_SciObject().CanDelete() ;
		}

		void com.tormera.openapi.sci.SciObject.delete()
		{
			 this.get_SciObject().Delete() ;
		}

		void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object @value)
		{
			this.get_SciObject().UserData[key] = value;
		}

		bool com.tormera.openapi.sci.SciObject.canReplace(
			com.tormera.openapi.sci.SciObject newObject)
		{
			return this.get_SciObject().CanReplace((SciObject)newObject);
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
		{
			return (com.tormera.openapi.sci.SciObject)this.get_SciObject().Copy();
		}

		bool com.tormera.openapi.sci.SciObject.canCut()
		{
			return this.get_SciObject().CanCut() ;
		}

		com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
		{
			// Wraps the SciTextPositions from Positions in a JTextPositions.
			return new JTextPositions(this.get_SciObject().Positions );
		}

		com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
		{
			return (com.tormera.openapi.sci.SciObject)this.get_SciObject().Cut() ;
		}

		string com.tormera.openapi.sci.SciObject.getText()
		{
			return this.get_SciObject().GetText();
		}

		string com.tormera.openapi.sci.SciObject.getLanguage()
		{
			return this.get_SciObject().Language;
		}

		#endregion

		#region SciElement Members

		bool com.tormera.openapi.sci.SciElement.isDeleted()
		{
			return this.get_SciElement().Deleted ;
		}

		void com.tormera.openapi.sci.SciElement.setProperty(int property, bool value)
		{
			this.get_SciElement().SciProperties[(SciProperty)property] = value;
		}

		string com.tormera.openapi.sci.SciElement.getName()
		{
			return this.get_SciElement().Name;
		}

		long com.tormera.openapi.sci.SciElement.getTimeStamp()
		{
			return this.get_SciElement().TimeStamp ;
		}

		bool com.tormera.openapi.sci.SciElement.isPropertyWritable(int property)
		{
			return get_SciElement().SciProperties.Writable ( (SciProperty)property);
		}

		bool com.tormera.openapi.sci.SciElement.hasProperty(int property)
		{
			return this.get_SciElement().SciProperties[(SciProperty)property];
		}

		void com.tormera.openapi.sci.SciElement.setName(string name)
		{
			this.get_SciElement().Name = name;
		}

		bool com.tormera.openapi.sci.SciElement.canSetName(string name)
		{
			return this.get_SciElement().CanSetName(name);
		}

		bool com.tormera.openapi.sci.SciElement.isPropertyReadable(int property)
		{
			return this.get_SciElement().SciProperties.Readable( (SciProperty)property);
		}

		int com.tormera.openapi.sci.SciElement.getKind()
		{
			return (int)this.get_SciElement().Kind;
		}


		com.tormera.openapi.sci.SciTagList com.tormera.openapi.sci.SciElement.getTagList()
		{
			return (com.tormera.openapi.sci.SciTagList)(this.get_SciElement().TagList );
		}

		string com.tormera.openapi.sci.SciElement.getQualifiedName()
		{
			return this.get_SciElement().QualifiedName;
		}

		string com.tormera.openapi.sci.SciElement.getDeclarationText()
		{
			return this.get_SciElement().DeclarationText ;
		}

		bool com.tormera.openapi.sci.SciElement.canSetProperty(int property, bool value)
		{
			return this.get_SciElement().SciProperties.CanSet((SciProperty)property,value);

		}

		void com.tormera.openapi.sci.SciElement.visitReferences(
			com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,
			bool inDeclarationsOnly)
		{
			// Each visitReferences wraps the incoming visitor in a ReferenceVisitorProxy and
			// passes its ReferenceVisitor on; the members reached do nothing.
			ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy(visitor);
			this.get_SciElement().VisitReferences(visitorProxy.ReferenceVisitor, inDeclarationsOnly);

		}

		void com.tormera.openapi.sci.SciElement.visitReferences(
			com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor,
			com.tormera.openapi.sci.SciElement referencedElement)
		{
			ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy(visitor);
			this.get_SciElement().VisitReferences(visitorProxy.ReferenceVisitor, (SciElement)referencedElement);
		}

		void com.tormera.openapi.sci.SciElement.visitReferences(
			com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
		{
			ReferenceVisitorProxy visitorProxy = new ReferenceVisitorProxy(visitor);
			this.get_SciElement().VisitReferences(visitorProxy.ReferenceVisitor);
		}

		/// <summary>
		/// Modifiers, renaming and element visitors are not supported: these return null or false.
		/// </summary>
		int[] com.tormera.openapi.sci.SciElement.getModifiers(
			bool declaredOnly)
		{
			return null;
		}

		bool com.tormera.openapi.sci.SciElement.canChangeName()
		{
			return false;
		}

		object com.tormera.openapi.sci.SciElement.accept(
			com.tormera.openapi.sci.visitor.SciElementVisitor visitor)
		{
			return null;
		}

		#endregion
	}//end of class
}//end of namespace
