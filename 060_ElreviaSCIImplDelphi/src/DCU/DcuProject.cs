/*
 * Presents the compiled Delphi units listed by the Delphi project's deep-node helper as a
 * library-kind SCI project, implementing both the .NET SciProject interface and the com.elrevia.tg
 * one. Unit wrappers live in the case-insensitive units map, which EnsureUnits keeps in step with
 * the helper's list. EnsureUnits also grows a namespace tree under root from each dotted unit
 * name. Name lookups go through Find, which checks a weak-reference cache before calling
 * DelphiFindType and, for System.Object only, falls back to the mscorlib project. The
 * com.elrevia.tg methods forward to the .NET-style implementations through AsSciProject.
 */
using System;
using System.Collections;

using com.elrevia.tg;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

using com.elrevia.tg.util;

using Elrevia.SCI;

using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Studio.Delphi;


using System.Collections.Generic;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
	public class DcuProject : SciProject, com.elrevia.tg.sci.SciProject {
		#region Unit management

        static public string SYSTEM_NAME = "elrevia.delphi.system";
        static public string SHORT_SYSTEM_NAME = "system";

		/// <summary>
		/// Top of the namespace tree: it has an empty name and no parent, BuildNamespaces adds its
		/// children, and Find returns it for an empty qualified name.
		/// </summary>
		private DcuNamespace root;
		private bool isDotNet;
		private DelphiProject delphi_project;

        /// <summary>
        /// Asks the parse manager to build the deep node for the file's qualified name. It does
        /// nothing when there is no parse manager or when the file belongs to another project.
        /// </summary>
        public void EnsureParsed(SciFile file)
		{
			IProjectParseManager mgr = this.delphi_project.DeepNodeGate.ParseManager;
			if (mgr == null || ((SciObject)(object)file).Project != this.delphi_project)
				return;
			mgr.GetDeepNode(file.QualifiedName, -1);
		}

		/// <summary>
		/// Reconciles units with the helper's unit list. Example: the helper lists {A, B} and units
		/// holds {B, C}; A is wrapped and added, C is flagged deleted and removed, and B keeps its
		/// existing wrapper. Nothing happens when DeepNodeHelper is null.
		/// </summary>
		public void EnsureUnits() {
			if (delphi_project.DeepNodeHelper != null)
			{
				Hashtable hashtable = delphi_project.DeepNodeHelper.GetUnitList();
				foreach (string name in hashtable.Keys)
				{
					if (!units.ContainsKey(name))
					{
						// The namespace path is built before the wrapper exists, so the unit's
						// namespaces are present once it is registered.
						BuildNamespaces(name);
						SciFile f = new DcuFile(hashtable[name] as IDelphiSymType, name, this, delphi_project.DeepNodeHelper);
						units[name] = f;
					}
				}
				// Names to drop are gathered first, because removing keys from a Hashtable while
				// enumerating it throws InvalidOperationException.
				ArrayList list = null;
				foreach (string name in units.Keys)
				{
					if (!hashtable.ContainsKey(name))
					{
						if (list == null)
							list = new ArrayList();
						list.Add(name);
					}
				}
				if (list != null)
				{
					foreach (string name in list)
					{
						DcuFile file = units[name] as DcuFile;
						if (file != null)
							file.isDeleted = true;
						units.Remove(name);
					}
				}
			}
		}


		/// <summary>
		/// Return DcuFile object by name
		/// </summary>
		public SciFile GetDCU(SciFile file, string refText)
		{

			// The file is parsed first, and the unit list is refreshed only on a miss. A name that
			// is still absent gives null, because the Hashtable indexer returns null for a missing
			// key.
			EnsureParsed(file);
			if (!units.ContainsKey(refText))
				EnsureUnits();
			return units[refText] as SciFile;
		}

		/// <summary>
		/// Map (unit name -> DcuFile)
		/// <para>In this map will store wrappers of a symItUnit[s] objects</para>
		/// </summary>
		internal System.Collections.Hashtable units = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
		/// <summary>
		/// Maps a qualified name to a WeakReference to an element, so caching does not keep the
		/// element alive; Find removes entries that have gone stale.
		/// </summary>
		private System.Collections.Hashtable elementCash = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);

		#endregion

		internal DcuProject(DelphiProject proj) {
			delphi_project = proj;
			isDotNet = proj.IsDelphiDotNet;
			root = new DcuNamespace(this, null, String.Empty);
		}

		/// <summary>
		/// Walks a dotted name one segment at a time, reusing a child whose name matches without
		/// regard to case and creating any missing child. Example: "Vcl.Forms" gives
		/// root→Vcl→Forms, and a later "VCL.Graphics" reuses Vcl. The last segment, the unit's own
		/// name, also becomes a namespace node.
		/// </summary>
		private void BuildNamespaces(string fqn)
		{
			DcuNamespace current = root;
			foreach (string part in fqn.Split('.')) 
			{
				DcuNamespace child = null;
				// check if namespace already exists
				foreach (DcuNamespace item in current.childs) 
				{
					if (String.Compare(item.name, part, true) == 0) {
						child = item;
						break;
					}
				}
				if (child == null) {
					child = new DcuNamespace(this, current, part);
					current.childs.Add(child);
				}
				current = child;
			}
		}


		/// <summary>
		/// Only successful searches are cached, so a name that is not found is searched again on
		/// every call.
		/// </summary>
		internal SciElement Find(string qualifiedName)
		{
			//Find in DCU
			if(qualifiedName.Length == 0){
				return this.root;
			}
				
			SciElement result;
			if(elementCash.Contains(qualifiedName))
			{// Check in the cash
				result = (SciElement)((WeakReference)elementCash[qualifiedName]).Target;
				// A cached entry is rejected when it has been collected, deleted or renamed, or
				// when its file is deleted. The name check is case-sensitive although the key is
				// not, so asking for "system.foo" after caching "System.Foo" discards the entry
				// and searches again.
				if( result == null || result.Deleted || 
					!result.QualifiedName.Equals(qualifiedName)
					|| (result.ContainingFile != null && 
						((Elrevia.SCI.SciScope)result.ContainingFile).IsDeleted ))
				{//Deleted element
					elementCash.Remove(qualifiedName);
				}
				else
				{//Return from the cash
					return result;
				}
			}

			// The name is lower-cased before searching from the DCU root.
			result = this.delphi_project.DelphiFindType(qualifiedName.ToLower(), root);
			if(result != null)
			{//Cash found items
				elementCash[qualifiedName] = new WeakReference(result);
			}else if("System.Object".Equals(qualifiedName))
			{//If we are looking for this standard type then
				//use a more 'smart' system search
				return this.SearchInMSCorLib(qualifiedName);
			}
			return result;
		}

		#region Implementation of SciProject

		SciNamespace SciProject.RootNamespace {
			get {
				return root;
			}
		}


		SciProjectKind SciProject.Kind {
			get {
				return SciProjectKind.Library;
			}
		}
		SciNamespace SciProject.FindNamespace(string qualifiedName) {
			return Find(qualifiedName) as SciNamespace;
		}

		SciClass SciProject.FindClass(string qualifiedName) {
			return Find(qualifiedName) as SciClass;
		}
		/// <summary>
		/// findInDependencies is ignored, and FindKnownClass below behaves the same as FindClass.
		/// </summary>
		SciClass SciProject.FindClass(string qualifiedName, bool findInDependencies) {
			return (this as SciProject).FindClass(qualifiedName);
		}

		SciClass SciProject.FindKnownClass(string qualifiedName) {
			return (this as SciProject).FindClass(qualifiedName);
		}

		SciMember SciProject.FindMember(string qualifiedName) {
			return Find(qualifiedName) as SciMember;
		}
		SciElement SciProject.FindElement(string qualifiedName){
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// The lookup ignores case; GetFile below also requires the stored name to match exactly.
		/// Example: with "SysUtils" stored, FindFile("sysutils") returns the file and
		/// GetFile("sysutils") returns null.
		/// </summary>
		SciFile SciProject.FindFile(string qualifiedName) {
			if(units.ContainsKey(qualifiedName))
				return (DcuFile)units[qualifiedName];
			else 
				return null;
		}

		SciFile SciProject.GetFile(string qualifiedName) {
			if(units.ContainsKey(qualifiedName))
			{
				DcuFile result = (DcuFile)units[qualifiedName];
				if( result.name.Equals(qualifiedName) )
					return result;
			}
			return null;
		}

		void SciProject.SetSciPolicy(SciPolicy policy) {
		}

		SciBlueprint SciProject.MatchBlueprints(SciMember member) {
			return null;
		}

		string SciProject.Name {
			get {
				return String.Empty;
			}
		}

		SciLanguageHelper SciProject.GetLanguageHelper() {
			return DcuLanguageHelper.Instance;
		}

		SciGenericFactory SciProject.GetGenericFactory() {
			return null;
		}

		SciFactory SciProject.GetFactory() {
			return null;
		}

		string SciProject.Language {
			get {
				return "delphi";
			}
		}
		#endregion

		#region Implementation of com.elrevia.tg.sci.SciProject
		/// <summary>
		/// The .NET interface is implemented explicitly, so its members can only be reached through
		/// a cast like this one.
		/// </summary>
		private SciProject AsSciProject {
			get {
				return this as SciProject;
			}
		}
		string com.elrevia.tg.sci.SciProject.getLanguage() {
			return AsSciProject.Language;
		}
		object com.elrevia.tg.sci.SciProject.getProjectId() {
			return null;
		}

		com.elrevia.tg.sci.SciProjectType com.elrevia.tg.sci.SciProject.getType() {
			return com.elrevia.tg.sci.SciProjectType.LIBRARY;
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciProject.getRootNamespace() {
			return AsSciProject.RootNamespace as com.elrevia.tg.sci.SciNamespace;
		}

		com.elrevia.tg.sci.enums.SciProjectEnumeration com.elrevia.tg.sci.SciProject.dependencies() {
			// Wraps the model's dependency list for this project in the com.elrevia.tg enumeration
			// adapter.
			return new JSciEnum.SciProjectEnumerationAdapter(Elrevia.SCI.SciModelAccess.Model.GetDependencies(this));
		}

		com.elrevia.tg.sci.SciFactory com.elrevia.tg.sci.SciProject.getFactory() {
			return AsSciProject.GetFactory() as com.elrevia.tg.sci.SciFactory;
		}

		com.elrevia.tg.sci.SciGenericFactory com.elrevia.tg.sci.SciProject.getGenericFactory() {
			return AsSciProject.GetGenericFactory() as com.elrevia.tg.sci.SciGenericFactory;
		}

		com.elrevia.tg.sci.SciLanguageHelper com.elrevia.tg.sci.SciProject.getLanguageHelper() {
			return AsSciProject.GetLanguageHelper() as com.elrevia.tg.sci.SciLanguageHelper;
		}

		com.elrevia.tg.sci.SciVariable com.elrevia.tg.sci.SciProject.findGlobalVariable(string qualifiedName) {
			return null;
		}

		com.elrevia.tg.sci.SciFunction com.elrevia.tg.sci.SciProject.findGlobalFunction(string qualifiedName) {
			return null;
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciProject.findNamespace(string qualifiedName) {
			return AsSciProject.FindNamespace(qualifiedName) as com.elrevia.tg.sci.SciNamespace;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciProject.findClass(string qualifiedName) {
			return AsSciProject.FindClass(qualifiedName) as com.elrevia.tg.sci.SciClass;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciProject.findKnownClass(string qualifiedName) {
			return AsSciProject.FindKnownClass(qualifiedName) as com.elrevia.tg.sci.SciClass;
		}

		com.elrevia.tg.sci.SciMember com.elrevia.tg.sci.SciProject.findMember(string qualifiedName) {
			return AsSciProject.FindMember(qualifiedName) as com.elrevia.tg.sci.SciMember;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciProject.findFile(string qualifiedName) {
			return AsSciProject.FindFile(qualifiedName) as com.elrevia.tg.sci.SciFile;
		}
		#endregion
	
		#region MSCorLib

		/// <summary>
		/// Fetched from the model singleton on first access. A null result is not remembered, so
		/// the fetch is tried again on each access.
		/// </summary>
		internal SciProject MSCorLib
		{
			get
			{
				if(mscorlib == null){
					mscorlib = Elrevia.SCI.Impl.SciModelImpl.Instance.GetMSCorLib();
				}
				return mscorlib;
			}
		}

		private SciProject mscorlib;

		private Hashtable mscorlibElementCash = new Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default); 
		/// <summary>
		/// Works like Find, but uses its own cache and searches from the mscorlib root namespace.
		/// It returns null for a null name or when mscorlib is unavailable, and returns mscorlib's
		/// root for an empty name.
		/// </summary>
		internal SciElement SearchInMSCorLib(string qualifiedName)
		{
			SciProject mscorlib = this.MSCorLib;
			if(qualifiedName == null || mscorlib == null)
			{//No reference then no info
				return null;
			}
			if(qualifiedName.Length == 0)
			{//'' is the root then return it
				return mscorlib.RootNamespace;
			}

			SciElement result;
			if(mscorlibElementCash.Contains(qualifiedName))
			{// Check in the cash
				result = (SciElement)((WeakReference)mscorlibElementCash[qualifiedName]).Target;
				if( result == null || result.Deleted ||
					!result.QualifiedName.Equals( qualifiedName ) ||
					(result.ContainingFile != null && 
					((Elrevia.SCI.SciScope)result.ContainingFile).IsDeleted ))
				{//Deleted element
					mscorlibElementCash.Remove(qualifiedName);	
				}
				else
				{//Return from the cash
					return result;
				}
			}

			result = this.delphi_project.DelphiFindType(qualifiedName.ToLower(), mscorlib.RootNamespace);
			if(result != null)
			{//Cash found items
				mscorlibElementCash[qualifiedName] = new WeakReference(result);
			}
			return result;
		}
		
		#endregion
	}
}
