/*
 * Collects the child entries of a code namespace for the model. It resolves the namespace from the
 * parent entity through the abstract GetSciNamespace. It then gathers unique-name descriptors for
 * three kinds of child: sub-namespaces, subfolders of the namespace's model folder that have no
 * namespace yet, and classifiers. ScanForNamespaces must run before ScanForSubfolders because both
 * share nsQNSet, the set of qualified namespace names. That shared set keeps a folder whose
 * namespace is already listed from being turned into a second namespace. The resulting entities
 * are bound either to source code or through the design-model utility, depending on their
 * $isSourceCode property.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.IDECore.Project;

namespace Elrevia.Together.ModelPerformers.Children {
  public abstract class BasicNamespaceChildEntitiesPerformer: SciChildEntitiesPerformer {
    
    /// <summary>
    /// Should be overriden by successors.
    /// If parent is project then project's root namespace should be returned.
    /// </summary>
    abstract protected SciNamespace GetSciNamespace(Entity parent);
    #region SciNode implementation
    
    /// <summary>
    /// Returns null when no namespace is found, and the descriptor set otherwise. Subfolder
    /// scanning is skipped when the parent has a $libraryImport property, so an imported library
    /// contributes only its existing namespaces and classifiers.
    /// </summary>
    protected override ICollection GetChildNodes(Entity parent, bool onlyNew) {
      SciNamespace sciNS=GetSciNamespace(parent);
      if (sciNS==null) return null;
      Hashset undSet=new Hashset();
      Hashset nsQNSet=new Hashset();
      ScanForNamespaces(sciNS, undSet, nsQNSet, onlyNew);
      if (parent.getPropertyValue("$libraryImport") == null) {
        ScanForSubfolders(sciNS, undSet, nsQNSet);
      }
      ScanForClassifiers(sciNS, undSet, onlyNew);
      return undSet;
    }
    #endregion

    protected virtual void ScanForNamespaces(SciNamespace ns, Hashset undSet, Hashset nsQNSet, bool onlyNew) {
      Entity nsEntity=(Entity)SciHelperAccess.SciHelper.FindModelNode(ns);
      IEnumerator nss=ns.Namespaces.GetEnumerator();
      while(nss.MoveNext()) {
        SciNamespace subNS=nss.Current as SciNamespace;
        // A namespace is left out when isSkipRequiredForNode asks to skip it for this onlyNew
        // pass. Deleted namespaces are neither listed nor recorded in nsQNSet, so a folder with a
        // deleted namespace's name can still produce a new one.
        if (isSkipRequiredForNode(subNS, onlyNew)) continue;
        if (!subNS.Deleted) {
          UniqueNameDescriptor und=SciUtils.CreateUNDescriptor(subNS);
          undSet.Add(und);
          nsQNSet.Add(subNS.QualifiedName);
        }
      }
    }
    
    protected virtual void ScanForClassifiers(SciNamespace ns, Hashset undSet, bool onlyNew) {
      IEnumerator classes=ns.Classes.GetEnumerator();
      while(classes.MoveNext()) {
        SciClass clazz=classes.Current as SciClass;
        if (isSkipRequiredForNode(clazz, onlyNew)) continue;
        // Only classifiers whose kind passes IsValidSciKind are listed. An association class adds
        // a second descriptor for its link aspect, so one class can yield two entries.
        if (clazz!=null && IsValidSciKind(clazz.Kind)) {
          undSet.Add(SciUtils.CreateUNDescriptor(clazz));
          if (SciUtils.IsAssociationClass(clazz)) {
            undSet.Add(SciUinDescriptorAdapter.CreateAssociationClassLinkAspectUNDescriptor(clazz, null));
          }
        }
      }
    }
    
    protected virtual void ScanForSubfolders(SciNamespace ns, Hashset undSet, Hashset nsQNSet) {
      string modFolder=SciUtils.GetProjectModelFolder(ns);
      string nsFolder=SciUtils.GetNamespaceModelFolder(ns, modFolder);
      // a project without model support has no model folder, so no subfolders
      if (nsFolder==null) return;
      DirectoryInfo nsDir=new DirectoryInfo(nsFolder);
      if (!nsDir.Exists) return;
      DirectoryInfo[] subDirs= null;
      try {
        subDirs= nsDir.GetDirectories();
      }
      catch (Exception e) {
        GlobalLog.Instance.TraceException("ModelPerformers", this, e);
        subDirs=new DirectoryInfo[]{}; 
      }
      IIdeProject project=ProjectManagerAccess.Instance.SupportedGroup.GetProject(ns.Project.Name);
      for(int i=0; i<subDirs.Length; i++) {
        DirectoryInfo subDir=subDirs[i];
        string subDirName=subDir.Name;
        // Only folders that the project's files-and-diagrams tracking contains are turned into
        // namespaces; other directories are ignored.
        if (DSUtils.FilesAndDiagrams.ContainsFolder(project, subDir.FullName)) {
          String nsQualifName=ns.QualifiedName;
          // The candidate name is matched against nsQNSet. Under a namespace with an empty
          // qualified name, folder Util gives Util. Under App.Core, it gives App.Core.Util.
          if (nsQualifName.Length>0) {
            nsQualifName=nsQualifName+"."+subDirName;
          }
          else {
            nsQualifName=subDirName;
          }
          if(!nsQNSet.Contains(nsQualifName)) {
            // A new namespace comes from the project factory and is named after the folder when
            // that name is allowed. It is then pasted into ns. The pasted result, not the fresh
            // object, supplies the descriptor and the name recorded in nsQNSet.
            SciNamespace subNS=ns.Project.GetFactory().NewNamesapce();
            if (subNS!=null && ns.CanPaste(subNS, null, false)) {
              if (subNS.CanSetName(subDirName)) subNS.Name=subDirName;
              subNS=(SciNamespace)ns.Paste(subNS, null, false);
              undSet.Add(SciUtils.CreateUNDescriptor(subNS));
              nsQNSet.Add(subNS.QualifiedName);
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Interfaces, classes, structs, enums, delegates and annotation types are accepted. Every
    /// other kind returns false and is left out of the child list.
    /// </summary>
    protected virtual bool IsValidSciKind(SciElementKind kind) {
      switch(kind) {
        case SciElementKind.Interface:
        case SciElementKind.Class:
        case SciElementKind.Struct:
        case SciElementKind.Enum:
        case SciElementKind.Delegate:
        case SciElementKind.ANNOTATION_TYPE:
          return true;
      }
      return false;
    }
    
    /// <summary>
    /// The property is compared as a string with Boolean.TrueString, so only the exact text True
    /// binds to source code. Any other value, or a missing property, binds through the design-model
    /// utility.
    /// </summary>
    protected override void bindModelElement(Entity entity) {
      string isSourceCode=entity.getPropertyValue("$isSourceCode");
      if (isSourceCode==Boolean.TrueString) {
        SciUtils.BindNodeWithModel(entity);
      }
      else {
        Elrevia.Together.ModelBasics.DesignPerformers.DMPerformerUtil.BindWithModel(entity);
      }
    }
  }
}
