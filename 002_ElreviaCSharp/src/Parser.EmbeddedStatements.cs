/*
 * Recursive-descent routines that turn the token stream into statement nodes. statement_list_
 * loops over statement_, which either routes to labeled_statement_ or delegates to
 * embedded_statement_. embedded_statement_ dispatches on the current token to the block,
 * expression, declaration and keyword-led parsers, several of which are defined here and recurse
 * back into embedded_statement_ for their bodies. Most routines capture the start offset and mark
 * on entry and, before returning, stamp the node's location from there to Sources.LastOffset.
 * Errors travel through a ref bool: a failing sub-parse has its partial nodes handed to
 * CollectFreeNodes and skip_tokens is tried, and only when that skip fails is the caller's flag
 * set.
 */
namespace Elrevia.CSharp {
	internal partial class Parser {
		private static Statement unchecked_statement_(ref bool _error)
		{
		  Statement result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  // On a failed expect nothing has been built yet, so result stays null and the
		  // ErrorStatement fallback below takes over.
		  if (!expect('\u00C5', 115, 63)) {
		_error = true;
		  }
		  else {
		bool error = false;
		Statement statements = block_(ref error);
		// Partial nodes of a failed block go to CollectFreeNodes first; if skip_tokens then
		// succeeds, the Special is still built around the returned block and the caller is not
		// flagged.
		if (error) {
		  CollectFreeNodes(statements);
		}
		if (error && !skip_tokens(83, 63)) {
		  _error = true;
		}
		else {
		  result = new Special (Node.Kind.Unchecked, (Node)statements);
		}
		  }
		  // Replacing a null result means callers receive a node even after a failure, and
		  // RecordFreeNodes registers that placeholder like any other loose node.
		  if (result == null) { result = new ErrorStatement (); RecordFreeNodes (result); }
		  // The span runs from the offset captured at entry to the last consumed token, so it
		  // covers the leading token and the whole block.
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		private static Statement lock_statement_(ref bool _error)
		{
		  Statement result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  if (!expect('\u00A5', 116, 63)) {
		_error = true;
		  }
		  else if (!expect('(', 32, 63)) {
		_error = true;
		  }
		  else {
		bool error = false;
		Node expression = expression_(1000, ref error);
		if (error) {
		  CollectFreeNodes(expression);
		}
		if (error && !skip_tokens(23, 63)) {
		  _error = true;
		}
		else if (!expect(')', 84, 63)) {
		  CollectFreeNodes(expression);
		  _error = true;
		}
		else {
		  bool embedded_statement_error = false;
		  // The body recurses into embedded_statement_, so any statement form accepted there,
		  // including another lock, may follow.
		  Statement embedded_statement = embedded_statement_(ref embedded_statement_error);
		  if (embedded_statement_error) {
		CollectFreeNodes(expression, embedded_statement);
		  }
		  if (embedded_statement_error && !skip_tokens(83, 63)) {
		_error = true;
		  }
		  else {
		result = new Special (Node.Kind.Lock, expression, (Node)embedded_statement);
		  }
		}
		  }
		  if (result == null) { result = new ErrorStatement (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		private static Node resource_acquisition_(ref bool _error)
		{
		  Node result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  {
		bool error = false;
		Node node = expression_(1000, ref error);
		if (error) {
		  CollectFreeNodes(node);
		}
		if (error && !skip_tokens(110, 98)) {
		  _error = true;
		}
		else {
		  result = node;
		  switch(token()) {
			case '\u0001':
			  {
				bool error2 = false;
				Node declarators = variable_declarators_(ref error2);
				if (error2) {
				  // When declarator parsing fails but skip_tokens recovers, the Local is still
				  // built from whatever declarators came back.
				  CollectFreeNodes(node, declarators);
				  if (!skip_tokens(23, 98)) {
				_error = true;
				break;
				  }
				}
				result = new Local (node, declarators);
			  }
			  break;
			default:
			  break;
		  }
		}
		  }
		  if (result == null) { result = new ErrorNode (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		/// <summary>
		/// Same shape as lock_statement_, but the parenthesised part comes from
		/// resource_acquisition_, so the Special of kind Using holds either an expression or a
		/// Local as its first child.
		/// </summary>
		private static Statement using_statement_(ref bool _error)
		{
		  Statement result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  if (!expect('\u00C8', 117, 63)) {
		_error = true;
		  }
		  else if (!expect('(', 32, 63)) {
		_error = true;
		  }
		  else {
		bool error = false;
		Node resource_acquisition = resource_acquisition_(ref error);
		if (error) {
		  CollectFreeNodes(resource_acquisition);
		}
		if (error && !skip_tokens(23, 63)) {
		  _error = true;
		}
		else if (!expect(')', 84, 63)) {
		  CollectFreeNodes(resource_acquisition);
		  _error = true;
		}
		else {
		  bool embedded_statement_error = false;
		  Statement embedded_statement = embedded_statement_(ref embedded_statement_error);
		  if (embedded_statement_error) {
		CollectFreeNodes(resource_acquisition, embedded_statement);
		  }
		  if (embedded_statement_error && !skip_tokens(83, 63)) {
		_error = true;
		  }
		  else {
		result = new Special (Node.Kind.Using, resource_acquisition, (Node)embedded_statement);
		  }
		}
		  }
		  if (result == null) { result = new ErrorStatement (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		private static Statement unsafe_statement_(ref bool _error)
		{
		  Statement result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  if (!expect('\u00C6', 118, 63)) {
		_error = true;
		  }
		  else {
		bool error = false;
		Statement statements = block_(ref error);
		if (error) {
		  CollectFreeNodes(statements);
		}
		if (error && !skip_tokens(83, 63)) {
		  _error = true;
		}
		else {
		  result = new Special (Node.Kind.Unsafe, (Node)statements);
		}
		  }
		  if (result == null) { result = new ErrorStatement (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		/// <summary>
		/// Parses identifier '=' expression and returns Assign(id, initializer), so each declarator
		/// arrives as an assignment node.
		/// </summary>
		private static Node fixed_pointer_declarator_(ref bool _error)
		{
		  Node result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  {
		bool error = false;
		Node id = identifier_(ref error);
		if (error) {
		  CollectFreeNodes(id);
		}
		if (error && !skip_tokens(5, 71)) {
		  _error = true;
		}
		else if (!expect('=', 42, 71)) {
		  CollectFreeNodes(id);
		  _error = true;
		}
		else {
		  bool error2 = false;
		  Node initializer = expression_(1000, ref error2);
		  if (error2) {
		CollectFreeNodes(id, initializer);
		  }
		  if (error2 && !skip_tokens(22, 71)) {
		_error = true;
		  }
		  else {
		result = Assign(id, initializer);
		  }
		}
		  }
		  if (result == null) { result = new ErrorNode (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		/// <summary>
		/// Reads one declarator and then one more per ',' token, folding them left to right through
		/// Comma: for p = a, q = b, r = c the result is Comma(Comma(p=a, q=b), r=c).
		/// </summary>
		private static Node fixed_pointer_declarators_(ref bool _error)
		{
		  Node result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  {
		bool error = false;
		Node declarator = fixed_pointer_declarator_(ref error);
		if (error) {
		  CollectFreeNodes(declarator);
		}
		if (error && !skip_tokens(22, 98)) {
		  _error = true;
		}
		else {
		  result = declarator;
		  while (token() == ',') {
			// The ',' is consumed here, so fixed_pointer_declarator_ starts on the token after it.
			next ();
			bool error2 = false;
			Node declarator2 = fixed_pointer_declarator_(ref error2);
			if (error2) {
			  // A failed declarator releases the first declarator and the new one; if the skip
			  // also fails the loop stops, the caller is flagged and the list folded so far is
			  // returned.
			  CollectFreeNodes(declarator, declarator2);
			  if (!skip_tokens(22, 98)) {
				_error = true;
				break;
			  }
			}
			result = Comma(result, declarator2);
			if (result == null) { result = new ErrorNode (); RecordFreeNodes (result); }
			// Each fold is stamped from the start of the whole list to the last consumed token, so
			// the outermost Comma spans every declarator.
			Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  }
		}
		  }
		  if (result == null) { result = new ErrorNode (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		/// <summary>
		/// Reads a type followed by fixed pointer declarators and pairs them in a Local, the same
		/// node kind resource_acquisition_ and embedded_statement_ build for declarations.
		/// </summary>
		private static Node fixed_pointer_declaration_(ref bool _error)
		{
		  Node result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  {
		bool error = false;
		Node type = type_(1000, ref error);
		if (error) {
		  CollectFreeNodes(type);
		}
		if (error && !skip_tokens(47, 98)) {
		  _error = true;
		}
		else {
		  bool error2 = false;
		  Node declarators = fixed_pointer_declarators_(ref error2);
		  if (error2) {
		CollectFreeNodes(type, declarators);
		  }
		  if (error2 && !skip_tokens(23, 98)) {
		_error = true;
		  }
		  else {
		result = new Local (type, declarators);
		  }
		}
		  }
		  if (result == null) { result = new ErrorNode (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		private static Statement fixed_statement_(ref bool _error)
		{
		  Statement result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;


		  if (!expect('\u0099', 119, 63)) {
		_error = true;
		  }
		  else if (!expect('(', 30, 63)) {
		_error = true;
		  }
		  else {
		bool error = false;
		Node fixed_pointer_declaration = fixed_pointer_declaration_(ref error);
		if (error) {
		  CollectFreeNodes(fixed_pointer_declaration);
		}
		if (error && !skip_tokens(23, 63)) {
		  _error = true;
		}
		else if (!expect(')', 84, 63)) {
		  CollectFreeNodes(fixed_pointer_declaration);
		  _error = true;
		}
		else {
		  bool embedded_statement_error = false;
		  Statement embedded_statement = embedded_statement_(ref embedded_statement_error);
		  if (embedded_statement_error) {
		CollectFreeNodes(fixed_pointer_declaration, embedded_statement);
		  }
		  if (embedded_statement_error && !skip_tokens(83, 63)) {
		_error = true;
		  }
		  else {
		result = new Special (Node.Kind.Fixed, fixed_pointer_declaration, (Node)embedded_statement);
		  }
		}
		  }
		  if (result == null) { result = new ErrorStatement (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		/// <summary>
		/// Chooses a statement parser from the current token, after two one-token lookaheads, and
		/// recovers from any sub-parser failure with the same skip_tokens call.
		/// </summary>
		private static Statement embedded_statement_(ref bool _error)
		{
		  Statement result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;

		  char token_value = token();
		  if (token_value == '\u0089' && peek('\u0089', '{')) {
			token_value = '\u00E5';
		  }
		  if (token_value == '\u00C5' && peek('\u00C5', '{')) {
			token_value = '\u00E6';
		  }

		  switch(token_value) {
			case '{':
			  {
				bool block_error = false;
				result = block_(ref block_error);
				if (block_error) {
				  // The delegating cases call CollectFreeNodes with no arguments and keep the
				  // sub-parser's result when recovery succeeds.
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u0001':
			case '\u0002':
			case '\u0015':
			case '\u0016':
			case '!':
			case '&':
			case '(':
			case '*':
			case '+':
			case '-':
			case '~':
			case '\u0082':
			case '\u0083':
			case '\u0085':
			case '\u0088':
			case '\u0089':
			case '\u008D':
			case '\u0091':
			case '\u0097':
			case '\u009A':
			case '\u00A1':
			case '\u00A6':
			case '\u00A8':
			case '\u00A9':
			case '\u00AA':
			case '\u00B5':
			case '\u00B7':
			case '\u00B8':
			case '\u00BB':
			case '\u00BE':
			case '\u00C0':
			case '\u00C2':
			case '\u00C3':
			case '\u00C4':
			case '\u00C5':
			case '\u00C7':
			case '\u00CA':
			case '\u00CD':
			case '\u00CE':
			case '\u00CF':
			case '\u00D0':
			  {
				// Expression statements and declarations share a start: the expression is parsed
				// first and wrapped in Drop, then the following token decides what it was.
				bool error = false;
				Node expression = expression_(1000, ref error);
				if (error) {
				  CollectFreeNodes(expression);
				  if (!skip_tokens(83, 63)) {
				_error = true;
				break;
				  }
				}
				result = new Drop(expression);
				switch(token()) {
				  case '\u0001':
					{
					  bool error2 = false;
					  Node declarators = variable_declarators_(ref error2);
					  if (error2) {
					CollectFreeNodes(expression, declarators);
					if (!skip_tokens(83, 63)) {
					  _error = true;
					  break;
					}
					  }
					  result = DropNode((Node)new Local (expression, declarators), offset, Sources.LastOffset);
					}
					break;
				  // A ';' ends a plain expression statement and is consumed here.
				  case ';':
					next ();
					break;
				  default:
					// Any other token reports a missing ';' and releases the expression, yet
					// result still holds the Drop, so a recovered parse keeps the expression
					// statement.
					Parser.error(';');
					CollectFreeNodes(expression);
					if (!skip_tokens(83, 63)) {
				  _error = true;
				  break;
					}
					break;
				}
			  }
			  break;
			case ';':
			  {
				bool empty_statement_error = false;
				// empty_statement_ handles the ';' token, but the node returned here is a fresh
				// Empty rather than its result.
				Statement empty_statement = empty_statement_(ref empty_statement_error);
				if (empty_statement_error) {
				  CollectFreeNodes(empty_statement);
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
				result = new Empty();
			  }
			  break;
			case '\u008B':
			  {
				bool error3 = false;
				result = local_constant_declaration_(ref error3);
				if (error3) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
				_error = true;
				break;
				  }
				}
			  }
			  break;
			case '\u009E':
			case '\u00BD':
			  {
				bool selection_error = false;
				result = selection_statement_(ref selection_error);
				if (selection_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u0090':
			case '\u009B':
			case '\u009C':
			case '\u00CC':
			  {
				bool iteration_error = false;
				result = iteration_statement_(ref iteration_error);
				if (iteration_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u0084':
			case '\u008C':
			case '\u009D':
			case '\u00B4':
			case '\u00BF':
			  {
				bool jump_error = false;
				result = jump_statement_(ref jump_error);
				if (jump_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u00C1':
			  {
				bool try_error = false;
				result = try_statement_(ref try_error);
				if (try_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u00E5':
			  {
				bool checked_error = false;
				result = checked_statement_(ref checked_error);
				if (checked_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u00E6':
			  {
				bool unchecked_error = false;
				result = unchecked_statement_(ref unchecked_error);
				if (unchecked_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u00A5':
			  {
				bool lock_error = false;
				result = lock_statement_(ref lock_error);
				if (lock_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u00C8':
			  {
				bool using_error = false;
				result = using_statement_(ref using_error);
				if (using_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u00C6':
			  {
				bool unsafe_error = false;
				result = unsafe_statement_(ref unsafe_error);
				if (unsafe_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			case '\u0099':
			  {
				bool fixed_error = false;
				result = fixed_statement_(ref fixed_error);
				if (fixed_error) {
				  CollectFreeNodes();
				  if (!skip_tokens(83, 63)) {
					_error = true;
					break;
				  }
				}
			  }
			  break;
			default:
			  // A token outside every case is reported as a missing '{'; nothing was parsed, so
			  // result stays null and the ErrorStatement fallback is returned.
			  error('{');
			  if (!skip_tokens(83, 63)) {
			_error = true;
			break;
			  }
			  break;
		  }
		  if (result == null) { result = new ErrorStatement (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		private static Statement statement_(ref bool _error)
		{
		  Statement result = null;
		  int offset = Sources.TokenOffset;
		  int mark = Sources.LastMark;

		  char token_value = token();
		  if (token_value == '\u0001' && peek('\u0001', ':')) {
			token_value = '\u00E5';
		  }

		  switch(token_value) {
			case '\u00E5':
			  {
				bool error = false;
				result = labeled_statement_(ref error);
				if (error) {
				  CollectFreeNodes();
				  if (!skip_tokens(82, 63)) {
				_error = true;
				break;
				  }
				}
			  }
			  break;
			// This case list matches the tokens embedded_statement_ dispatches on directly, so
			// that method's default branch is not reached through this path.
			case '\u0001':
			case '\u0002':
			case '\u0015':
			case '\u0016':
			case '!':
			case '&':
			case '(':
			case '*':
			case '+':
			case '-':
			case ';':
			case '{':
			case '~':
			case '\u0082':
			case '\u0083':
			case '\u0084':
			case '\u0085':
			case '\u0088':
			case '\u0089':
			case '\u008B':
			case '\u008C':
			case '\u008D':
			case '\u0090':
			case '\u0091':
			case '\u0097':
			case '\u0099':
			case '\u009A':
			case '\u009B':
			case '\u009C':
			case '\u009D':
			case '\u009E':
			case '\u00A1':
			case '\u00A5':
			case '\u00A6':
			case '\u00A8':
			case '\u00A9':
			case '\u00AA':
			case '\u00B4':
			case '\u00B5':
			case '\u00B7':
			case '\u00B8':
			case '\u00BB':
			case '\u00BD':
			case '\u00BE':
			case '\u00BF':
			case '\u00C0':
			case '\u00C1':
			case '\u00C2':
			case '\u00C3':
			case '\u00C4':
			case '\u00C5':
			case '\u00C6':
			case '\u00C7':
			case '\u00C8':
			case '\u00CA':
			case '\u00CC':
			case '\u00CD':
			case '\u00CE':
			case '\u00CF':
			case '\u00D0':
			  {
				bool error2 = false;
				result = embedded_statement_(ref error2);
				if (error2) {
				  CollectFreeNodes();
				  if (!skip_tokens(82, 63)) {
				_error = true;
				break;
				  }
				}
			  }
			  break;
			default:
			  error('{');
			  if (!skip_tokens(82, 63)) {
			_error = true;
			break;
			  }
			  break;
		  }
		  if (result == null) { result = new ErrorStatement (); RecordFreeNodes (result); }
		  Parser.SetLocation(result, mark, offset, Sources.LastOffset);
		  return result;
		}
		/// <summary>
		/// Parses one statement and keeps going while the current token can start another,
		/// returning the statements as a chain linked through next; unlike the other routines it
		/// sets no location and installs no ErrorStatement.
		/// </summary>
		private static Statement statement_list_(ref bool _error)
		{
		  Statement result = null;


		  {
		bool error = false;
		Statement statement = statement_(ref error);
		if (error) {
		  CollectFreeNodes(statement);
		  if (!skip_tokens(82, 63)) {
		_error = true;
		return result;
		  }
		}
		result = statement;
		bool more = true;
		// This token set must stay identical to statement_'s case list: a token accepted there but
		// missing here would end the list early.
		while(more) { switch(token()) {
			case '\u0001':
			case '\u0002':
			case '\u0015':
			case '\u0016':
			case '!':
			case '&':
			case '(':
			case '*':
			case '+':
			case '-':
			case ';':
			case '{':
			case '~':
			case '\u0082':
			case '\u0083':
			case '\u0084':
			case '\u0085':
			case '\u0088':
			case '\u0089':
			case '\u008B':
			case '\u008C':
			case '\u008D':
			case '\u0090':
			case '\u0091':
			case '\u0097':
			case '\u0099':
			case '\u009A':
			case '\u009B':
			case '\u009C':
			case '\u009D':
			case '\u009E':
			case '\u00A1':
			case '\u00A5':
			case '\u00A6':
			case '\u00A8':
			case '\u00A9':
			case '\u00AA':
			case '\u00B4':
			case '\u00B5':
			case '\u00B7':
			case '\u00B8':
			case '\u00BB':
			case '\u00BD':
			case '\u00BE':
			case '\u00BF':
			case '\u00C0':
			case '\u00C1':
			case '\u00C2':
			case '\u00C3':
			case '\u00C4':
			case '\u00C5':
			case '\u00C6':
			case '\u00C7':
			case '\u00C8':
			case '\u00CA':
			case '\u00CC':
			case '\u00CD':
			case '\u00CE':
			case '\u00CF':
			case '\u00D0':
			  {
				bool error2 = false;
				Statement statement2 = statement_(ref error2);
				if (error2) {
				  CollectFreeNodes(statement, statement2);
				  if (!skip_tokens(82, 63)) {
					_error = true;
					return result;
				  }
				}
				// Each new statement is linked in front of the previous ones, so for A; B; C the
				// chain is C, B, A when the loop ends, and Invert is applied to it before
				// returning.
				statement2.next = result;
				result = statement2;
			  }
			  break;
			default:
			  // Any token that cannot start a statement, such as '}', ends the list without being
			  // consumed.
			  more = false;
			  break;
		  } }
		}
		result = Invert(result);
		return result;
		}

	}
}
