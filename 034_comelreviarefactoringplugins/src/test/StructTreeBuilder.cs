/*
 * Builds a preview tree that mirrors the structure of a class, operation or attribute by walking
 * it through the SequentialVisitor callbacks and adding one node per visited element. It also adds
 * error nodes wherever an element's recorded text positions do not match its file. A stack of open
 * nodes holds the current parent. Each element callback pushes the node it creates, lets the base
 * visitor walk the children, then pops, so nested elements land under their parent. Leaf helpers
 * add a child to the current top without pushing. A build call starts the walk, and if the visitor
 * stops early, it adds a Cancelled warning under the root.
 */
using System;
using System.Collections;
using System.Text;

namespace com.elrevia.refactoring.plugins.test
{

public class StructTreeBuilder : com.elrevia.refactoring.plugins.util.sci.SequentialVisitor
{

	/// <summary>
	/// Property id passed to hasProperty when an operation has no body: without the property the
	/// missing body is shown as an error, with it as plain text.
	/// </summary>
	private const int BODY_VALID_PROPERTY = 9;

	/// <summary>
	/// Stack of open nodes whose bottom is the root pushed by the constructor; the node on top
	/// receives each new child.
	/// </summary>
	private NodeStack nodeStack;

	public StructTreeBuilder(com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode root)
	{
		nodeStack = new NodeStack();
		// The root stays at the bottom, so the first visited element becomes its child and
		// bottom() can still find it later.
		nodeStack.push(root);
	}

	private com.elrevia.refactoring.plugins.util.preview.BasePreviewNode CancelledNode
	{
			get
			{
				// Creates a new warning node on each read, so each cancelled build gets its own
				// node.
				return new com.elrevia.refactoring.plugins.util.preview.BasePreviewNode("Cancelled", com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.WARNING);
			}
	}

	/// <summary>
	/// Walks a whole class; the other two overloads do the same for a single operation or
	/// attribute.
	/// </summary>
	public virtual void build(com.elrevia.tg.sci.SciClass cls)
	{
		StructTreeBuilder local_this = this;
		try
		{
			processClass(cls);
			
		}
		catch (com.elrevia.refactoring.plugins.util.sci.SequentialVisitor.StopException e)
		{
			// Uses bottom() rather than top(): a StopException can fire mid-walk, leaving pushed
			// but unpopped nodes above the root, so the warning goes to the root instead of
			// whichever element was open.
			local_this.nodeStack.bottom().addChild(local_this.CancelledNode);
		}
	}

	public virtual void build(com.elrevia.tg.sci.SciOperation op)
	{
		StructTreeBuilder local_this = this;
		try
		{
			processOper(op);
		}
		catch (com.elrevia.refactoring.plugins.util.sci.SequentialVisitor.StopException e)
		{
			local_this.nodeStack.bottom().addChild(local_this.CancelledNode);
		}
	}

	public virtual void build(com.elrevia.tg.sci.SciAttribute attr)
	{
		StructTreeBuilder local_this = this;
		try
		{
			processAttrib(attr);
		}
		catch (com.elrevia.refactoring.plugins.util.sci.SequentialVisitor.StopException e)
		{
			local_this.nodeStack.bottom().addChild(local_this.CancelledNode);
        }
	}
	
    public override void processAttrib(com.elrevia.tg.sci.SciAttribute attr)
    {
        var local_this = this;

        // Pushes the attribute node so nodes added during the base walk nest under it; the pop
        // below closes it.
        local_this.addNode("Attribute " + attr.getName(), attr);
        base.processAttrib(attr);
        local_this.nodeStack.pop();
    }

    public override void processOper(com.elrevia.tg.sci.SciOperation op)
    {
        StructTreeBuilder local_this = this;
    
        // The operation node stays open until the final pop, so the parameter group and the body
        // entry become its children.
        local_this.addNode("Operation " + com.elrevia.refactoring.plugins.util.sci.SciTools.getPresentableSignature(op) + " Decl.text=" + op.getDeclarationText(), op);
    
        com.elrevia.tg.sci.SciParameterList paramList = op.getParameterList();
        
    	com.elrevia.tg.sci.enums.SciParameterEnumeration paramList_enum = paramList.parameters();
    
    	// The Parameters group is created only when there is at least one parameter. It is pushed
    	// with no source object, so it gets no open info, and each processParam call nests its own
    	// node under it.
    	if (paramList_enum.hasMoreElements())
    	{
    		local_this.addText("Parameters:", null);
    		while(paramList_enum.hasMoreElements())
    		{
    			com.elrevia.tg.sci.SciParameter param = paramList_enum.nextSciParameter();
    			processParam(param);
    		}
    		// Closes the Parameters group; this pop sits inside the if because the group is pushed
    		// only there.
    		local_this.nodeStack.pop();
    	}
    
		// process statements
    	com.elrevia.tg.sci.SciCodeBlock block = op.getBody();
    	if (block == null)
    	{
    		// This addNode overload does not push, so this branch needs no pop; the ERROR kind is
    		// used only when the operation lacks BODY_VALID_PROPERTY.
    		local_this.addNode("Body is null", !op.hasProperty(BODY_VALID_PROPERTY) ? com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.ERROR : com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.TEXT);
    	}
    	else
    	{
    		// Pushed so the statements visited by processCodeBlock nest under Body.
    		local_this.addText("Body", block);
    		processCodeBlock(block);
    		local_this.nodeStack.pop();
    	}
    
        // Closes the operation node pushed at the start, returning the stack to its depth on
        // entry.
        local_this.nodeStack.pop();
    }

    public override void processStatement(com.elrevia.tg.sci.SciStatement stmt)
    {
        StructTreeBuilder local_this = this;

        // Pushes the statement node before the base walk so nested statements, variables and
        // expressions appear beneath it; the label joins the kind name and the diagnostic text.
        local_this.addText("Statement: " + com.elrevia.refactoring.plugins.diagnostic.SciDiagnostic.getStmtKindName(stmt) + ": " + com.elrevia.refactoring.plugins.diagnostic.SciDiagnostic.toString(stmt), stmt);
        base.processStatement(stmt);
        local_this.nodeStack.pop();
    }

    public override void processLocalVar(com.elrevia.tg.sci.SciVariable var)
    {
        StructTreeBuilder local_this = this;
    
        local_this.addText("Local variable: " + var.getName(), var);
        base.processLocalVar(var);
        
        local_this.nodeStack.pop();
    }

    public override void processParam(com.elrevia.tg.sci.SciParameter param)
    {
        StructTreeBuilder local_this = this;
    
        // Reached from processOper while the Parameters group is on top, so each parameter node
        // lands inside that group.
        local_this.addText("Parameter " + param.getName(), param);
        base.processParam(param);
        
        local_this.nodeStack.pop();
    }

    public override void processExpression(com.elrevia.tg.sci.SciExpression expr)
    {
        StructTreeBuilder local_this = this;
        
        System.Text.StringBuilder sb = new System.Text.StringBuilder("Expr: ");
        // A null expression still gets a node labeled Expr: <null> and is logged as severe. A
        // non-null one shows its kind name, a space and its source text.
        if (expr == null)
        {
            sb.Append("<null>");
            com.elrevia.refactoring.api.Logger.getLogger().severe(new java.lang.Exception("expression is null"));
        }
        else
        {
            sb.Append(com.elrevia.refactoring.plugins.diagnostic.SciDiagnostic.getExprKindName(expr));
            sb.Append(' ');
            sb.Append(expr.getText());
        }
        // The expression node is pushed first so any error nodes added by checkObject become its
        // children.
        local_this.addText(sb.ToString(), expr);
        if (expr != null)
        {
            local_this.checkObject(expr);
        }
        // The base walk runs even when expr is null; the pop below closes the node pushed by
        // addText.
        base.processExpression(expr);
        local_this.nodeStack.pop();
    }

    public override void processConceptVar(com.elrevia.tg.sci.SciVariable var)
    {
        StructTreeBuilder local_this = this;
        
        com.elrevia.tg.sci.SciType type = var.getType();
        // The type is read as a reference, and the label joins the referenced element's diagnostic
        // text with the reference text, or is "null" when the variable has no type.
        String refEl = type != null
                                ? getStr(((com.elrevia.tg.sci.SciReference)type).getReferencedElement()) + " ref.text=" + ((com.elrevia.tg.sci.SciReference)type).getReferenceText()
                                : "null";
        // addText without an object does not push, so this line and the Positions line are
        // siblings under the current top node and nothing needs popping.
        local_this.addText("Type ref.el=" + refEl);
        if (type != null)
        {
            bool chRes = local_this.checkObject(type);
            if (chRes)
            {
                // The positions shown are the variable's, not the type's, and appear only after
                // the type passes checkObject.
                local_this.addText("Positions=" + local_this.getPositions(var));
            }
        }

        base.processConceptVar(var);
    }

    /// <summary>
    /// Checks that an object's recorded offsets select exactly its text in the containing file. It
    /// adds one error node under the current top and returns false at the first failed check, or
    /// returns true if every check passes.
    /// </summary>
    private bool checkObject(com.elrevia.tg.sci.SciObject obj)
    {
        StructTreeBuilder local_this = this;
        string prefix = "incorrect positions: ";
        
        com.elrevia.tg.sci.SciTextPositions pos = obj.getPositions();
        if (pos == null)
        {
            local_this.addErrorNode(prefix + "null");
            return false;
        }
        
        int start = pos.getStartOffset();
        int end = pos.getEndOffset();
        // Empty and reversed ranges fail too; for example, start 5 and end 5 is reported as (5,5).
        if (start < 0 || end < 0 || start >= end)
        {
            local_this.addErrorNode(prefix + local_this.getPositions(start, end));
            return false;
        }
        
        com.elrevia.tg.sci.SciFile file = obj.getContainingFile();
        if (file == null)
        {
            // Unlike the other messages, this one has no "incorrect positions" prefix.
            local_this.addErrorNode(local_this.getPositions(start, end) + " containing file == null");
            return false;
        }
        String fileText = file.getText();
        
        // Guards the Substring below; end equal to the text length passes, since end is exclusive.
        if (end > fileText.Length)
        {
                local_this.addErrorNode(prefix + local_this.getPositions(start, end) + " end position greater than file text len (" + fileText.Length + ')');
            return false;
        }
        
        // The second argument is a length: start 4 and end 10 take 6 characters beginning at index
        // 4.
        String substrInFile = fileText.Substring(start, (end) - (start));
        String objectText = obj.getText();
        
        
        // Exact, case-sensitive comparison; both texts go into the message so the mismatch is
        // visible in the tree.
        if (!substrInFile.Equals(objectText))
        {
            local_this.addErrorNode(prefix + local_this.getPositions(start, end) + " text is different: text in file='" + substrInFile + "' object text='" + objectText + '\'');

            return false;
        }
        
        return true;
    }

    private String getPositions(com.elrevia.tg.sci.SciObject obj)
    {
        StructTreeBuilder local_this = this;
        return local_this.getPositions(obj.getPositions().getStartOffset(), obj.getPositions().getEndOffset());
    }

    private String getPositions(int start, int end)
    {
        // Formats a range as (start,end), for example (4,10).
        return "(" + start + ',' + end + ')';
    }

    private String getStr(com.elrevia.tg.sci.SciObject obj)
    {
        return com.elrevia.refactoring.plugins.diagnostic.SciDiagnostic.toString(obj);
    }
    // -------------------------------------------------------------------------


    /*
    Нижеперечисленные методы являются вспомогательными и предназначены дла
    физического формирования дерева.
    */


    /// <summary>
    /// addNode. добавляет к текущей вершине дерева новую
    /// </summary>

    private void addNode(String s, com.elrevia.refactoring.service.PreviewInfoNode.NodeKind nodeKind)
    {
        // Adds a leaf under the current top without pushing, so callers must not pop after it.
        StructTreeBuilder local_this = this;
    
        com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode treeNode = local_this.topNode();
        treeNode.addChild(new com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode(s, nodeKind));
    }

    private void addNode(String s)
    {
        StructTreeBuilder local_this = this;
    
        local_this.addNode(s, com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.INFO);
    }
    
    private void addText(String text)
    {
        StructTreeBuilder local_this = this;
    
        local_this.addNode(text, com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.TEXT);
    }
    
    private void addErrorNode(String s)
    {
        StructTreeBuilder local_this = this;
    
        // Adds an ERROR leaf under the current top; like the other leaf helpers it does not push.
        local_this.topNode().addChild(new com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode(s, com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.ERROR));
    } 

    /// <summary>
    /// Unlike the leaf helpers, this overload pushes the new node, so each call needs a matching
    /// nodeStack.pop() once the element's children are visited.
    /// </summary>
    private void addNode(String s, com.elrevia.tg.sci.SciObject obj)
    {
        StructTreeBuilder local_this = this;
    
        com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode node = new com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode(s, com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.INFO);
        // Open info, built from the object, is attached only when an object is given.
        if (obj != null)
        {
            node.setOpenInfo(new com.elrevia.refactoring.plugins.util.preview.SciObjOpenInfo(obj));
        }
        local_this.topNode().addChild(node);
        local_this.nodeStack.push(node);
    }

    private void addText(String text, com.elrevia.tg.sci.SciObject obj)
    {
        StructTreeBuilder local_this = this;
    
        // Same as the object overload of addNode but with kind TEXT; it pushes as well.
        com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode node = new com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode(text, com.elrevia.refactoring.service.PreviewInfoNode.NodeKind.TEXT);
        if (obj != null)
        {
            node.setOpenInfo(new com.elrevia.refactoring.plugins.util.preview.SciObjOpenInfo(obj));
        }
        local_this.topNode().addChild(node);
        local_this.nodeStack.push(node);
    }
    
    /// <summary>
    /// topNode. возвращает последнюю в цепочке "вершину-текст"
    /// </summary>

    private com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode topNode()
    {
        // Stack.Peek throws on an empty stack, which an extra pop that removed the root would
        // cause.
        return this.nodeStack.top();
    }

	/// <summary>
	/// Typed wrapper over a non-generic Stack that casts each element back to MutablePreviewNode.
	/// </summary>
	private class NodeStack
	{
		private System.Collections.Stack items;

		public virtual void push(com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode node)
		{
			items.Push(node);
		}

		public virtual com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode pop()
		{
			return (com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode) items.Pop();
		}

		public virtual com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode bottom()
		{
			// Stack.ToArray lists elements from top to bottom, so the last entry is the first node
			// pushed, the root; an empty stack would make the index -1.
			object[] all = items.ToArray();
			return (com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode) all[all.Length - 1];
		}

		public virtual com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode top()
		{
			return (com.elrevia.refactoring.plugins.util.preview.MutablePreviewNode) items.Peek();
		}

		internal NodeStack()
		{
			items = new System.Collections.Stack();
		}
	} // end of inner class - NodeStack

}

}
