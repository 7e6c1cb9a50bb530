using System;
using Elrevia.Delphi;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using System.Collections;

namespace Elrevia.SCI.Impl.Delphi
{
	public class DelphiCodeDecorator : CodeDecoratorImpl
	{
		public static DelphiCodeDecoratorSettings defaults = new DelphiCodeDecoratorSettings();

		private Stack context;
		private DelphiCodeDecoratorSettings settings;
		private bool deepformat;
		private DelphiProject delphiProject;

		private Hashtable nodes_to_format = new Hashtable();

		/// <summary>
		/// This covers Start, Middle and End of one node. Tree adds a further bit meaning the whole
		/// subtree.
		/// </summary>
		[Flags]
		private enum FormatStyle
		{
			none = 0,
			Start = 1,
			Middle = 2,
			End = 4,
			This = 7,
			Tree = 15,
		}

		private enum NodeType
		{
			None,
			Aggregate,
			Section,
			Line,
			Attribute,
		}

		public DelphiCodeDecorator(DelphiProject dp)
		{
		  settings = null;
		}

		/// <summary>
		/// The IDE's tab, indent and tab-stop options are written into the static defaults that all
		/// instances share. A value that is missing or cannot be parsed keeps the previous default.
		/// Any exception while reading the options is ignored.
		/// </summary>
		public override void Init(SourceProject p)
		{
      delphiProject = (DelphiProject)p;
      base.Init(p);
      try 
      {
		bool b = true;
		if (Boolean.TryParse(p.platformProject.GetIDEOption("!UseTabCharacter"), out b))
			defaults.KeepTabs = b;
		int i = 42;
		if (Int32.TryParse(p.platformProject.GetIDEOption("!BlockIndent"), out i))
			defaults.IndentSize = i;
		if (Int32.TryParse(p.platformProject.GetIDEOption("!TabStops"), out i))
			defaults.TabSize = i;
      }
      catch
      {}
		}

		/// <summary>
		/// CRLF counts as a single line break. A lone CR or LF advances by one.
		/// </summary>
		private int SkipNewLine(int pos)
		{
		  if (isTerminator(pos))
		    return source[pos]!='\r' || pos>=length-1 || source[pos+1]!='\n' ? pos+1 : pos+2;
		  return pos;
		}

		private int SkipDelim(int pos, int max)
		{
		  for(;pos<max && (isSpace(pos) || isTerminator(pos)); pos++)
		    ;
		  return pos;
		}

		private int SkipDelimBack(int pos, int min)
		{
			for(;pos>min && (isSpace(pos-1) || isTerminator(pos-1));pos--);
			return pos;
		}

		/// <summary>
		/// Needs more than four characters after the '$' to test the directive name. Directives
		/// closer than that to the end of the text are not recognised.
		/// </summary>
		private bool IsPreprocessor(int p)
		{
		  p = SkipDelim(p, length);
			if (p<length && source[p] == '$')
			{
			p = SkipDelim(p+1, length);
			if (p<length-4)
			{
				String s = new String(source, p, 4).ToLower();
				if (s.StartsWith("if") || s.StartsWith("else"))
					return true;
			}
		  }
		  return false;
		}

		/// <summary>
		/// Moves past the character at p and then past any comments and quoted strings that follow.
		/// It returns length when it finds a {$IF or {$ELSE style directive, which stops callers
		/// before conditional code. Reads of source[p+1] rely on the '\0' sentinel that Decorate
		/// places at source[length].
		/// </summary>
		private int shr(int p)
		{
		  p++;
		  while(p<length && 
		    (source[p] == '/' && source[p+1] == '/' ||
		    source[p] == '{' || source[p] == '\'' ||
		    (source[p] == '(' && source[p+1] == '*')))
		  {
			if (source[p] == '/')
			{
				p += 2;
				for(; p<length && !isTerminator(p); p++)
				;
			}
			else if (source[p] == '{')
			{
			  p++;
			  if (IsPreprocessor(p))
			    return length;
				for(; p<length && source[p] != '}'; p++)
					;
			  if (p<length)
			    p++;
			}
			else if (source[p] == '(')
			{
			  p += 2;
			  if (IsPreprocessor(p))
			    return length;
			  p++;
			  for(; p<length && (source[p-1] != '*' || source[p] != ')'); p++)
					;
			  if (p<length)
			    p++;
			}
			else
			{
				p++;
				for(; p<length && source[p] != '\''; p++)
					;
				if (p<length)
					p++;
			}
		  }
		  return p;
		 }

		/// <summary>
		/// Builds whitespace that is count columns wide, starting at column frompos. When tabs are
		/// kept, spaces come first to reach the next tab stop, then tabs fill the rest, then spaces
		/// finish it. Example: TabSize 4, frompos 2, count 10 gives delta 2, and the result is two
		/// spaces, two tabs and no trailing spaces.
		/// </summary>
		private String GeneratesSpaces(int count, int frompos)
		{
			if (count > 0)
			{
				int delta = (settings.TabSize-frompos)%settings.TabSize;
				if (settings.KeepTabs && count>=settings.TabSize && delta<count)
				{
					count -= delta;
					String res;
					if (count%settings.TabSize == 0)
						res = new String('\t', count/settings.TabSize);
					else
						res = new String('\t', count/settings.TabSize)+new String(' ', count%settings.TabSize);
					if (delta>0)
						res = new String(' ', delta)+res;
					return res;
				}
				return new String(' ', count);
			}
			return String.Empty;
		}

		/// <summary>
		/// Returns true when the line holding pos is a // comment or a single brace comment ending
		/// at pos. It recurses upward, so a run of adjacent comment lines is indented together.
		/// Only the topmost comment line receives the blank lines.
		/// </summary>
		private bool formatComments(int pos, int spaces, int emptylines)
		{
		  int p = pos, ps;
		  for(; p>0 && !isTerminator(p-1); p--)
		    ;
		  ps = p;
		  for(; isSpace(p); p++)
		    ;
		  //ordinary comment
		  bool is_comment = p<length-2 && source[p] == '/' && source[p+1] == '/';

		  // comment in braces
		  if (!is_comment && pos > 0 && p < pos-1 && source[p] == '{' && source[pos-1] == '}')
		  {
		    int i;
		    for(i=p+1; i<pos-1; i++)
		      if (source[i] == '{' || source[i] == '}')
		        break;
		    is_comment = i==pos-1;
		  }
		  if (is_comment)
		  {
		    int new_pos = SkipDelimBack(p, 0);
		    if (new_pos<ps && formatComments(new_pos, spaces, emptylines))
		      emptylines = 0;
		    if (new_pos == 0)
		    	emptylines = -1;
		    Replace(new_pos, p, GenerateNewLines(emptylines+1) + GeneratesSpaces(spaces, 0));
		    return true;
		  }
		  return false;
		}

		/// <summary>
		/// Moves pos onto a fresh line with the given indent. If emptylines is -1 or below, line
		/// breaks stay as they are and only the leading whitespace is corrected. Otherwise the gap
		/// becomes exactly emptylines blank lines. At the start of the file no line break is
		/// inserted.
		/// </summary>
		private void FromNewLine(int pos, int spaces, int emptylines, bool commentformat, bool onlyStart)
		{
		  int p = SkipDelimBack(pos, 0);
		  // If only whitespace precedes pos on its line, its current column becomes the target.
		  // With TabSize 4, the prefix "a-tab-space" style of a tab followed by a space measures 5
		  // columns.
		  if (onlyStart)
		  {
		    int op = pos;
		    for(; op>0 && isSpace(op-1); op--)
		      ;
		    if (op == 0 || isTerminator(op-1))
		    {
		      spaces = 0;
		      while(op < pos)
		        spaces += source[op++]=='\t' ? settings.TabSize-spaces%settings.TabSize : 1;
		    }
		  }

		  // Comment lines directly above the declaration move with it. They take the blank lines,
		  // and the declaration then follows them with none.
		  if (emptylines >= 0)
		  {
		    if (commentformat && formatComments(p, spaces, emptylines))
		      emptylines = 0;
		  }

		  if (p==0)
		    emptylines = -1;
		  while(isTerminator(p) && emptylines >= 0)
		  {
		    emptylines--;
		    p = SkipNewLine(p);
		  }

		  if (emptylines >= 0)
		  {
		    Replace(p, pos, GenerateNewLines(emptylines+1) + GeneratesSpaces(spaces, 0));
		    return;
		  }

		  // Existing spaces and tabs that already fit within the target width are kept. Only the
		  // remainder is replaced, which keeps each edit small.
		  int this_spaces=0;
		  while((this_spaces < spaces && source[p]==' ') ||
		    (this_spaces+(settings.TabSize-this_spaces%settings.TabSize) <= spaces && source[p]=='\t'))
		  {
		    if (source[p]==' ')
		      this_spaces++;
		    else
		      this_spaces += settings.TabSize - this_spaces%settings.TabSize;
		    p++;
		  }
		  spaces -= this_spaces;

		  if (p<pos || spaces > 0)
		    Replace(p, pos, GeneratesSpaces(spaces, this_spaces));
		}


		private void ExactOneSpace(int pos)
		{
		  int p = SkipDelimBack(pos, 0);
		  if (p==pos-1 && source[p]==' ')
		    return;
		  Replace(p, pos, " ");
		}

		private void NoSpaces(int pos)
		{
		  int p = SkipDelimBack(pos, 0);
		  if (p!=pos)
		    Replace(p, pos, String.Empty);
		}

		private void CollapseSpaces(int start, int end)
		{
			// Whitespace runs become one space. Because the step goes through shr, whitespace
			// inside comments and strings is left untouched. Setting p to next-1 lets shr land
			// exactly on next.
			for(int p = start; p < end; p=shr(p))
			{
				if (isSpace(p) || isTerminator(p))
				{
					int next = SkipDelim(p, end);
					if (next<end && (p+1 != next || source[p] != ' '))
						Replace(p, next, " ");
					p = next-1;
				}
			}
		}

		private void KillSpaces(int start, int end)
		{
			for(int p = start; p < end; p=shr(p))
			{
				if (isSpace(p) || isTerminator(p))
				{
					int next = SkipDelim(p, end);
					if (next<end && p != next)
						Replace(p, next, String.Empty);
					p = next-1;
				}
			}
		}

		/// <summary>
		/// For attributed nodes the declaration starts after its attributes, at nonAttrStart.
		/// </summary>
		private int getDeclStart(Node n)
		{
			return n is AttributableNode && ((AttributableNode)n).attributes!=null ?
				(n is AttributableNode ? ((AttributableNode)n).nonAttrStart : n.startLoc)
				: n.startLoc;
		}

		private int GetCountOfSpacesBeforeNode(Node n)
		{
		  int sp = 0, p = getDeclStart(n);
		  while(p>0 && !isTerminator(p-1))
		    p--;
		  for(;p<n.endLoc && isSpace(p); sp+=source[p++]=='\t'
		      ? settings.TabSize-sp%settings.TabSize
		      : 1)
		    ;
		  return sp;
		}

		private bool LineSeparatedAttrubutes(AttributableNode n)
		{
		  return n.kind==Node.Kind.Class
		      || n.kind==Node.Kind.Class
		      || n.kind==Node.Kind.Ident
		      || n.kind==Node.Kind.Interface
		      || n.kind==Node.Kind.Interface
		      || n.kind==Node.Kind.Method
		      || n.kind==Node.Kind.Record
		      || n.kind==Node.Kind.Method
		      || n.kind==Node.Kind.Ctor
		      || n.kind==Node.Kind.Field
		      || n.kind==Node.Kind.Class
		      || n.kind==Node.Kind.Property
		      || n.kind==Node.Kind.Property
		      || n.kind==Node.Kind.EnumValue
		      || n.kind==Node.Kind.Unresolved;
		}

		/// <summary>
		/// Returns the blank lines wanted before n. The value -1 means the existing spacing is
		/// kept. A previous sibling that is a var, const or comma-list item counts as no sibling,
		/// so the first declaration after it gets no blank line.
		/// </summary>
		private int emptyLinesBefore(Node n, Node sibl)
		{
		  if (sibl!=null && (sibl.kind==Node.Kind.Var || sibl.kind==Node.Kind.Comma || sibl.kind==Node.Kind.Const))
		    sibl = null;
		  switch(n.kind)
		  {
		  case Node.Kind.Class:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Class:
#endif
		  case Node.Kind.Ident:
		  case Node.Kind.Interface:
		  case Node.Kind.Method:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Class:
#endif
		  case Node.Kind.Record:
		  case Node.Kind.Type:
		    return sibl==null ? 0 : 1;
		  case Node.Kind.ClassSection:
		  case Node.Kind.Block:
		    return -1;
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Method:
#endif
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Method:
#endif
		  case Node.Kind.Ctor:
		      // Methods and properties get no blank line when they open a section or stand outside
		      // one. A method directly after another method also gets none.
		      return   sibl==null && GetNodeType(((MethodNode)n).sectionNode)==NodeType.Section
		          || ((MethodNode)n).sectionNode==null
					|| sibl!=null && sibl is MethodNode ? 0 : 1;
		  case Node.Kind.Property:
		      return   sibl==null && GetNodeType(((PropertyNode)n).sectionNode)==NodeType.Section
		          || ((PropertyNode)n).sectionNode==null ? 0 : 1;
		  case Node.Kind.Const:
		  case Node.Kind.ResourceNode:
		  case Node.Kind.RecordCaseSection:
		    return 1;
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.RecordCaseSection:
#endif
		  case Node.Kind.UsesClause:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Interface:
#endif
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Property:
#endif
		  case Node.Kind.Field:
		  case Node.Kind.EnumValue:
		  case Node.Kind.Unresolved:
		    return 0;
		  default:
		    return -1;
		  }
		}

		private void FormatAttributeNodeStart(int DeclStart, bool has_attrib, bool onlyStart)
		{
		  if (settings.MultiLineAttribs || !has_attrib)
		    FromNewLine(DeclStart, settings.CurrentIndent, has_attrib ? 0 : settings.EmptyLinesBefore, true, onlyStart);
		  else
		    ExactOneSpace(DeclStart);
		}

		/// <summary>
		/// An attribute list is a ListExpr with no left side, whose right side is an AttrList or a
		/// comma chain ending in AttrList.
		/// </summary>
		private bool isAttributeNode(Node n)
		{
		  if (((BinaryOp)n).left==null)
		  {
		    Node t = ((BinaryOp)n).right;
		    while(t.kind==Node.Kind.Comma && ((BinaryOp)t).right.kind==Node.Kind.List)
		        t = ((BinaryOp)t).left;
		    return t.kind == Node.Kind.List;
		  }
		  return false;
		}

		private NodeType GetNodeType(Node n)
		{
		  if (n==null)
		    return NodeType.None;
		  switch(n.kind)
		  {
		  case Node.Kind.Class:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Class:
#endif
		  case Node.Kind.Interface:
		  case Node.Kind.Record:
		    // Only aggregates that have members and a valid paste position for the closing line
		    // are treated as blocks with an end line. Others are formatted as single lines.
		    if (((AggregateNode)n).members!=null && AggregateNode_Helper.EndClassPastePosition((AggregateNode)n)>0)
		      return NodeType.Aggregate;
		    return NodeType.Line;
		  case Node.Kind.ClassSection:
		    ClassSectionNode s = (ClassSectionNode)n;
		    // A class section is a section only when its keyword text comes before its first
		    // member.
		    if (s.Count > 0)
		      return s[0].startLoc > s.startLoc ? NodeType.Section : NodeType.None;
		    return s.startLoc < s.endLoc ? NodeType.Section : NodeType.None;
		  case Node.Kind.Ident:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Class:
#endif
		  case Node.Kind.Method:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Interface:
#endif
		  case Node.Kind.Property:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Property:
#endif
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Method:
#endif
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Method:
#endif
		  case Node.Kind.Ctor:
		  case Node.Kind.Field:
		  case Node.Kind.EnumValue:
		  case Node.Kind.Unresolved:
		  case Node.Kind.ResourceNode:
		  case Node.Kind.Const:
		  case Node.Kind.UsesClause:
		  case Node.Kind.Type:
		    return NodeType.Line;
		  case Node.Kind.VarSection:
		  case Node.Kind.ConstSection:
		  case Node.Kind.TypeSection:
		  case Node.Kind.ResourceString:
		  case Node.Kind.Var:
		  case Node.Kind.FormalParam:
		  case Node.Kind.ConstExpr:
		  case Node.Kind.EmptyStatement:
		  case Node.Kind.LabelSection:
		  case Node.Kind.RecordCaseSection:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.RecordCaseSection:
#endif
		    return NodeType.Section;
		  case Node.Kind.CaseSelector:
		    return NodeType.Section;
		  case Node.Kind.Comma:
		    if (isAttributeNode(n))
		      return NodeType.Attribute;
		    break;
		  }
		  return NodeType.None;
		}

		private IEnumerable Children(Node n)
		{
		  switch(n.kind)
		  {
		  case Node.Kind.Unit:
		    return new object[]{((UnitNode)n).interfaceSection, ((UnitNode)n).implementationSection, ((UnitNode)n).initSection};
		  case Node.Kind.ClassSection:
		    ArrayList fields = new ArrayList();
		    fields.AddRange(((ClassSectionNode)n).keywords);
		    foreach(Node child in (NodeList)n)
		      fields.Add(child);
		    return fields;
		  case Node.Kind.Class:
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.Class:
#endif
		  case Node.Kind.Interface:
		    return ((AggregateNode)n).members==null ? (IEnumerable)Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance : ((AggregateNode)n).members;
		  case Node.Kind.Record:
		    return new CompositEnumerable(new object[]{((AggregateNode)n).members, ((RecordNode)n).variantSection});
		  case Node.Kind.RecordCaseSection:
		    return ((RecordCaseSection)n).caseOf==null ? (IEnumerable)Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance : ((RecordCaseSection)n).caseOf;
#if SCI_OTHER_VERSION_NAMES
		  case Node.Kind.RecordCaseSection:
#endif
		    return ((RecordVariantSection)n).fieldList==null ? (IEnumerable)Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance : ((RecordVariantSection)n).fieldList;
		  case Node.Kind.Block:
		    return new object[]{((Block)n).declSections, ((Block)n).statements};
		  case Node.Kind.InterfaceSection:
		  case Node.Kind.ImplementationSection:
		  case Node.Kind.InitSection:
		  case Node.Kind.VarSection:
		  case Node.Kind.ConstSection:
		  case Node.Kind.TypeSection:
		  case Node.Kind.ResourceString:
		  case Node.Kind.Var:
		  case Node.Kind.FormalParam:
		  case Node.Kind.EmptyStatement:
		  case Node.Kind.Const:
		    return n;
		  }
		  return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
		}

		private void FormatNode(Node n, Node sibl, FormatStyle style)
		{
		  if (style == FormatStyle.none)
		    return;

		  int DeclStart = getDeclStart(n);
		  bool has_attrib = n is AttributableNode && ((AttributableNode)n).attributes!=null;

		  switch(GetNodeType(n))
		  {
		  case NodeType.Aggregate:
		    int p = SkipDelim(AggregateNode_Helper.EndClassPastePosition((AggregateNode)n), n.endLoc);
		    if ((style & FormatStyle.Start) != 0)
		      FormatAttributeNodeStart(DeclStart, has_attrib, style==FormatStyle.Start);
		    if ((style & FormatStyle.End) != 0 && p != 0)
		      FromNewLine(p, settings.CurrentIndent, 0, false, false);
		    break;
		  case NodeType.Attribute:
		    if ((style & FormatStyle.Start) != 0)
		    {
		      if (!settings.MultiLineAttribs && sibl != null)
		        ExactOneSpace(n.startLoc);
		      else
		        FromNewLine(n.startLoc, settings.AttributeIndent, sibl==null
		          ? settings.EmptyLinesBefore : 0, true, style==FormatStyle.Start);
		    }
		    int e = SkipDelimBack(n.endLoc, n.startLoc)-1;
		    if ((style & FormatStyle.End) != 0)
		      NoSpaces(e);
		    break;
		  case NodeType.Line:
		    if ((style & FormatStyle.Start) != 0)
		      FormatAttributeNodeStart(DeclStart, has_attrib, style==FormatStyle.Start);
		    break;
		  case NodeType.Section:
		    if ((style & FormatStyle.Start) != 0)
		      FromNewLine(DeclStart, settings.CurrentIndent, 0, true, false);
		    break;
		  }
		}

		// following types do not shift their child nodes on indent (they shift during
		// their own formatting).
		private bool CanShiftInSection(Node n)
		{
		  if (n.kind==Node.Kind.ConstSection || n.kind==Node.Kind.VarSection)
		    return false;
		  if (n is AggregateNode && n.kind!=Node.Kind.Class)
		    return false;
		  return true;
		}


		/// <summary>
		/// A node whose start is not being formatted keeps its current indent as the base for its
		/// children.
		/// </summary>
		private void UpdateSettings(Node n, Node sibl, FormatStyle style)
		{
		  bool has_attrib = n is AttributableNode && ((AttributableNode)n).attributes!=null;

		  if ((style & FormatStyle.Start) == 0)
		    settings.CurrentIndent = GetCountOfSpacesBeforeNode(n);
		  settings.PrevIndent = settings.CurrentIndent;

		  int t = emptyLinesBefore(n, sibl);
		  if (t != -1 || n is AttributableNode)
		    settings.EmptyLinesBefore = t;
		  if (has_attrib)
		  {
		    AttributableNode an = (AttributableNode)n;
		    settings.MultiLineAttribs = LineSeparatedAttrubutes(an);
		    settings.AttributeIndent = settings.CurrentIndent;
		    // An attributed node with no blank-line rule gets its attribute indented by one
		    // column.
		    if (settings.EmptyLinesBefore == -1)
		      settings.AttributeIndent = 1;
		  }

		  if (GetNodeType(n) == NodeType.Aggregate ||
		    GetNodeType(n) == NodeType.Section ||
		    n.kind == Node.Kind.ClassSection)
		  {
		    if (CanShiftInSection(n))
		    {
		      // do not shift if node range is valid
		      if ((style & FormatStyle.Tree) == 0)
		      {
		        foreach(Node child in Children(n))
		          if (child != null &&
		            GetNodeType(child) != NodeType.None &&
		            (!nodes_to_format.ContainsKey(child) || ((FormatStyle)nodes_to_format[child] & FormatStyle.Start) == 0))
		          {
		            settings.CurrentIndent = GetCountOfSpacesBeforeNode(child);
		            return;
		          }
		      }
		   	  settings.CurrentIndent += settings.IndentSize;
		    }
		  }
		}

		/// <summary>
		/// Formats one subtree. The settings are pushed before the work and popped after it, so
		/// indentation changes made for this node and its children never reach its siblings. Under
		/// a Tree style every descendant is formatted. Otherwise each node uses only the style
		/// registered for it in nodes_to_format, or none.
		/// </summary>
		private void FormatTree(Node node, Node leftsibl, FormatStyle style)
		{
		  if (style != FormatStyle.Tree)
		    style = nodes_to_format.ContainsKey(node) ? (FormatStyle)nodes_to_format[node] : FormatStyle.none;

		  // The stack depth always matches the recursion depth, because the pop at the end of this
		  // method mirrors this push.
		  context.Push(settings.Clone());

		  UpdateSettings(node, leftsibl, style);

		  NodeList attributes = node is AttributableNode ? ((AttributableNode)node).attributes : null;
		  if (attributes != null)
		    FormatTree(attributes, null, style);

		  Node left = attributes;
		  foreach (Node n in Children(node))
		    if (n!=attributes && n!=null)
		    {
		      FormatTree(n, left, style);
		      left = n;
		    }

		  // Children were formatted at the increased indent. Resetting to PrevIndent makes the
		  // node's own start and end align with its parent level.
		  settings.CurrentIndent = settings.PrevIndent;

		  FormatNode(node, leftsibl, style);

		  settings = context.Pop() as DelphiCodeDecoratorSettings;
		}

		private static FormatStyle merge(FormatStyle s1, FormatStyle s2)
		{
		  return s1 | s2;
		}

		private void RegisterNodeToFormat(Node n, FormatStyle s)
		{
		  if (!nodes_to_format.ContainsKey(n))
		    nodes_to_format[n] = s;
		  else
		    nodes_to_format[n] = merge((FormatStyle)nodes_to_format[n], s);
		}

		bool Overlaps(int xs, int xe, int ys, int ye)
		{
		  return !(xs >= ye || ys >= xe);
		}

		private bool HasFormatableArea(Node n, int start, int end)
		{
		  int DeclStart = getDeclStart(n);
		  return n.startLoc >= start && n.startLoc < end || DeclStart >= start && DeclStart < end;
		}

		/// <summary>
		/// Marks the nodes touched by the range [start, end). It returns false only when the node
		/// lies entirely outside the range. This moves startLoc back to the first attribute, so any
		/// later range test on this node includes its attributes.
		/// </summary>
		private bool SearchNodesToFormat(Node n, int start, int end)
		{

			if (n is AttributableNode && ((AttributableNode)n).attributes!=null &&
				n.startLoc > ((AttributableNode)n).attributes.startLoc)
				n.startLoc = ((AttributableNode)n).attributes.startLoc;

		  if (n.endLoc <= start || n.startLoc >= end)
		    return false;

		  // A declaration that lies wholly inside the changed range is reformatted as a whole
		  // subtree.
		  if (start <= n.startLoc && end >= n.endLoc && GetNodeType(n) != NodeType.None)
		  {
		    RegisterNodeToFormat(n, FormatStyle.Tree);
		    return true;
		  }

		  bool hasDigNodes = true;
		  Node fnd_sibl = null;

		  IEnumerable children = Children(n);
		  if (children != null)
			foreach(Node node in children)
		      if (node != null)
		      {
		        // If the range ends inside a child that was itself touched, the following sibling
		        // keeps its layout.
		        if (SearchNodesToFormat(node, start, end) && end >= node.startLoc && end < node.endLoc)
		          hasDigNodes = false;
		        if (node.startLoc >= end && node.startLoc < node.endLoc && (fnd_sibl == null || fnd_sibl.startLoc > node.startLoc))
		          fnd_sibl = node;
		      }

		  if (hasDigNodes && fnd_sibl != null)
		  {
		    if (fnd_sibl is AttributableNode && ((AttributableNode)fnd_sibl).attributes!=null &&
		      ((AttributableNode)fnd_sibl).attributes.Count >= 1)
		      fnd_sibl = ((AttributableNode)fnd_sibl).attributes[0];
		    // A class section without its own keyword line has no start of its own, so its first
		    // member takes the start instead. This assumes the section has at least one member.
		    if (fnd_sibl.kind==Node.Kind.ClassSection && GetNodeType(fnd_sibl)==NodeType.None)
		    {
		      RegisterNodeToFormat(fnd_sibl, FormatStyle.Start);
		      fnd_sibl = ((ClassSectionNode)fnd_sibl)[0];
		    }
		      // If a line break lies between the end of the range and the sibling, only the
		      // sibling's start is formatted. If they share a line, Middle is registered as well.
		      int next_not_space_pos = end;
		      for(; next_not_space_pos < fnd_sibl.startLoc && !isTerminator(next_not_space_pos); next_not_space_pos++)
		        ;
		      RegisterNodeToFormat(fnd_sibl, next_not_space_pos < fnd_sibl.startLoc ? FormatStyle.Start : FormatStyle.Start | FormatStyle.Middle);
		  }

		  int DeclStart = getDeclStart(n);
		  if (n.startLoc >= start && n.startLoc < end || DeclStart >= start && DeclStart < end)
		    RegisterNodeToFormat(n, FormatStyle.Start);
		  if (HasFormatableArea(n, start, end))
		    RegisterNodeToFormat(n, FormatStyle.This);

		  // When nothing follows the range inside an aggregate, the aggregate's closing end line
		  // is re-indented.
		  if (hasDigNodes && fnd_sibl == null && n is ScopedNode && GetNodeType(n) == NodeType.Aggregate)
		    RegisterNodeToFormat(n, FormatStyle.End);

		  return true;
		}

		private void BuildTreeToFormat(Node filenode)
		{
		  nodes_to_format.Clear();
		  foreach(Dirty dirty in changed_areas)
		  {
		    // The dirty range is widened over the surrounding whitespace and line breaks, so
		    // changes at the edge of a declaration still touch it.
		    int start = SkipDelimBack(Math.Max(dirty.start, 0),0);
		    int end = SkipDelim(Math.Min(dirty.end, length), length);
		    SearchNodesToFormat(filenode, start, end);
		  }
		}

		public override string Decorate(string text, bool deepformat)
		{
		  try
		  {
		    this.deepformat = deepformat;

		    // Whitespace-only input becomes empty. Input that does not parse, or has no recorded
		    // changes, is returned unchanged.
		    if (text.Trim().Length == 0)
		    {
		      return String.Empty;
		    }

		    IParseResult res_parse =
		      NewParserHelper.Parse(delphiProject, "fake file", text, new string[]{});

		    Node new_node = NewParserHelper.Convert(res_parse.RootNode);
		    if (new_node == null || new_node.kind == Node.Kind.Error
		      || res_parse.Errors.Count > 0 || changed_areas.Count==0)
		    {
		      return text;
		    }

		    settings = (DelphiCodeDecoratorSettings)DelphiCodeDecorator.defaults.Clone();
		    // The extra '\0' lets lookahead at source[length] read a value that is not a
		    // delimiter.
		    source = new char[text.Length+1];
			text.CopyTo(0, source, 0, text.Length);
			length = text.Length;
		    source[length] = '\0';

		    BuildTreeToFormat(new_node);

		    context = new Stack();
			FormatTree(new_node, null, FormatStyle.none);

			// Changes are applied only after the whole tree has been walked. If anything throws
			// earlier, the original text is returned.
			text = ApplyModifications(text);
			source = null; context=null; settings=null;
			changed_areas.Clear();
		  }
		  catch(Exception)
		  {
		  }
		  return text;
		}
	}
}
