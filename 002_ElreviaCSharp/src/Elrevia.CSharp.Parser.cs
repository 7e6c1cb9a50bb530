/*
 * Parses four parenthesised expression forms, each introduced by its own leading token, into
 * BinaryOp nodes tagged ArglistExpr, MakeRef, RefType or RefValue. Each method records the token
 * offset and mark before consuming anything. It then calls expect for required tokens and
 * expression_, type_ or argument_list_ for operands, and reports failure through the shared _error
 * flag. When a sub-parse fails, its partial operands go to CollectFreeNodes and skip_tokens tries
 * to resynchronise. If no node was built, an ErrorNode is substituted, registered with
 * RecordFreeNodes and given its source span by SetLocation.
 */
namespace Elrevia.CSharp
{
	  partial class Parser
	  {
		  private static  Node arglist_expression_(ref bool _error)
		  {
			  Node node = null;
			  // Both values are read before the first token is consumed, so the span set at the
			  // end starts at the leading token.
			  int offset = Sources.TokenOffset;
			  int mark = Sources.LastMark;
			  if (!expect('Í', 19, 2))
			  {
				  _error = true;
			  }
			  else
			  {
				  // The node exists before the optional parenthesised part, so a leading token not
				  // followed by '(' yields an ArglistExpr whose children are both null.
				  node = new BinaryOp(Node.Kind.ArglistExpr, (Node) null, (Node) null);
				  switch (token())
				  {
					  case '(':
					  {
						  next();
						  char current = token();
						  // flag is true only when the token after '(' is one of the listed codes;
						  // any other token, such as ')', skips the list and goes straight to the
						  // closing check.
						  bool flag = (current == '(') || ((current == '-') || ((current == '+') || ((current == '!') || ((current == '~') || ((current == '*') || ((current == '&') || ((current == '\x0001') || ((current == '\x0002') || ((current == '\x0016') || ((current == '\x00b7') || ((current == '\x0082') || ((current == '\x0083') || ((current == '\x0085') || ((current == '\x0088') || ((current == '\x0089') || ((current == '»') || ((current == '¾') || ((current == 'À') || ((current == 'Ä') || ((current == 'Å') || ((current == 'Ç') || ((current == 'Ê') || ((current == 'Î') || ((current == 'Ï') || ((current == 'Ð') || ((current == '\x008d') || ((current == '\x0091') || ((current == '\x0097') || ((current == '\x009a') || ((current == '¡') || ((current == '¦') || ((current == '¨') || ((current == '©') || ((current == 'ª') || ((current == '¬') || ((current == '³') || ((current == 'µ') || ((current == '¸') || ((current == 'Â') || ((current == 'Ã') || ((current == '\x0015') || ((current == '!') || (current == 'Í')))))))))))))))))))))))))))))))))))))))))));
						  Arg argument_list_ = null;
						  bool flag1 = false;
						  bool recovered = true;
						  if (flag)
						  {
							  argument_list_ = Parser.argument_list_(ref flag1);
							  if (argument_list_ != null)
							  {
								  ((BinaryOp) node).left = argument_list_;
							  }
						  }
						  // On a failed list the partial list is passed to CollectFreeNodes, but
						  // the ArglistExpr node itself is kept; if skip_tokens cannot
						  // resynchronise, the closing ')' is not checked.
						  if (flag1)
						  {
							  Node[] nodeArray1 = new Node[] { argument_list_ };
							  CollectFreeNodes(nodeArray1);
							  if (!skip_tokens(23, 2))
							  {
								  _error = true;
								  recovered = false;
							  }
						  }
						  // A missing ')' sets the error but still returns the ArglistExpr node,
						  // whereas the three methods below drop their operands and fall back to
						  // an ErrorNode.
						  if (recovered && !expect(')', 19, 2))
						  {
							  _error = true;
						  }
						  break;
					  }
				  }
			  }
			  // node is null here only when the leading token was rejected, so callers always
			  // receive a non-null node.
			  if (node == null)
			  {
				  node = new ErrorNode();
				  RecordFreeNodes(node);
			  }
			  // The span runs from the entry offset to Sources.LastOffset, so it also covers an
			  // ErrorNode.
			  SetLocation(node, mark, offset, Sources.LastOffset);
			  return node;
		  }

		  private static  Node makeref_expression_(ref bool _error)
		  {
			  Node node = null;
			  int offset = Sources.TokenOffset;
			  int mark = Sources.LastMark;
			  if (!expect('Î', 35, 2))
			  {
				  _error = true;
			  }
			  else if (!expect('(', 0x20, 2))
			  {
				  _error = true;
			  }
			  else
			  {
				  bool flag = false;
				  bool recovered = true;
				  // On failure expression_ sets flag; the partial operand is collected, and
				  // skip_tokens decides whether parsing may go on to the ')' check.
				  Node node3 = expression_(0x3e8, ref flag);
				  if (flag)
				  {
					  Node[] nodeArray1 = new Node[] { node3 };
					  CollectFreeNodes(nodeArray1);
					  if (!skip_tokens(0x17, 2))
					  {
						  _error = true;
						  recovered = false;
					  }
				  }
				  if (recovered)
				  {
					  if (!expect(')', 0x13, 2))
					  {
						  Node[] nodeArray2 = new Node[] { node3 };
						  CollectFreeNodes(nodeArray2);
						  _error = true;
					  }
					  else
					  {
						  // The single operand goes on the left; right stays null.
						  node = new BinaryOp(Node.Kind.MakeRef, node3, (Node) null);
					  }
				  }
			  }
			  if (node == null)
			  {
				  node = new ErrorNode();
				  RecordFreeNodes(node);
			  }
			  SetLocation(node, mark, offset, Sources.LastOffset);
			  return node;
		  }

		  private static  Node reftype_expression_(ref bool _error)
		  {
			  Node node = null;
			  int offset = Sources.TokenOffset;
			  int mark = Sources.LastMark;
			  if (!expect('Ï', 36, 2))
			  {
				  _error = true;
			  }
			  else if (!expect('(', 0x20, 2))
			  {
				  _error = true;
			  }
			  else
			  {
				  bool flag = false;
				  bool recovered = true;
				  // Same steps as makeref_expression_, differing only in the leading token, the
				  // numbers passed to expect and the node kind.
				  Node node3 = expression_(0x3e8, ref flag);
				  if (flag)
				  {
					  Node[] nodeArray1 = new Node[] { node3 };
					  CollectFreeNodes(nodeArray1);
					  if (!skip_tokens(0x17, 2))
					  {
						  _error = true;
						  recovered = false;
					  }
				  }
				  if (recovered)
				  {
					  if (!expect(')', 0x13, 2))
					  {
						  Node[] nodeArray2 = new Node[] { node3 };
						  CollectFreeNodes(nodeArray2);
						  _error = true;
					  }
					  else
					  {
						  node = new BinaryOp(Node.Kind.RefType, node3, (Node) null);
					  }
				  }
			  }
			  if (node == null)
			  {
				  node = new ErrorNode();
				  RecordFreeNodes(node);
			  }
			  SetLocation(node, mark, offset, Sources.LastOffset);
			  return node;
		  }

		  private static  Node refvalue_expression_(ref bool _error)
		  {
			  Node node = null;
			  int offset = Sources.TokenOffset;
			  int mark = Sources.LastMark;
			  if (!expect('Ð', 37, 2))
			  {
				  _error = true;
			  }
			  else if (!expect('(', 0x20, 2))
			  {
				  _error = true;
			  }
			  else
			  {
				  bool flag = false;
				  bool recovered = true;
				  Node node3 = expression_(0x3e8, ref flag);
				  if (flag)
				  {
					  Node[] nodeArray1 = new Node[] { node3 };
					  CollectFreeNodes(nodeArray1);
					  // The number passed to skip_tokens here differs from the other recoveries,
					  // and the next token required here is ',' rather than ')'.
					  if (!skip_tokens(0x26, 2))
					  {
						  _error = true;
						  recovered = false;
					  }
				  }
				  // If recovery failed, nothing more is parsed and node stays null, so an
				  // ErrorNode is returned.
				  if (!recovered)
				  {
				  }
				  else if (!expect(',', 0x27, 2))
				  {
					  Node[] nodeArray2 = new Node[] { node3 };
					  CollectFreeNodes(nodeArray2);
					  _error = true;
				  }
				  else
				  {
					  bool flag2 = false;
					  Node node4 = type_(0x3e8, ref flag2);
					  if (flag2)
					  {
						  // Both operands are collected, since a failure after the comma leaves
						  // two partial nodes.
						  Node[] nodeArray3 = new Node[] { node3, node4 };
						  CollectFreeNodes(nodeArray3);
						  if (!skip_tokens(0x17, 2))
						  {
							  _error = true;
							  recovered = false;
						  }
					  }
					  if (recovered)
					  {
						  if (!expect(')', 0x13, 2))
						  {
							  Node[] nodeArray4 = new Node[] { node3, node4 };
							  CollectFreeNodes(nodeArray4);
							  _error = true;
						  }
						  else
						  {
							  // For a source form with operands e and T, left holds the expression
							  // e and right holds the type T.
							  node = new BinaryOp(Node.Kind.RefValue, node3, node4);
						  }
					  }
				  }
			  }
			  if (node == null)
			  {
				  node = new ErrorNode();
				  RecordFreeNodes(node);
			  }
			  SetLocation(node, mark, offset, Sources.LastOffset);
			  return node;
		  }

	  }
}
