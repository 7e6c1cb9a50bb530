/*
 * Models a property declaration from the source tree as a compound member whose children are its
 * accessors. GetChildrenFor turns the property's read and write symbols into SourceAccessor
 * objects by matching them against nodes in the enclosing scope, and Adopt stores whatever list it
 * is handed. Accessors and Objects call UpdateChildren before returning that stored list. The Type
 * getter passes OnChangeTypeCallback, which rewrites each accessor's signature to the new type
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
	internal class SourceCompoundMember : SourceMember, SciCompoundMember
	{
		/// <summary>
		/// Holds the children last passed to Adopt; null until Adopt runs.
		/// </summary>
		private IEnumerable ta;

		internal SourceCompoundMember(SourceProject project, SciScope scope, PropertyNode node, SourceClass type)
		: base(project, scope, node,  type)
		{
		}
		
		internal override SciElementKind Kind
		{
			// Both branches return Property, so every node kind reports Property.
			get { switch (node.kind)
			      {
			      case Node.Kind.Property: return SciElementKind.Property;
			      default: return SciElementKind.Property;
			      }
			}
		}
		
		internal override System.Collections.IEnumerable GetChildren()
		{
			return ta;
		}
		
		internal override SciObject GetTextObject()
		{
			return new TextCompoundMember(this);
		}
		
		protected ScopedNode FindNodeFromSymbol(Symbol s)
		{
			if (s == null)
				return null;
				
			// The scope's node is enumerated as its child nodes; the first node whose own symbol,
			// or whose name node's symbol, equals s wins, and null comes back when it is not a
			// ScopedNode.
			IEnumerable symbols = (IEnumerable)((SourceObject)node_scope).Node;
			
			foreach(Node n in symbols)
			{
				if (n.symbol == s)
				{
					return n as ScopedNode;
				}
					
				if (n is NamedNode)
				{
					NamedNode nn = n as NamedNode;
					
					if (nn.NameNode != null && nn.NameNode.symbol == s)
					{
						return n as ScopedNode;
					}
				}
			}
			
			return null;
		}
		
		internal override System.Collections.IEnumerable GetChildrenFor(object data)
		{
			IList list = new System.Collections.ArrayList();
			PropertyNode p = data as PropertyNode;
			
			if (p != null)
			{
				// When this member's symbol is a method, read and write accessors are tagged Adder
				// and Remover instead of Getter and Setter; for example a SY_METHOD symbol with a
				// found readSymbol yields one Adder.
				bool asMethod = false;
				
				Symbol s = this.GetSymbol();
				
				if (s != null)
					asMethod = s.Kind == SymKind.SY_METHOD;
				
				// A null or unmatched symbol adds nothing, so the list can hold zero, one or two
				// accessors.
				ScopedNode n = FindNodeFromSymbol(p.readSymbol);
				
				if (n != null)
				{
					SciElementKind kind = asMethod ? SciElementKind.Adder : SciElementKind.Getter;
					SourceAccessor accessor = new SourceAccessor(project, node_scope, n, this, kind);
					list.Add(accessor);
				}
				
				n = FindNodeFromSymbol(p.writeSymbol);
				
				if (n != null)
				{
					SciElementKind kind = asMethod ? SciElementKind.Remover : SciElementKind.Setter;
					SourceAccessor accessor = new SourceAccessor(project, node_scope, n, this, kind);
					list.Add(accessor);
				}
			}
			
			return list;
		}
		
		internal override void Adopt(System.Collections.IEnumerable children)
		{
			ta = children;
		}
		
		IEnumerable SciCompoundMember.Accessors
		{
			get
			{
				this.UpdateChildren();
				return ta;
			}
		}
		
		bool SciCompoundMember.CanSetType(SciType value)
		{
			return false;
		}
		
		SciParameter GetLastParam(SciParameterList pl)
		{
			if (pl == null)
				return null;
				
			// Walks the whole list and keeps the final entry; an empty list yields null.
			SciParameter lasta = null;
				
			foreach(SciParameter p in pl.Parameters)
			{
				lasta = p;
			}
			
			return lasta;
		}

		void UpdateSignature(SciElement elem, string t, bool isGetter)
		{
			if (elem is SciMethod)
			{
				if (isGetter)
				{
					(elem as SciMethod).ReturnType.SetText(t);
				}
				else
				{
					// A setter-style method takes the type on its last parameter.
					SciParameter pL = GetLastParam((elem as SciMethod).ParameterList);
				
					if (pL != null)
					{
						pL.Type.SetText(t);
					}
				}
			}
			else if (elem is SciField)
			{
				(elem as SciField).Type.SetText(t);
			}
		}
		
		bool IsGetter(SciAccessor accessor)
		{
			SciElementKind kind = ((SciElement)accessor).Kind;
			
			// Adders count as getters, so their return type is the one rewritten.
			if (kind == SciElementKind.Getter || kind == SciElementKind.Adder)
				return true;
				
			return false;
		}
		
		bool OnChangeTypeCallback(string t)
		{
			SciElement old = null;
			
			foreach(SciAccessor accessor in ((SciCompoundMember)this).Accessors)
			{
				Node node = (accessor as SourceObject).Node;
				
				SciElement e = null;
				
				// Field accessors keep their element on the name node's userData; other accessors
				// keep it on the node itself.
				if (node is FieldNode)
				{
					e = (node as NamedNode).NameNode.userData as SciElement;
				}
				else
				{
					e = node.userData as SciElement;
				}
				
				// Only the previous element is compared, so adjacent accessors sharing one
				// element, such as a read and write on the same field, update it once.
				if (e != old)
				{
					UpdateSignature(e, t, IsGetter(accessor));
					old = e;
				}
			}
			
			return false;
		}

		SciType SciCompoundMember.Type
		{
			get { return new SourceType(project, node_scope, (node as PropertyNode).typeName, this, OnChangeTypeCallback); }
			// Rewrites the property's type name node with the new type's text.
			set { ReplaceNode((node as PropertyNode).typeName, value.GetText());  }
		}
		
		IEnumerable SciContainer.Objects
		{
			get
			{
				this.UpdateChildren();
				return ta;
			}
		}

		SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}
		
		protected override void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
		{
			SciType type = ((SciCompoundMember)this).Type;
			
			// The visitor runs only when the property's type refers to the given element.
			if (type != null && type.ReferencedElement == referencedElement)
			{
				visitor(type);
			}
		}
	}
}
