/*
 * Routes help requests to a set of registered viewers and, when several could answer, lets an
 * optional selector choose between them. THelpManager wraps each viewer in a THelpViewerNode
 * carrying its registration ID. It puts that node in a general list, and also in extended or
 * special WinHelp lists when the viewer implements those interfaces. Keyword requests use the
 * general list, context and topic requests the extended list, and Hook maps numeric commands onto
 * these paths. Release removes a viewer's nodes by ID, Dispose shuts down the remaining viewers,
 * and EHelpSystemException reports requests that no viewer can serve.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using MetaClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.HelpIntfs {
	public partial class EHelpSystemException : Exception {

		/// <summary>
		/// These factory and object members all forward to ExceptionHelper or TObjectHelper,
		/// passing the metaclass or this instance, and hold no logic of their own.
		/// </summary>
		public static Exception CreateFmt(MetaClass Self, [In] string Msg, [In] params object[] Args) { return ExceptionHelper.CreateFmt(Self, Msg, Args); }
		public static Exception CreateHelp(MetaClass Self, [In] string Msg, int AHelpContext) { return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
		public static Exception CreateFmtHelp(MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext) { return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }
		public int HResult() { return ExceptionHelper.HResult(this); }
		public void Free() { TObjectHelper.Free((object)this); }
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType((object)this); }
		public static string ClassName(MetaClass Self) { return TObjectHelper.ClassName((ClassReference)Self); }
		public static bool ClassNameIs(MetaClass Self, [In] string Name) { return TObjectHelper.ClassNameIs((ClassReference)Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(MetaClass Self) { return TObjectHelper.ClassParent((ClassReference)Self); }
		public static Type ClassInfo(MetaClass Self) { return TObjectHelper.ClassInfo((ClassReference)Self); }
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom((ClassReference)Self, AClass); }
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) { return TObjectHelper.MethodAddress((ClassReference)Self, AName); }
		public static string MethodName(MetaClass Self, MemberInfo ACode) { return TObjectHelper.MethodName((ClassReference)Self, ACode); }
		public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress((object)this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch((object)this, ref Message); }
		/// <summary>
		/// Running Unit's class constructor first makes that unit's static setup precede any use of
		/// this type.
		/// </summary>
		static EHelpSystemException() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
		public EHelpSystemException() { }
		public EHelpSystemException(string message) : base(message) { }
		public EHelpSystemException(string message, Exception innerException) : base(message, innerException) { }
	}


	internal partial class THelpManager : IHelpSystem, IHelpManager, IDisposable {

		/// <summary>
		/// Optional chooser used when several viewers could answer; when it is null, the first
		/// candidate or a fallback viewer is used instead.
		/// </summary>
		internal IHelpSelector FHelpSelector;
		/// <summary>
		/// Every registered viewer, in registration order; the other two lists hold separate nodes
		/// for some of the same viewers, with matching IDs.
		/// </summary>
		internal TObjectList FViewerList;
		internal TObjectList FExtendedViewerList;
		internal TObjectList FSpecialWinHelpViewerList;
		/// <summary>
		/// Starts at 1 and only ever increments, so IDs are not reused after Release.
		/// </summary>
		internal int FNextViewerID;
		internal int FHandle;
		/// <summary>
		/// Requests update this only when they are given a non-empty name, so an empty argument
		/// keeps the previous file.
		/// </summary>
		internal string FHelpFile;
		/// <summary>
		/// Set at the end of Dispose so that a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;


		/// <summary>
		/// Shuts viewers down starting from the last one. The while loop moves on only if ShutDown
		/// causes that last node to leave FViewerList, as Release does by ID; the Clear calls then
		/// empty any nodes still left.
		/// </summary>
		internal void UnloadAllViewers() {

			while (FViewerList.Count > 0)
			{
				((THelpViewerNode)FViewerList[((FViewerList).Count - 1)]).Viewer.ShutDown();
			}
			FViewerList.Clear();
			FExtendedViewerList.Clear();
			FSpecialWinHelpViewerList.Clear();
		}

		/// <summary>
		/// Asks every viewer, in registration order, to soft shut down, and removes nothing from
		/// the lists.
		/// </summary>
		internal void DoSoftShutDown() {

			int last = FViewerList.Count - 1;
			for (int index = 0; index <= last; index++)
			{
				((THelpViewerNode)FViewerList[index]).Viewer.SoftShutDown();
			}
		}

		/// <summary>
		/// With exactly one viewer, it shows that viewer's contents if it can, and otherwise does
		/// nothing. With zero or several viewers and a selector, it collects the capable viewers by
		/// name, throws if there are none, shows the only one directly, or sorts the names and lets
		/// the selector pick. Without a selector, it uses the first viewer if that viewer is
		/// capable and throws otherwise. Example: three viewers, two capable, selector set, so two
		/// names are sorted, the selector returns 1, and the viewer behind the second sorted name
		/// shows.
		/// </summary>
		internal void DoTableOfContents() {

			if (FViewerList.Count == 1)
			{
				if (((THelpViewerNode)FViewerList[0]).Viewer.CanShowTableOfContents())
					((THelpViewerNode)FViewerList[0]).Viewer.ShowTableOfContents();
			}
			else
			{
				if (FHelpSelector != null)
				{
					THelpViewerNode helpViewer;
					int i;
					TStringList Strings = new TStringList();
					try
					{
						int last = FViewerList.Count - 1;
						for (i = 0; i <= last; i++)
						{
							helpViewer = ((THelpViewerNode)FViewerList[i]);
							if (helpViewer.Viewer.CanShowTableOfContents())
								Strings.AddObject(helpViewer.Viewer.GetViewerName(), helpViewer);
						}
						if (Strings.Count > 1)
						{
							// Sorting changes the order the selector sees, so its return value
							// indexes the sorted list, and get_Objects maps that index back to the
							// node.
							Strings.Sort();
							i = FHelpSelector.TableOfContents(Strings);
							((THelpViewerNode)Strings.get_Objects(i)).Viewer.ShowTableOfContents();
						}
						else if (Strings.Count == 1)
							((THelpViewerNode)Strings.get_Objects(0)).Viewer.ShowTableOfContents();
						else
							throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:hNoTableOfContents"));
					}
					finally
					{
						// Freeing in finally releases the list even when the no-contents exception
						// is thrown.
						Strings.Free();
					}
				}
				else
					if ((FViewerList.Count > 0) && ((THelpViewerNode)FViewerList[0]).Viewer.CanShowTableOfContents())
					((THelpViewerNode)FViewerList[0]).Viewer.ShowTableOfContents();
				else
					throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:hNoTableOfContents"));
			}
		}

		/// <summary>
		/// Records a non-empty help file, then forwards the call to the special WinHelp viewer at
		/// index 0, returning its result; it returns false when that list is empty. Both branches
		/// call index 0, so with several such viewers only the first one is called.
		/// </summary>
		internal bool CallSpecialWinHelp(int handle, [In]string helpFile, ushort command, int data) {

			bool result = false;
			if (!string.IsNullOrEmpty(helpFile))
				FHelpFile = helpFile;
			if (FSpecialWinHelpViewerList.Count > 0)
			{
				if (FSpecialWinHelpViewerList.Count == 1)
				{
					ICustomHelpViewer viewer = ((THelpViewerNode)FSpecialWinHelpViewerList[0]).Viewer;
					result = ((ISpecialWinHelpViewer)viewer).CallWinHelp(handle, helpFile, command, data);
				}
				else
				{
					ICustomHelpViewer viewer = ((THelpViewerNode)FSpecialWinHelpViewerList[0]).Viewer;
					result = ((ISpecialWinHelpViewer)viewer).CallWinHelp(handle, helpFile, command, data);
				}
			}
			return result;
		}

		/// <summary>
		/// IDs start at 1 and the help file starts empty; no selector is assigned until
		/// AssignHelpSelector is called.
		/// </summary>
		public THelpManager() {
			FViewerList = new TObjectList();
			FExtendedViewerList = new TObjectList();
			FSpecialWinHelpViewerList = new TObjectList();
			FHelpFile = "";
			FNextViewerID = 1;
		}

		/// <summary>
		/// Gives the viewer the next ID, appends a node for it to the general list and tells the
		/// viewer its ID. It then appends new nodes with the same ID to the extended and special
		/// lists when the viewer implements those interfaces. Example: a first viewer implementing
		/// IExtendedHelpViewer gets ID 1, lands in two lists, and FNextViewerID becomes 2.
		/// </summary>
		public IHelpManager RegisterViewer(
	[In]ICustomHelpViewer newViewer) {
			THelpViewerNode viewerNode;

			viewerNode = new THelpViewerNode(newViewer);
			viewerNode.ViewerID = FNextViewerID;
			FViewerList.Insert(FViewerList.Count, viewerNode);
			// Release later removes nodes by this same ID, across all three lists.
			newViewer.NotifyID(viewerNode.ViewerID);
			if (newViewer is IExtendedHelpViewer)
			{
				viewerNode = new THelpViewerNode(newViewer);
				viewerNode.ViewerID = FNextViewerID;
				FExtendedViewerList.Insert(FExtendedViewerList.Count, viewerNode);
			}
			if (newViewer is ISpecialWinHelpViewer)
			{
				viewerNode = new THelpViewerNode(newViewer);
				viewerNode.ViewerID = FNextViewerID;
				FSpecialWinHelpViewerList.Insert(FSpecialWinHelpViewerList.Count, viewerNode);
			}
			FNextViewerID++;
			return (IHelpManager)this;
		}

		/// <summary>
		/// The first pass counts viewers whose UnderstandsKeyword result is positive and remembers
		/// the last such index. No match throws hNothingFound with the keyword, one match shows the
		/// keyword directly, and several matches start a second pass. Example: viewers 0 and 2
		/// match, so m is 2 and j is 2, and the multi-match path runs.
		/// </summary>
		public void ShowHelp([In]string HelpKeyword, [In]string HelpFileName) {
			int i;
			int j, last, index, m;

			j = 0;
			m = 0;
			// Assigns through the HelpFile property, which stores the name; an empty name leaves
			// the previous file in place.
			if (!string.IsNullOrEmpty(HelpFileName))
				HelpFile = HelpFileName;
			// With no viewers registered, the call returns without showing anything or throwing.
			if (FViewerList.Count > 0)
			{
				last = FViewerList.Count - 1;
				for (index = 0; index <= last; index++)
				{
					i = ((THelpViewerNode)FViewerList[index]).Viewer.UnderstandsKeyword(HelpKeyword);
					if (i > 0)
					{
						j = index;
						m++;
					}
				}
				if (m == 0)
				{
					object[] args;

					args = new object[]{HelpKeyword};
					throw EHelpSystemException.CreateFmt(EHelpSystemException.MetaClass.Instance, Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:hNothingFound"), args);
				}
				if (m == 1)
					((THelpViewerNode)FViewerList[j]).Viewer.ShowHelp(HelpKeyword);
				if (m > 1)
				{
					TStringList Strings;
					THelpViewerNode viewerNode;
					TStringList helpStrings;
					int selected;

					Strings = new TStringList();
					last = FViewerList.Count - 1;
					for (index = 0; index <= last; index++)
					{
						viewerNode = ((THelpViewerNode)FViewerList[index]);
						i = viewerNode.Viewer.UnderstandsKeyword(HelpKeyword);
						if (i > 0)
						{
							// Every help string from every matching viewer goes into one combined
							// list, each tagged with its node so the chosen entry can be routed
							// back.
							helpStrings = viewerNode.Viewer.GetHelpStrings(HelpKeyword);
							int lastString = helpStrings.Count - 1;
							for (int k = 0; k <= lastString; k++)
							{
								Strings.AddObject(helpStrings.get_Strings(k), viewerNode);
							}
							// Each viewer's returned list is freed once its strings have been
							// copied.
							helpStrings.Free();
						}
					}
					// With a selector, the combined list is sorted and a negative choice shows
					// nothing; without one, the first gathered string, in viewer order, is shown.
					if (FHelpSelector != null)
					{
						Strings.Sort();
						selected = FHelpSelector.SelectKeyword(Strings);
						if (selected >= 0)
							((THelpViewerNode)Strings.get_Objects(selected)).Viewer.ShowHelp(Strings.get_Strings(selected));
					}
					else
						((THelpViewerNode)Strings.get_Objects(0)).Viewer.ShowHelp(Strings.get_Strings(0));
					Strings.Free();
				}
			}
		}

		/// <summary>
		/// Uses only the extended list: it throws hNoContext when that list is empty and
		/// hNoContextFound when no viewer understands the context, and one match displays directly.
		/// With several matches, a selector that also implements IHelpSelector2 picks among the
		/// matching viewers' unsorted names. A negative pick, a plain selector or no selector all
		/// fall back to ViewContextHelp. Viewers receive the HelpFileName argument, possibly empty,
		/// rather than the stored HelpFile.
		/// </summary>
		public void ShowContextHelp([In]int ContextID, [In]string HelpFileName) {
			int i, last;
			int helpCount = 0;
			int matched = 0;
			THelpViewerNode viewerNode;
			ICustomHelpViewer viewer;

			if (!string.IsNullOrEmpty(HelpFileName))
				HelpFile = HelpFileName;
			if (FExtendedViewerList.Count == 0)
				throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:hNoContext"));
			last = FExtendedViewerList.Count - 1;
			for (i = 0; i <= last; i++)
			{
				viewer = ((THelpViewerNode)FExtendedViewerList[i]).Viewer;
				if (((IExtendedHelpViewer)viewer).UnderstandsContext(ContextID, HelpFileName))
				{
					helpCount++;
					matched = i;
				}
			}
			if (helpCount == 0)
				throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:hNoContextFound"));
			else
				if (helpCount == 1)
				((IExtendedHelpViewer)((THelpViewerNode)FExtendedViewerList[matched]).Viewer).DisplayHelpByContext(ContextID, HelpFileName);
			else
				if (FHelpSelector != null)
			{
				IHelpSelector2 selector2 = FHelpSelector as IHelpSelector2;
				if (selector2 != null)
				{
					TStringList Strings = new TStringList();
					try
					{
						int selected;

						last = FExtendedViewerList.Count - 1;
						for (i = 0; i <= last; i++)
						{
							viewerNode = ((THelpViewerNode)FExtendedViewerList[i]);
							viewer = viewerNode.Viewer;
							if (((IExtendedHelpViewer)viewer).UnderstandsContext(ContextID, HelpFileName))
							{
								Strings.AddObject(viewerNode.Viewer.GetViewerName(), viewerNode);
							}
						}
						selected = selector2.SelectContext(Strings);
						if (selected >= 0)
						{
							viewer = ((THelpViewerNode)Strings.get_Objects(selected)).Viewer;
							((IExtendedHelpViewer)viewer).DisplayHelpByContext(ContextID, HelpFileName);
						}
						else
							THelpManager.ViewContextHelp(this, ContextID, HelpFileName);
					}
					finally
					{
						Strings.Free();
					}
				}
				else
					THelpManager.ViewContextHelp(this, ContextID, HelpFileName);
			}
			else
				THelpManager.ViewContextHelp(this, ContextID, HelpFileName);
		}

		/// <summary>
		/// Same behaviour as DoTableOfContents, including its exceptions.
		/// </summary>
		public void ShowTableOfContents() { this.DoTableOfContents(); }

		/// <summary>
		/// Throws hNoTopics only when no extended viewer exists; otherwise the first viewer that
		/// understands the topic displays it, and the method returns silently if none does.
		/// </summary>
		public void ShowTopicHelp([In]string Topic, [In]string HelpFileName) {

			if (!string.IsNullOrEmpty(HelpFileName))
				HelpFile = HelpFileName;
			if (FExtendedViewerList.Count == 0)
				throw new EHelpSystemException(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:hNoTopics"));
			int last = FExtendedViewerList.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				ICustomHelpViewer viewer = ((THelpViewerNode)FExtendedViewerList[i]).Viewer;
				if (((IExtendedHelpViewer)viewer).UnderstandsTopic(Topic))
				{
					((IExtendedHelpViewer)viewer).DisplayTopic(Topic);
					break;
				}
			}
		}

		/// <summary>
		/// Replaces any earlier selector; passing null removes it.
		/// </summary>
		public void AssignHelpSelector(IHelpSelector Selector) {

			if (FHelpSelector != null)
				FHelpSelector = null;
			FHelpSelector = Selector;
		}

		/// <summary>
		/// Stores a non-empty help file, then dispatches on Command: 1 and 8 show context help for
		/// Data, 2 soft-shuts the viewers, 3 shows the table of contents, and any other value goes
		/// to CallSpecialWinHelp. It returns true whenever the dispatched call returns, even when
		/// the special call reports false; exceptions from these paths propagate.
		/// </summary>
		public bool Hook(int Handle, string HelpFile, ushort Command, int Data) {

			if (!string.IsNullOrEmpty(HelpFile)) FHelpFile = HelpFile;
			switch (Command)
			{
				case 1:
					this.ShowContextHelp(Data, HelpFile); break;
				case 8:
					this.ShowContextHelp(Data, HelpFile); break;
				case 2:
					this.DoSoftShutDown(); break;
				case 3:
					this.DoTableOfContents(); break;
				default: this.CallSpecialWinHelp(Handle, HelpFile, Command, Data); break;
			}
			return true;
		}

		/// <summary>
		/// Both read through the properties, which return the stored fields unchanged.
		/// </summary>
		public int GetHandle() { return Handle; }
		public string GetHelpFile() { return HelpFile; }

		/// <summary>
		/// Walks each list from the end so that Delete does not shift entries not yet checked;
		/// every node with the ID is removed, and an unknown ID changes nothing.
		/// </summary>
		public void Release([In]int ViewerID) {
			int index;

			for (index = FViewerList.Count - 1; index >= 0; index--)
			{
				if (((THelpViewerNode)FViewerList[index]).ViewerID == ViewerID)
					FViewerList.Delete(index);
			}
			for (index = FExtendedViewerList.Count - 1; index >= 0; index--)
			{
				if (((THelpViewerNode)FExtendedViewerList[index]).ViewerID == ViewerID)
					FExtendedViewerList.Delete(index);
			}
			for (index = FSpecialWinHelpViewerList.Count - 1; index >= 0; index--)
			{
				if (((THelpViewerNode)FSpecialWinHelpViewerList[index]).ViewerID == ViewerID)
					FSpecialWinHelpViewerList.Delete(index);
			}
		}

		[Browsable(false)]
		public int Handle {
			get { return FHandle; }
			set { FHandle = value; }
		}


		[Browsable(false)]
		public string HelpFile {
			get { return FHelpFile; }
			set { FHelpFile = value; }
		}


		/// <summary>
		/// Viewers are unloaded before the lists are freed because UnloadAllViewers reads all three
		/// lists.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_)
			{
				this.UnloadAllViewers();
				if (FHelpSelector != null)
					FHelpSelector = null;
				FSpecialWinHelpViewerList.Free();
				FExtendedViewerList.Free();
				FViewerList.Free();
				Disposed_ = true;
			}
		}
		public void Free() { TObjectHelper.Free((object)this); }
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType((object)this); }
		public static string ClassName(MetaClass Self) { return TObjectHelper.ClassName((ClassReference)Self); }
		public static bool ClassNameIs(MetaClass Self, [In] string Name) { return TObjectHelper.ClassNameIs((ClassReference)Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(MetaClass Self) { return TObjectHelper.ClassParent((ClassReference)Self); }
		public static Type ClassInfo(MetaClass Self) { return TObjectHelper.ClassInfo((ClassReference)Self); }
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom((ClassReference)Self, AClass); }
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) { return TObjectHelper.MethodAddress((ClassReference)Self, AName); }
		public static string MethodName(MetaClass Self, MemberInfo ACode) { return TObjectHelper.MethodName((ClassReference)Self, ACode); }
		public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress((object)this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch((object)this, ref Message); }
		static THelpManager() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
		/// <summary>
		/// Fallback that uses the first extended viewer without asking whether it understands the
		/// context; every caller is in the branch with at least two matches, so the list is not
		/// empty.
		/// </summary>
		private static void ViewContextHelp([In]THelpManager manager, [In]int contextID, [In]string helpFileName) {

			ICustomHelpViewer viewer = ((THelpViewerNode)manager.FExtendedViewerList[0]).Viewer;
			((IExtendedHelpViewer)viewer).DisplayHelpByContext(contextID, helpFileName);
		}
	}


	internal partial class THelpViewerNode {

		/// <summary>
		/// The viewer is fixed at construction, while the ID is assigned afterwards by
		/// RegisterViewer.
		/// </summary>
		internal ICustomHelpViewer FViewer;
		internal int FViewerID;

		public THelpViewerNode(
    [In]ICustomHelpViewer Viewer) {

			FViewer = Viewer;
		}
		[Browsable(false)]
		public ICustomHelpViewer Viewer {
			get { return FViewer; }
		}

		[Browsable(false)]
		public int ViewerID {
			get { return FViewerID; }
			set { FViewerID = value; }
		}
		public void Free() { TObjectHelper.Free((object)this); }
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType() { return TObjectHelper.ClassType((object)this); }
		public static string ClassName(MetaClass Self) { return TObjectHelper.ClassName((ClassReference)Self); }
		public static bool ClassNameIs(MetaClass Self, [In] string Name) { return TObjectHelper.ClassNameIs((ClassReference)Self, Name); }
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(MetaClass Self) { return TObjectHelper.ClassParent((ClassReference)Self); }
		public static Type ClassInfo(MetaClass Self) { return TObjectHelper.ClassInfo((ClassReference)Self); }
		public static bool InheritsFrom(MetaClass Self, ClassReference AClass) { return TObjectHelper.InheritsFrom((ClassReference)Self, AClass); }
		public static MemberInfo MethodAddress(MetaClass Self, [In] string AName) { return TObjectHelper.MethodAddress((ClassReference)Self, AName); }
		public static string MethodName(MetaClass Self, MemberInfo ACode) { return TObjectHelper.MethodName((ClassReference)Self, ACode); }
		public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress((object)this, AName); }
		public void Dispatch(ref object Message) { TObjectHelper.Dispatch((object)this, ref Message); }
		static THelpViewerNode() { RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
	}
}
