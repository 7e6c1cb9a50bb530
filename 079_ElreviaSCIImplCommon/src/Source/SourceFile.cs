/*
 * Represents one source file of a project as a tree of child objects filled from a parse of the
 * platform file's text. Edits go through one shared, reference-counted FileUpdater: callers take
 * it with GetUpdater or GetUpdaterWithBody in a using block, queue text replacements and objects
 * to re-bind, and when the outermost reference is disposed DropUpdater applies all replacements in
 * one pass, then reparses and re-binds the queued objects to their new nodes. The parse without
 * bodies is cached through a weak reference and dropped whenever the text is rewritten, and a
 * counter timestamp grows with each change. Two parallel interface families are implemented, and
 * the com.elrevia.tg.sci members forward to the Elrevia.SCI ones through the As* casts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Elrevia.SCI.Impl.Common.Tuples;
using Elrevia.SCI.Impl.JSciEnum;
using VFS;
using com.elrevia.tg.sci.enums;
namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	public class SourceFile : Elrevia.SCI.SciFile, Elrevia.SCI.SciScope, Elrevia.SCI.SciContainer, Elrevia.SCI.SciObject, com.elrevia.tg.sci.SciFile, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciObject, ChildsHolder, IUpdaterProvider
	{
		/// <summary>
		/// Shared by every caller that asks for an updater while one is open, so nested using
		/// blocks all feed the same modification lists.
		/// </summary>
		[NonSerialized]
		private FileUpdater upd;

		/// <summary>
		/// Holds the cached parse without bodies weakly, so the garbage collector may drop it and
		/// Ps then reparses; it is NonSerialized, so after deserialization it is null, which Ps
		/// handles.
		/// </summary>
		[NonSerialized]
		private WeakReference ps = new WeakReference(null);

		[NonSerialized]
		public PlatformFile platformFile;

		[NonSerialized]
		public SourceProject project;

		/// <summary>
		/// The order of these children matches the order of the element nodes the ChildPerformer
		/// returns for the file, because FileUpdater.Get turns a child's index here into an index
		/// into that node list.
		/// </summary>
		public readonly Childs childs = new Childs();

		/// <summary>
		/// Extra objects built from the file's root node by AdjustNode; Objects lists them before
		/// the children.
		/// </summary>
		public ArrayList objects = new ArrayList();

		[NonSerialized]
		private UserData userData;

		private bool isChanged;

		private bool isDeleted;

		private long timestamp;

		/// <summary>
		/// Reads through project on every call, so project must be set before anything that needs
		/// the helper runs, including the constructor's updater.
		/// </summary>
		public Helper Helper
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return project.Helper;
			}
		}

		Childs ChildsHolder.GetChilds()
		{
			return childs;
		}

		internal bool IsReadonly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// One queued text replacement of the range [start, end) by text, in offsets of the text as
		/// it was before any of the queued replacements.
		/// </summary>
		internal class Modification : IComparable
		{
			internal readonly int start;

			internal readonly int end;

			internal readonly string text;

			internal Modification(int start, int end, string text)
			{
				this.start = start;
				this.end = end;
				this.text = text;
			}

			/// <summary>
			/// Orders by start offset, then by end offset, so that DropUpdater can apply the
			/// replacements front to back in a single pass.
			/// </summary>
			int IComparable.CompareTo(object obj)
			{
				Modification m = (Modification)obj;
				if (this.start == m.start)
				{
					return this.end - m.end;
				}
				else
				{
					return this.start - m.start;
				}
			}
		}

		/// <summary>
		/// Collects edits for its file while open; its parse result is captured at creation and
		/// kept for the updater's whole life, so every node Get returns comes from that one parse.
		/// </summary>
		private class FileUpdater : IFileUpdater, IDisposable
		{
			private readonly SourceFile file;

			private IParseResult ps;

			private int refCount;

			/// <summary>
			/// Set when the file itself is queued, so that DropUpdater rebuilds the file's own
			/// extra objects from the new root node.
			/// </summary>
			internal bool adjust_file;

			internal readonly ArrayList modifications = new ArrayList();

			internal readonly ArrayList modified = new ArrayList();

			/// <summary>
			/// Each entry holds an object and a SpecialAjust; DropUpdater calls the SpecialAjust
			/// with the node it resolves for that object after the reparse.
			/// </summary>
			internal readonly List<T<Elrevia.SCI.SciObject, SpecialAjust>> modifiedSpecial = new List<T<Elrevia.SCI.SciObject, SpecialAjust>>();

			private bool body;

			internal FileUpdater(SourceFile f, bool body)
			{
				this.file = f;
				this.body = body;
				if (body)
				{
					ps = file.PsWithBody;
				}
				else
				{
					ps = file.Ps;
				}
			}

			/// <summary>
			/// Swaps in a full parse with bodies when this updater was made without them, so a
			/// later GetUpdaterWithBody caller sees bodies even though it shares an updater opened
			/// by GetUpdater.
			/// </summary>
			internal void ParseFull()
			{
				if (!body)
				{
					ps = file.PsWithBody;
				}
			}

			public int References
			{
				get
				{
					return refCount;
				}

			}

			public void AddRef()
			{
				refCount++;
			}

			INode IFileUpdater.CompilationUnitNode
			{
				get
				{
					return ps.RootNode;
				}

			}

			IList IFileUpdater.Defines
			{
				get
				{
					return ps.Directives;
				}

			}

			IList IFileUpdater.Coments
			{
				get
				{
					return ps.Coments;
				}

			}

			/// <summary>
			/// A null object is ignored, and the same object queued twice is re-bound twice.
			/// </summary>
			void IFileUpdater.AddToAdjustList(SciObject o)
			{
				if (o == this.file)
				{
					this.adjust_file = true;
					return;
				}
				if (o != null)
				{
					this.modified.Add(o);
				}
			}

			void IFileUpdater.AddToAdjustList(SciObject o, SpecialAjust d)
			{
				modifiedSpecial.Add(new T<SciObject, SpecialAjust>(o, d));
			}

			/// <summary>
			/// Finds an object's node in this updater's parse by walking up the owner chain and
			/// picking the child at the object's index in its owner; e.g. the third entry of
			/// file.childs maps to the third element the ChildPerformer lists under the root. A
			/// SourceParameter whose owner is neither a parameters holder nor a property-set
			/// accessor falls through to the owner-type lookup further down.
			/// </summary>
			public INode Get(SciObject obj_)
			{
				ICanResolveNode rnode = obj_ as ICanResolveNode;
				if (rnode != null) return rnode.Node;
				if (!(obj_ is SourceObject))
				{
					return null;
				}
				SourceObject obj = (SourceObject)obj_;
				if (obj is SourceParameter)
				{
					INode r = Get(obj.Owner);
					ParametersHolder pos = obj.Owner as ParametersHolder;
					if (pos != null)
					{
						return (INode)AlgUtil.Nth(file.Helper.ChildPerformer.Parameters(r), pos.GetParameters().Find(obj));
					}
					SourceAccessor accessor = obj.Owner as SourceAccessor;
					if (accessor != null)
					{
						INode access = Get(accessor);
						// A property-set accessor's parameter is taken as the first parameter node
						// of the set accessor.
						if (accessor.Kind == SciElementKind.Property_Set)
						{
							IEnumerable parameters = file.Helper.ChildPerformer.Parameters(access);
							if (parameters != null)
							{
								return (INode)AlgUtil.Nth(parameters, 0);
							}
						}
					}
				}
				else if (obj is SourceInheritance)
				{
					INode r = Get(obj.Owner);
					SourceClassPart pt = (SourceClassPart)obj.Owner;
					return (INode)AlgUtil.Nth(file.Helper.ChildPerformer.Inheritances(r), pt.inheritances.Find(obj));
				}
				else if (obj is SourceAccessor)
				{
					SourceAccessor sa = (SourceAccessor)obj;
					INode r = Get(obj.Owner);
					// Property_Get and Event_Add take the get-side accessor node; every other
					// accessor kind takes the set side.
					if (sa.Kind == SciElementKind.Property_Get || sa.Kind == SciElementKind.Event_Add)
					{
						return (INode)file.Helper.ChildPerformer.AcessorGet(r);
					}
					else
					{
						return (INode)file.Helper.ChildPerformer.AcessorSet(r);
					}
				}
				else if (obj.Owner == null)
				{
					int q = file.childs.Find(obj);
					IList fec = file.Helper.ChildPerformer.FileOrNamespaceElements(ps.RootNode);
					return (INode)fec[q];
				}
				INode res = Get(obj.Owner);
				if (obj.Owner is SourceClassPart)
				{
					int q = ((SourceClassPart)obj.Owner).childs.Find(obj);
					IList fec = file.Helper.ChildPerformer.Class(res);
					return (INode)fec[q];
				}
				else if (obj.Owner is DelphiClassB)
				{
					int q = ((DelphiClassB)obj.Owner).childs.Find(obj);
					IList fec = file.Helper.ChildPerformer.Class(res);
					return (INode)fec[q];
				}
				else if (obj.Owner is SourceNamespaceDeclaration)
				{
					int q = ((SourceNamespaceDeclaration)obj.Owner).childs.Find(obj);
					IList fec = file.Helper.ChildPerformer.FileOrNamespaceElements(res);
					return (INode)fec[q];
				}
				return null;
			}

			/// <summary>
			/// Only queues the replacement; the file text stays as it is until the last reference
			/// is disposed.
			/// </summary>
			void IFileUpdater.Replace(int start, int end, string text)
			{
				modifications.Add(new Modification(start, end, text));
			}

			string IFileUpdater.FileText
			{
				get
				{
					return file.Text;
				}

			}

			SourceFile IFileUpdater.File
			{
				get
				{
					return file;
				}

			}

			/// <summary>
			/// Only the dispose that brings the count to zero applies the queued work, so in nested
			/// using blocks only the outermost one triggers DropUpdater.
			/// </summary>
			void System.IDisposable.Dispose()
			{
				refCount--;
				if (refCount == 0)
				{
					file.DropUpdater();
				}
			}
		}

		/// <summary>
		/// Fills the children from the parse without bodies; disposing the updater runs
		/// DropUpdater, which with nothing queued only initialises the code decorator, if any.
		/// </summary>
		public SourceFile(PlatformFile platformFile, SourceProject project)
		{
			this.platformFile = platformFile;
			this.project = project;
			SourceFile self = this;
			using (IFileUpdater u = self.GetUpdater())
			{
				new Filler().Fill(self, u.CompilationUnitNode);
			}
		}

		internal void Clear()
		{
			childs.DropChilds();
			MarkChanged();
		}

		/// <summary>
		/// Marks the file as changed and advances the timestamp; ClearChanged reads and resets the
		/// flag in one step.
		/// </summary>
		public void MarkChanged()
		{
			this.isChanged = true;
			Stamp();
		}

		internal void MarkDeleted()
		{
			this.isDeleted = true;
		}

		internal bool IsDeleted
		{
			get
			{
				return this.isDeleted;
			}
		}

		internal bool ClearChanged()
		{
			bool res = this.isChanged;
			this.isChanged = false;
			return res;
		}

		/// <summary>
		/// Reuses an open updater and adds a reference, so each call must be matched by exactly one
		/// Dispose.
		/// </summary>
		public IFileUpdater GetUpdater()
		{
			if (upd == null)
			{
				upd = new FileUpdater(this, false);
			}
			upd.AddRef();
			return upd;
		}

		public IFileUpdater GetUpdaterWithBody()
		{
			if (upd == null)
			{
				upd = new FileUpdater(this, true);
			}
			else
			{
				upd.ParseFull();
			}
			upd.AddRef();
			return upd;
		}

		/// <summary>
		/// Clears upd before doing anything else, so the GetUpdater calls made while re-binding
		/// open a fresh updater over the new text instead of reusing this one.
		/// </summary>
		private void DropUpdater()
		{
			FileUpdater u = upd;
			CodeDecorator d = this.Helper.CodeDecorator;
			if (d != null)
			{
				d.Init(project);
			}
			upd = null;
			// Example: text "abcdef" with queued (1,3,"X") and (2,4,"Y") gives "a", then "X" with
			// cur=3; the second starts at 2, before cur, so it is skipped; the rest "def" is
			// appended, giving "aXdef".
			if (u.modifications.Count != 0)
			{
				u.modifications.Sort();
				StringBuilder sb = new StringBuilder();
				int cur = 0;
				String s = Text;
				foreach (Modification m in u.modifications)
				{
					if (cur <= m.start)
					{
						String part = s.Substring(cur, m.start - cur);
						sb.Append(part);
						if (d != null)
						{
							// Ranges passed to the decorator are offsets in the new text, taken
							// from the builder length before the replacement text is appended.
							d.SetModified(sb.Length, sb.Length + m.text.Length);
						}
						sb.Append(m.text);
						cur = m.end;
					}
				}
				sb.Append(s.Substring(cur));
				string ns = sb.ToString();
				string nstr;
				if (d != null)
				{
					nstr = d.Decorate(ns, true);
				}
				else
				{
					nstr = ns;
				}
				SetText(nstr);
				Stamp();
			}
			// Re-binding runs whenever anything was queued, even when no text changed; ReleaseNode
			// makes sure the new updater parses the current text rather than a cached parse.
			if (u.modified.Count != 0
				|| u.modifiedSpecial.Count != 0
				|| u.adjust_file)
			{
				ReleaseNode();
				// Disposing this inner updater runs DropUpdater again, which does further work
				// only if the adjustments queued more edits.
				using (IFileUpdater iu = GetUpdater())
				{
					foreach (SourceObject en in u.modified)
					{
						en.AdjustNode(iu.Get(en));
						SourceMember m = en as SourceMember;
						if (m != null)
						{
							m.UpdateSig();
						}
					}
					foreach (T<Elrevia.SCI.SciObject, SpecialAjust> o in u.modifiedSpecial)
					{
						INode n = iu.Get(o.t1);
						o.t2(n);
					}
					if (u.adjust_file)
					{
						AdjustNode(iu.CompilationUnitNode);
					}
				}
			}
		}

		/// <summary>
		/// Calls are compiled only in DEBUG builds; it walks the children and the matching nodes in
		/// lockstep from the cached root node.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		internal void CheckConsistency()
		{
			CheckConsistency(this, Ps.RootNode);
		}

		private void CheckConsistency(ChildsHolder ch, INode node)
		{
			// Lazily filled children that have not been filled yet are skipped, since there is
			// nothing to compare.
			LazyChilds lch = ch.GetChilds() as LazyChilds;
			if (lch != null && !lch.IsFiled())
			{
				return;
			}
			IEnumerator en = ch.GetChilds().GetEnumerator();
			IEnumerator en1;
			if (ch is SourceFile || ch is SourceNamespaceDeclaration)
			{
				en1 = Helper.ChildPerformer.FileOrNamespaceElements(node).GetEnumerator();
			}
			else
			{
				en1 = Helper.ChildPerformer.Class(node).GetEnumerator();
			}
			en.Reset();
			en1.Reset();
			bool en_next = en.MoveNext();
			bool en1_next = en1.MoveNext();
			// Stops at the end of the shorter of the two sequences; for each pair it reads the
			// names on both sides and recurses into children that hold children.
			while (en_next && en1_next != false)
			{
				SourceObject so = (SourceObject)en.Current;
				INode n = (INode)en1.Current;
				Helper.Characteristics.GetName(n);
				if (so is SourceNamespaceDeclaration)
				{
					String nn = ((SourceNamespaceDeclaration)so).name;
				}
				else if (so is SourceClassPart)
				{
					((SourceClassPart)so).GetName();
				}
				else
				{
					((SourceElement)so).GetName();
				}
				ChildsHolder chh = so as ChildsHolder;
				if (chh != null)
				{
					CheckConsistency(chh, n);
				}
				en_next = en.MoveNext();
				en1_next = en1.MoveNext();
			}
		}

		/// <summary>
		/// Replaces the extra-object list on every call, creating one object per explicit object
		/// node of the given root.
		/// </summary>
		protected internal virtual void AdjustNode(INode node)
		{
			objects = new ArrayList();
			IEnumerable explicitObjects = Helper.ChildPerformer.Objects(node);
			foreach (INode n in explicitObjects)
			{
				SciObject so = this.Helper.Deep.CreateExtraObject(n, this, null);
				objects.Add(so);
			}
		}

		internal bool ReadOnly
		{
			get
			{
				return false;
			}
		}	

		/// <summary>
		/// Reparses without bodies whenever the weakly held result has been collected or released,
		/// using the current text and project defines.
		/// </summary>
		internal IParseResult Ps
		{
			get
			{
				if (ps == null)
				{
					ps = new WeakReference(null);
				}
				IParseResult r = (IParseResult)(ps.Target);
				if (r == null)
				{
					string text = Text;
					r = Helper.ParseWithoutBody(platformFile.Name, text, Defines);
					ps.Target = r;
				}
				return r;
			}
		}

		/// <summary>
		/// Never cached: every read parses the whole text again, with bodies.
		/// </summary>
		internal IParseResult PsWithBody
		{
			get
			{
				string text = Text;
				IParseResult r = Helper.ParseWithBody(platformFile.Name, text, Defines);
				return r;
			}
		}	

		internal void ReleaseNode()
		{
			ps = null;
		}

		internal void Stamp()
		{
			timestamp++;
		}

		internal long TimeStamp
		{
			get
			{
				return timestamp;
			}
		}

		/// <summary>
		/// Reports only the first parse error; with no errors it yields offset -1 and a null
		/// message and returns false.
		/// </summary>
		internal bool GetError(out int offset, out string errorMesage)
		{
			if (Ps.Errors.Count == 0)
			{
				offset = -1;
				errorMesage = null;
				return false;
			}
			else
			{
				offset = Helper.Characteristics.GetErrorStart(Ps.Errors[0]);
				errorMesage = Helper.Characteristics.GetErrorText(Ps.Errors[0]);
				return true;
			}
		}


		internal void CollectNamespacesAndClasses()
		{
			CollectNamespacesAndClassesRec(childs);
		}

		/// <summary>
		/// Registers namespaces recursively and the class parts found directly in the file or in a
		/// namespace; class parts are not searched for nested classes.
		/// </summary>
		private void CollectNamespacesAndClassesRec(IEnumerable childs)
		{
			foreach (SourceObject p in childs)
			{
				if (p is SourceNamespaceDeclaration)
				{
					SourceNamespaceDeclaration e = (SourceNamespaceDeclaration)p;
					project.AddNamespaceDeclaration(e, false);
					CollectNamespacesAndClassesRec(e.childs);
				}
				else if (p is SourceClassPart)
				{
					SourceClassPart cp = (SourceClassPart)p;
					project.AddClassDeclaration(cp, false);
				}
			}
		}

		/// <summary>
		/// With no project the parse runs with an empty set of defines.
		/// </summary>
		private string[] Defines
		{
			get
			{
				if (project != null)
					return project.Defines;
				return new String[0];
			}
		}

		internal string Text
		{
			get
			{
				return platformFile.Text;
			}
		}

		/// <summary>
		/// The static skipEvents flag is true only while the text is written, and the finally
		/// clears it even if the write throws; ReleaseNode drops the cached parse so the next Ps
		/// reads the new text.
		/// </summary>
		private void SetText(string s)
		{
			SourceProject.skipEvents = true;
			try
			{
				platformFile.Text = s; ReleaseNode();
			}
			finally
			{
				SourceProject.skipEvents = false;
			}
		}

		public IList Coments
		{
			get
			{
				return null;
			}
		}

		private IList AttributeSections
		{
			get
			{
				return null;
			}
		}
		

		internal ArrayList Classes()
		{
			ArrayList list = new ArrayList();
			Classes(list);
			return list;
		}
		
		/// <summary>
		/// Looks only at direct children of the file, so types inside a namespace are not added,
		/// though the namespace itself is; children that are not SciElement are skipped.
		/// </summary>
		internal ArrayList Classes(ArrayList list)
		{
			foreach (Elrevia.SCI.SciObject e in childs)
			{
				Elrevia.SCI.SciElement mb = e as Elrevia.SCI.SciElement;
				if (mb != null)
				{
					switch (mb.Kind)
					{
						case Elrevia.SCI.SciElementKind.Class:
						case Elrevia.SCI.SciElementKind.Interface:
						case Elrevia.SCI.SciElementKind.Enum:
						case Elrevia.SCI.SciElementKind.Struct:
						case Elrevia.SCI.SciElementKind.Delegate:
						case Elrevia.SCI.SciElementKind.Namespace:
						case Elrevia.SCI.SciElementKind.Template: break;
						default: continue;
					}
					list.Add(e);
				}
			}
			return list;
		}
		

		/// <summary>
		/// Directives and source objects are pasted; any other object yields null.
		/// </summary>
		private SourceObjectBase Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			if (obj is Elrevia.SCI.SciDirective)
			{
				return PasteDirective((Elrevia.SCI.SciDirective)obj, anchor, before);
			}
			else if (obj is SourceObject)
			{
				return PasteObject((SourceObject)obj, anchor, before);
			}
			return null;
		}
		

		internal SourceNamespaceDeclaration CreateNSDeclaration(string name)
		{
			using (IFileUpdater u = GetUpdater())
			{
				string data = this.Helper.Write.GenerateNamespaseDeclaration(name);
				// The namespace text is appended at the end of the file, and both the new declaration
				// and the file are queued for re-binding when the updater is released.
				u.Replace(this.Text.Length, this.Text.Length, data);
				// The new declaration is added last, matching the text appended at the end of the
				// file, which keeps the index lookup in Get aligned.
				SourceNamespaceDeclaration nd = this.Helper.IElementFactory.CreateNamespaceDeclaration(name, this, null);
				childs.Add(nd);
				project.AddNamespaceDeclaration(nd, false);
				u.AddToAdjustList(nd);
				u.AddToAdjustList(this);
				return nd;
			}
		}
		

		/// <summary>
		/// Copies the object, takes its paste text, clones it into this file with no owner, and
		/// appends both the text and the clone at the end so the child order keeps matching the
		/// node order.
		/// </summary>
		internal SourceObject PasteObject(Elrevia.SCI.SciObject o, Elrevia.SCI.SciObject anchor, bool before)
		{
			SourceObject _o = (SourceObject)o.Copy();
			string str = _o.GetTextToPaste(0);
			SourceObject r = _o.CloneTo(this, null);
			SourceMember mmm = r as SourceMember;
			if (mmm != null)
			{
				mmm.UpdateSig();
			}

			if (r is SourceElement)
			{
				// Records the new element with the project's current change before the text is
				// written.
				project.CurrentProjectChange.FixAdded((SourceElement)r);
			}
			using (IFileUpdater u = GetUpdater())
			{
				u.Replace(this.Text.Length, this.Text.Length, str);
				childs.Add(r);
			}
			if (r is SourceElement)
			{
				using (IFileUpdater u = GetUpdater())
				{
					((SourceElement)r).tagList.SetTextExternal(((SourceElement)_o).tagList.GetText());
					u.AddToAdjustList(r);
				}
			}
			else if (r is SourceClassPart)
			{
				using (IFileUpdater u = GetUpdater())
				{
					((SourceClassPart)r).tagList.SetTextExternal(((SourceClassPart)_o).tagList.GetText());
					u.AddToAdjustList(r);
				}
			}
			return r;
		}


		/// <summary>
		/// The directive text is written through the helper, which returns the start offset of the
		/// pasted directive; disposing the first updater applies that text.
		/// </summary>
		private SourceObjectBase PasteDirective(Elrevia.SCI.SciDirective obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			string s = ((SourceObject)obj).GetTextToPaste(0);
			int start;
			using (IFileUpdater u = GetUpdater())
			{
				start = Helper.Write.PasteDirective(u.CompilationUnitNode, s, anchor, before, u);
			}
			// Rebuilding the extra objects from the new root is what creates the directive object
			// searched for below.
			using (IFileUpdater u = GetUpdater())
			{
				this.AdjustNode(u.CompilationUnitNode);
			}
			// Returns the directive whose start offset equals the one reported by the write, or
			// null if none matches.
			foreach (SourceObjectBase r in objects)
			{
				if (r is Elrevia.SCI.SciDirective)
				{
					if (r.GetPositions().StartOffset == start)
					{
						return r;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Both ends are inclusive: an offset equal to EndOffset counts as inside.
		/// </summary>
		private bool ContainsPosition(Elrevia.SCI.SciObject objToTest, int offset)
		{
			Elrevia.SCI.SciTextPositions pos = objToTest.Positions;
			return pos.StartOffset <= offset && !(pos.EndOffset < offset);
		}

		/// <summary>
		/// Delegates to the first top-level child whose range holds the offset, both ends
		/// inclusive; an offset outside every top-level child yields null.
		/// </summary>
		private Elrevia.SCI.SciObject ObjectAtPosition(Elrevia.SCI.SciObjectAtPositionLevel level, int offset)
		{
			foreach (SourceObject o in childs)
			{
				Elrevia.SCI.SciTextPositions pos = o.GetPositions();
				if (pos.StartOffset <= offset && pos.EndOffset >= offset)
				{
					return o.ObjectAtPosition(level, offset);
				}
			}
			return null;
		}

		private void Visit(Elrevia.SCI.SciReferenceVisitor visitor, bool inDelarationsOnly)
		{
			foreach (SourceObject o in childs)
			{
				o.Visit(visitor, inDelarationsOnly);
			}
		}

		/// <summary>
		/// Cleans the file's contents first, then removes it from the project's file list and from
		/// the platform, and only then flags it deleted.
		/// </summary>
		internal void Delete()
		{
			FileCleaner.Instance.Clean(this);
			project.files.Remove(this);
			platformFile.Remove();
			MarkDeleted();
		}

		/// <summary>
		/// A VFSCanNotException from the rename is swallowed, so a refused rename leaves the name
		/// unchanged without any error to the caller.
		/// </summary>
		public void SetName(String newName)
		{
			SourceProject.skipEvents = true;
			try
			{
				this.platformFile.Name = newName;
			}
			catch (VFSCanNotException)
			{
			}
			finally
			{
				SourceProject.skipEvents = false;
			}
		}

		internal string Language
		{
			get
			{
				return project.Language;
			}
		}

		bool Elrevia.SCI.SciFile.ContainsString(string sample)
		{
			return false;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciFile.ObjectAtPosition(Elrevia.SCI.SciObjectAtPositionLevel level, int offset)
		{
			return ObjectAtPosition(level, offset);
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciFile.ObjectAtPosition(int offset)
		{
			// Without an explicit level the lookup goes down to statement level.
			return ObjectAtPosition(Elrevia.SCI.SciObjectAtPositionLevel.SCI_OBJECT_AT_POS_LEVEL_STATEMENT, offset);
		}

		long Elrevia.SCI.SciFile.TimeStamp
		{
			get
			{
				return timestamp;
			}
		}

		String Elrevia.SCI.SciFile.Name
		{
			get
			{
				return platformFile.Name;
			}
			set
			{
				SetName(value);
			}
		}

		IEnumerable Elrevia.SCI.SciFile.Classes
		{
			get
			{
				return Classes();
			}
		}

		string Elrevia.SCI.SciFile.QualifiedName
		{
			get
			{
				return platformFile.FullName;
			}
		}

		bool Elrevia.SCI.SciFile.CanSetName(string value)
		{
			return false;
		}


		IEnumerable Elrevia.SCI.SciScope.DeclaredElements
		{
			get
			{
				return childs;
			}
		}

		bool Elrevia.SCI.SciScope.IsDeleted
		{
			get
			{
				return this.IsDeleted;
			}
		}

		void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor, int expressionKind)
		{
			// EMPTY
		}

		void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
		{
			// EMPTY
		}

		void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor, int statementKind)
		{
			// EMPTY
		}

		void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor)
		{
			// EMPTY
		}

		void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
		{
			Visit(new FilteredVisitor(visitor, referencedElement), false);
		}

		void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
		{
			Visit(visitor, false);
		}

		/// <summary>
		/// Always allows pasting, whatever the object, anchor or side.
		/// </summary>
		bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			return true;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			return Paste(obj, anchor, before);
		}

		/// <summary>
		/// Returns a new list each time, with the extra objects first and then the children, so
		/// callers may change it without touching the file.
		/// </summary>
		IEnumerable Elrevia.SCI.SciContainer.Objects
		{
			get
			{
				ArrayList res = new ArrayList();
				res.AddRange(objects);
				foreach (object o in childs)
				{
					res.Add(o);
				}
				return res;
			}
		}

		bool Elrevia.SCI.SciObject.ReadOnly
		{
			get { return this.ReadOnly; }
		}

		/// <summary>
		/// Covers the whole text; for an empty text the end offset is -1.
		/// </summary>
		Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
		{
			get
			{
				return new Elrevia.SCI.SciTextPositions(0, Text.Length - 1);
			}
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy()
		{
			return null;
		}

		Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
		{
			get { return null; }
		}

		Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
		{
			get { return null; }
		}

		bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj)
		{
			return false;
		}

		bool Elrevia.SCI.SciObject.CanDelete()
		{
			return false;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj)
		{
			return null;
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut()
		{
			return null;
		}

		void Elrevia.SCI.SciObject.Delete()
		{
			Delete();
		}

		bool Elrevia.SCI.SciObject.CanCut()
		{
			return false;
		}

		/// <summary>
		/// Created on first use; being NonSerialized, it starts null again after deserialization
		/// and is then recreated here.
		/// </summary>
		Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
		{
			get
			{
				if (userData == null)
				{
					userData = new UserData();
				}
				return userData;
			}
		}

		Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
		{
			get { return this.project; }
		}

		string Elrevia.SCI.SciObject.GetText()
		{
			return this.Text;
		}

		Elrevia.SCI.SciFile AsSciFile
		{
			get
			{
				return this;
			}
		}

		Elrevia.SCI.SciScope AsSciScope
		{
			get
			{
				return this;
			}
		}

		Elrevia.SCI.SciObject AsSciObject
		{
			get
			{
				return this;
			}
		}

		Elrevia.SCI.SciContainer AsSciContainer
		{
			get
			{
				return this;
			}
		}

		string Elrevia.SCI.SciObject.Language
		{
			get
			{
				return this.Language;
			}
		}

		#region com.elrevia.tg.sci.SciFile Members

		/// <summary>
		/// Each com.elrevia.tg.sci member casts this object to the matching Elrevia.SCI interface
		/// through an As* property, so the explicit implementations above hold the only logic.
		/// </summary>
		String com.elrevia.tg.sci.SciFile.getName()
		{
			return AsSciFile.Name;
		}

		void com.elrevia.tg.sci.SciFile.setName(string name)
		{
			AsSciFile.Name = name;
		}

		bool com.elrevia.tg.sci.SciFile.canSetName(string name)
		{
			return AsSciFile.CanSetName(name);
		}

		string com.elrevia.tg.sci.SciFile.getQualifiedName()
		{
			return AsSciFile.QualifiedName;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciFile.classes()
		{
			return new SciClassEnumerationAdapter(AsSciFile.Classes);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciFile.getObjectAtPosition(int offset)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciFile.ObjectAtPosition(offset);
		}

		/// <summary>
		/// The integer level is cast straight to SciObjectAtPositionLevel, so its values must match
		/// that enum's members.
		/// </summary>
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciFile.getObjectAtPosition(int level, int offset)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciFile.ObjectAtPosition((Elrevia.SCI.SciObjectAtPositionLevel)level, offset);
		}

		long com.elrevia.tg.sci.SciFile.getTimeStamp()
		{
			return AsSciFile.TimeStamp;
		}

		bool com.elrevia.tg.sci.SciFile.containsString(string sample)
		{
			return AsSciFile.ContainsString(sample);
		}
		#endregion

		#region com.elrevia.tg.sci.SciScope Members

		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}

		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}

		/// <summary>
		/// The visitor is wrapped in a proxy so it can be passed to the Elrevia.SCI reference walk,
		/// and the referenced element is cast to the Elrevia.SCI element type.
		/// </summary>
		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			Elrevia.SCI.Impl.ReferenceVisitorProxy proxy = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(proxy.ReferenceVisitor);
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
		}

		#endregion

		#region com.elrevia.tg.sci.SciContainer Members

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		#endregion

		#region com.elrevia.tg.sci.SciObject Members

		bool com.elrevia.tg.sci.SciObject.isReadOnly()
		{
			return AsSciObject.ReadOnly;
		}

		com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject()
		{
			return (com.elrevia.tg.sci.SciProject)AsSciObject.Project;
		}

		com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile()
		{
			return (com.elrevia.tg.sci.SciFile)AsSciObject.ContainingFile;
		}

		object com.elrevia.tg.sci.SciObject.getUserProperty(object key)
		{
			return AsSciObject.UserData[key];
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Replace((Elrevia.SCI.SciObject)newObject);
		}

		com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope()
		{
			return (com.elrevia.tg.sci.SciScope)AsSciObject.ContainingScope;
		}

		bool com.elrevia.tg.sci.SciObject.canDelete()
		{
			return AsSciObject.CanDelete();
		}

		void com.elrevia.tg.sci.SciObject.delete()
		{
			AsSciObject.Delete();
		}

		void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value)
		{
			AsSciObject.UserData[key] = value;
		}

		bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject)
		{
			return AsSciObject.CanReplace((Elrevia.SCI.SciObject)newObject);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Copy();
		}

		bool com.elrevia.tg.sci.SciObject.canCut()
		{
			return AsSciObject.CanCut();
		}

		/// <summary>
		/// The position range is wrapped in a JTextPositions for the com.elrevia.tg.sci interface.
		/// </summary>
		com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions()
		{
			return new JTextPositions(AsSciObject.Positions);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut()
		{
			return (com.elrevia.tg.sci.SciObject)AsSciObject.Cut();
		}

		string com.elrevia.tg.sci.SciObject.getText()
		{
			return AsSciObject.GetText();
		}

		string com.elrevia.tg.sci.SciObject.getLanguage()
		{
			return AsSciObject.Language;
		}

		#endregion
	}
}
