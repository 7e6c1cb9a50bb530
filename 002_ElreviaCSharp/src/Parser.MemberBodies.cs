/*
 * Parses what follows a member header: blocks, bodies for methods, accessors, constructors,
 * operators and destructors, indexer and operator parameter lists, get/set accessor pairs and
 * constructor initializers. Each rule is a recursive-descent step over the shared token stream,
 * read through token(), next() and expect(), and it reports failure through a ref flag rather than
 * by throwing. When a nested rule fails, the caller passes that rule's partial nodes to
 * CollectFreeNodes and calls skip_tokens to resynchronise; the caller's own flag is set only if
 * skipping fails. A node-returning rule that builds nothing returns an Error* node registered with
 * RecordFreeNodes, so these rules never return null, and every result is given the span from its
 * first token to Sources.LastOffset.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using Elrevia.Studio;
namespace Elrevia.CSharp
{
	internal partial class Parser
	{
		/// <summary>
		/// Parses a braced statement list. The list itself is optional: statement_list_ runs only
		/// when the token after '{' is in the start set below, so for an empty block stats_ stays
		/// null and the Block is built with null.
		/// </summary>
		private static Statement block_(ref bool _error)
		{
			Statement result = null;
			// The start position is captured before any token is consumed, so the SetLocation call
			// at the end covers the whole rule, including an error node that replaces it.
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			// When the opening brace is missing, nothing else is attempted; result stays null and
			// the ErrorStatement fallback below supplies the node.
			if (! expect('{', 120, 63))
			{
				_error = true;
			}
			else
			{
				Statement stats_ = null;
				bool recovered = true;
				// This is the statement-start check. Any token outside this set, for example '}'
				// directly after '{', bypasses statement_list_ entirely.
				switch (token())
				{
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
						bool temp_error = false;
						stats_ = statement_list_(ref temp_error);
						if (temp_error)
						{
							// The partial list is released before recovery. If skip_tokens cannot
							// resynchronise, recovered stays false and the closing brace is never
							// looked for.
							CollectFreeNodes(stats_);
							if (! skip_tokens(28, 63))
							{
								_error = true;
								recovered = false;
							}
						}
						break;
					}
				}
				if (recovered)
				{
					// A Block is built only once the closing brace is matched. Otherwise the
					// statements are released and the error node below stands in for the block.
					if (expect('}', 121, 63))
					{
						result = new Block(stats_);
					}
					else
					{
						CollectFreeNodes(stats_);
						_error = true;
					}
				}
			}
			if (result == null)
			{
				result = new ErrorStatement();
				RecordFreeNodes(result);
			}
			// Error nodes get a location too, so diagnostics and tools can place them in the
			// source.
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Accepts either ';', giving an Empty statement for a bodiless declaration, or a block.
		/// Any other token is reported as a missing '{' and skipped.
		/// </summary>
		private static Statement method_body_(ref bool _error)
		{
			Statement result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			switch (token())
			{
				case ';':
				{
					next();
					result = new Empty();
					break;
				}
				case '{':
				{
					bool temp_error = false;
					// block_ always returns a node, even after an error, so this branch never
					// reaches the error fallback below. After recovery the block is still returned
					// as the result.
					result = block_(ref temp_error);
					if (temp_error)
					{
						CollectFreeNodes();
						if (! skip_tokens(122, 123))
						{
							_error = true;
						}
					}
					break;
				}
				// No token is consumed before the report, so result stays null and an
				// ErrorStatement is returned.
				default:
				{
					error('{');
					if (! skip_tokens(124, 123))
					{
						_error = true;
					}
					break;
				}
			}
			if (result == null)
			{
				result = new ErrorStatement();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Parses an indexer's bracketed parameters: '[' parameter (',' parameter)* ']'. parameter_
		/// is called unconditionally, so at least one parameter is required. For example, "[int i,
		/// string s]" adds two nodes.
		/// </summary>
		private static FormalParamList formal_index_parameter_list_(ref bool _error)
		{
			FormalParamList result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			if (! expect('[', 125, 59))
			{
				_error = true;
			}
			else
			{
				// The list is created before the first parameter is parsed. A later failure
				// therefore returns this partial list, not an ErrorFormalParamList.
				result = new FormalParamList();
				bool temp_error = false;
				FormalParamNode node_ = parameter_(ref temp_error);
				bool recovered = true;
				if (temp_error)
				{
					CollectFreeNodes(node_);
					if (! skip_tokens(18, 59))
					{
						_error = true;
						recovered = false;
					}
				}
				if (recovered)
				{
					result.Add(node_);
					// The loop runs once per comma. The first token that is not a comma ends it,
					// and that token must then be ']'.
					for (; ; )
					{
						if (token() != ',')
						{
							break;
						}
						if (token() == ',')
						{
							next();
							temp_error = false;
							FormalParamNode node2_ = parameter_(ref temp_error);
							// If a parameter failed but skip_tokens recovered, the node is still
							// added and parsing continues at the next comma.
							if (temp_error)
							{
								CollectFreeNodes(node_, node2_);
								if (! skip_tokens(18, 59))
								{
									_error = true;
									recovered = false;
									break;
								}
							}
							result.Add(node2_);
						}
						// The span is refreshed after each parameter and set again on exit.
						SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
					}
					if (recovered && ! expect(']', 126, 59))
					{
						CollectFreeNodes(node_);
						_error = true;
					}
				}
			}
			if (result == null)
			{
				result = new ErrorFormalParamList();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Has the same shape as method_body_: ';' gives Empty, '{' gives a block, and anything
		/// else is an error. It differs only in the recovery sets passed to skip_tokens.
		/// </summary>
		private static Statement accessor_body_(ref bool _error)
		{
			Statement result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			switch (token())
			{
				case ';':
				{
					next();
					result = new Empty();
					break;
				}
				case '{':
				{
					bool temp_error = false;
					result = block_(ref temp_error);
					if (temp_error)
					{
						CollectFreeNodes();
						if (! skip_tokens(127, 57))
						{
							_error = true;
						}
					}
					break;
				}
				default:
				{
					error('{');
					if (! skip_tokens(128, 57))
					{
						_error = true;
					}
					break;
				}
			}
			if (result == null)
			{
				result = new ErrorStatement();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Requires the contextual word "get" through expect_string, then an accessor body.
		/// PopAttributes(2) pairs with the PushAttributes(..., 2) calls that accessor_declarations_
		/// makes just before invoking this rule.
		/// </summary>
		private static Accessor get_accessor_declaration_(ref bool _error)
		{
			Accessor result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			if (! expect_string("get", 129, 57))
			{
				_error = true;
			}
			else
			{
				bool temp_error = false;
				Statement stats_ = accessor_body_(ref temp_error);
				bool recovered = true;
				if (temp_error)
				{
					CollectFreeNodes(stats_);
					if (! skip_tokens(128, 57))
					{
						_error = true;
						recovered = false;
					}
				}
				if (recovered)
				{
					// The accessor is built from the popped attributes and the body. Neither the
					// getter rule nor the setter rule records which kind it is, so the kind is
					// known only from its slot in Accessors.
					result = new Accessor(PopAttributes(2), stats_);
				}
			}
			if (result == null)
			{
				result = new ErrorAccessor();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Mirrors the getter rule, with "set" as the required word and the same body, attribute
		/// and recovery handling.
		/// </summary>
		private static Accessor set_accessor_declaration_(ref bool _error)
		{
			Accessor result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			if (! expect_string("set", 129, 57))
			{
				_error = true;
			}
			else
			{
				bool temp_error = false;
				Statement stats_ = accessor_body_(ref temp_error);
				bool recovered = true;
				if (temp_error)
				{
					CollectFreeNodes(stats_);
					if (! skip_tokens(128, 57))
					{
						_error = true;
						recovered = false;
					}
				}
				if (recovered)
				{
					result = new Accessor(PopAttributes(2), stats_);
				}
			}
			if (result == null)
			{
				result = new ErrorAccessor();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Parses a get/set pair in either order. Each accessor may be preceded by attribute
		/// sections, and the result is an Accessors with the absent one left null. token_string,
		/// given a table of "get" and "set", decides whether an accessor or an attribute section
		/// starts here; any other token is reported as expecting '['.
		/// </summary>
		private static Accessors accessor_declarations_(ref bool _error)
		{
			Accessors result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			// Each StrHash table is built lazily on first use and kept in a static field for later
			// calls.
			if (sh6 == null)
			{
				sh6 = new StrHash[] { new StrHash("get"), new StrHash("set") };
			}
			switch (token_string(sh6))
			{
				case '[':
				case '\u00D0':
				case '\u00D1':
				{
					NodeList attrs_ = null;
					bool temp_error;
					// Attributes are optional; attrs_ stays null when the accessor word comes
					// first.
					if (token() == '[')
					{
						temp_error = false;
						attrs_ = attribute_sections_(ref temp_error);
						if (temp_error)
						{
							CollectFreeNodes(attrs_);
							if (! skip_tokens(28, 57))
							{
								_error = true;
								// This break leaves the outer switch with result still null, so an
								// ErrorAccessors is returned.
								break;
							}
						}
					}
					if (sh7 == null)
					{
						sh7 = new StrHash[] { new StrHash("get"), new StrHash("set") };
					}
					// The inner switch fixes the order. One case parses a getter and then looks
					// for an optional setter; the other does the reverse.
					switch (token_string(sh7))
					{
						case '\u00D0':
						{
							// The first accessor's attributes are pushed immediately before its
							// rule runs, where PopAttributes consumes them.
							PushAttributes(attrs_, 2);
							temp_error = false;
							Accessor getter_ = get_accessor_declaration_(ref temp_error);
							if (temp_error)
							{
								CollectFreeNodes(attrs_, getter_);
								if (! skip_tokens(128, 57))
								{
									_error = true;
									break;
								}
							}
							Accessor setter_ = null;
							if (sh8 == null)
							{
								sh8 = new StrHash[] { new StrHash("set") };
							}
							// The second accessor is optional. token_string with a one-word table
							// decides whether it, or attribute sections before it, follow. If not,
							// setter_ stays null, so a lone getter yields Accessors(getter_,
							// null).
							char next_kind = token_string(sh8);
							if (next_kind == '[' || next_kind == '\u00D0')
							{
								NodeList attrs2_ = null;
								if (token() == '[')
								{
									temp_error = false;
									attrs2_ = attribute_sections_(ref temp_error);
									if (temp_error)
									{
										CollectFreeNodes(attrs_, getter_, setter_, attrs2_);
										if (! skip_tokens(0, 57))
										{
											_error = true;
											break;
										}
									}
								}
								// This push happens even when attrs2_ is null, so the accessor
								// rule's PopAttributes(2) always has a matching push.
								PushAttributes(attrs2_, 2);
								temp_error = false;
								Accessor temp_setter_ = set_accessor_declaration_(ref temp_error);
								if (temp_error)
								{
									CollectFreeNodes(attrs_, getter_, setter_, attrs2_, temp_setter_);
									if (! skip_tokens(28, 57))
									{
										_error = true;
										break;
									}
								}
								// setter_ is assigned only after the set rule returns, which is
								// why the earlier cleanup calls can still see it as null.
								setter_ = temp_setter_;
							}
							result = new Accessors(getter_, setter_);
							break;
						}
						// This is the reverse order: a setter first, then an optional getter, with
						// the same attribute push and recovery steps.
						case '\u00D1':
						{
							PushAttributes(attrs_, 2);
							temp_error = false;
							Accessor setter_ = set_accessor_declaration_(ref temp_error);
							if (temp_error)
							{
								CollectFreeNodes(attrs_, setter_);
								if (! skip_tokens(128, 57))
								{
									_error = true;
									break;
								}
							}
							Accessor getter_ = null;
							if (sh9 == null)
							{
								sh9 = new StrHash[] { new StrHash("get") };
							}
							char next_kind = token_string(sh9);
							if (next_kind == '[' || next_kind == '\u00D0')
							{
								NodeList attrs2_ = null;
								if (token() == '[')
								{
									temp_error = false;
									attrs2_ = attribute_sections_(ref temp_error);
									if (temp_error)
									{
										CollectFreeNodes(attrs_, setter_, getter_, attrs2_);
										if (! skip_tokens(0, 57))
										{
											_error = true;
											break;
										}
									}
								}
								PushAttributes(attrs2_, 2);
								temp_error = false;
								Accessor temp_getter_ = get_accessor_declaration_(ref temp_error);
								if (temp_error)
								{
									CollectFreeNodes(attrs_, setter_, getter_, attrs2_, temp_getter_);
									if (! skip_tokens(28, 57))
									{
										_error = true;
										break;
									}
								}
								getter_ = temp_getter_;
							}
							result = new Accessors(getter_, setter_);
							break;
						}
						// The attribute sections parsed above are not followed by either accessor
						// word, so the error is reported, attrs_ is released and tokens are
						// skipped.
						default:
						{
							error();
							CollectFreeNodes(attrs_);
							if (! skip_tokens(28, 57))
							{
								_error = true;
							}
							break;
						}
					}
					break;
				}
				default:
				{
					error('[');
					if (! skip_tokens(28, 57))
					{
						_error = true;
					}
					break;
				}
			}
			if (result == null)
			{
				result = new ErrorAccessors();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Parses ':' followed by one of two keyword tokens, then '(' with an optional argument
		/// list, then ')'. The first case builds InitKind.Base and the second InitKind.This. When
		/// the parentheses are empty, args_ stays null.
		/// </summary>
		private static CtorInitializer constructor_initializer_(ref bool _error)
		{
			CtorInitializer result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			if (token() == ':')
			{
				next();
				switch (token())
				{
					case '\u0082':
					{
						next();
						if (! expect('(', 130, 59))
						{
							_error = true;
							break;
						}
						Arg args_ = null;
						bool recovered = true;
						// This is the argument-start set. Any other token, such as ')', leaves
						// args_ null and goes straight to the closing-parenthesis check.
						switch (token())
						{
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
							case '\u00AC':
							case '\u00B3':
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
								bool temp_error = false;
								args_ = argument_list_(ref temp_error);
								if (temp_error)
								{
									CollectFreeNodes(args_);
									if (! skip_tokens(23, 59))
									{
										_error = true;
										recovered = false;
									}
								}
								break;
							}
						}
						// If the argument list failed and could not be recovered, the rule returns
						// before ')' is checked, and the error node below is used.
						if (! recovered)
						{
							break;
						}
						if (expect(')', 131, 59))
						{
							result = new CtorInitializer(CtorInitializer.InitKind.Base, args_);
						}
						else
						{
							CollectFreeNodes(args_);
							_error = true;
						}
						break;
					}
					case '\u00BE':
					{
						next();
						if (! expect('(', 130, 59))
						{
							_error = true;
							break;
						}
						Arg args_ = null;
						bool recovered = true;
						switch (token())
						{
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
							case '\u00AC':
							case '\u00B3':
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
								bool temp_error = false;
								args_ = argument_list_(ref temp_error);
								if (temp_error)
								{
									CollectFreeNodes(args_);
									if (! skip_tokens(23, 59))
									{
										_error = true;
										recovered = false;
									}
								}
								break;
							}
						}
						if (! recovered)
						{
							break;
						}
						if (expect(')', 132, 59))
						{
							result = new CtorInitializer(CtorInitializer.InitKind.This, args_);
						}
						else
						{
							CollectFreeNodes(args_);
							_error = true;
						}
						break;
					}
					default:
					{
						// Any other token after ':' is reported as expecting the token of the
						// second case.
						error('\u00BE');
						if (! skip_tokens(129, 59))
						{
							_error = true;
						}
						break;
					}
				}
			}
			else
			{
				// Without a leading ':', no initializer is present; the error is reported and the
				// result is an ErrorInitializer.
				error(':');
				if (! skip_tokens(129, 59))
				{
					_error = true;
				}
			}
			if (result == null)
			{
				result = new ErrorInitializer();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Has the same body shape as method_body_, with its own recovery sets for skip_tokens.
		/// </summary>
		private static Statement constructor_body_(ref bool _error)
		{
			Statement result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			switch (token())
			{
				case ';':
				{
					next();
					result = new Empty();
					break;
				}
				case '{':
				{
					bool temp_error = false;
					result = block_(ref temp_error);
					if (temp_error)
					{
						CollectFreeNodes();
						if (! skip_tokens(133, 134))
						{
							_error = true;
						}
					}
					break;
				}
				default:
				{
					error('{');
					if (! skip_tokens(135, 134))
					{
						_error = true;
					}
					break;
				}
			}
			if (result == null)
			{
				result = new ErrorStatement();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Returns the operator's token code rather than a node. result is read before the switch,
		/// so an unaccepted token's code is still returned alongside the report. The returned
		/// character alone does not show whether it was accepted.
		/// </summary>
		private static char overloadable_operator_(ref bool _error)
		{
			char result = ' ';
			result = token();
			switch (token())
			{
				case '\u0004':
				case '\u0005':
				case '\u0006':
				case '\u0007':
				case '\u0008':
				case '\u0009':
				case '\u0015':
				case '\u0016':
				case '!':
				case '%':
				case '&':
				case '*':
				case '+':
				case '-':
				case '/':
				case '<':
				case '>':
				case '^':
				case '|':
				case '~':
				case '\u0097':
				case '\u00C0':
				{
					// The operator token is consumed only when it is in the accepted set.
					next();
					break;
				}
				default:
				{
					error('|');
					if (! skip_tokens(136, 137))
					{
						_error = true;
					}
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// Parses one operator parameter: a type then an identifier, with no attributes or
		/// modifiers. The node is therefore built with null attributes and ParamModifier.None.
		/// </summary>
		private static FormalParamNode operator_param_(ref bool _error)
		{
			FormalParamNode result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			bool temp_error = false;
			// type_ receives 1000 exactly as shown; the identifier is parsed only if the type
			// succeeded or was recovered.
			Node param_type_ = type_(1000, ref temp_error);
			bool recovered = true;
			if (temp_error)
			{
				CollectFreeNodes(param_type_);
				if (! skip_tokens(47, 138))
				{
					_error = true;
					recovered = false;
				}
			}
			if (recovered)
			{
				temp_error = false;
				Node id_ = identifier_(ref temp_error);
				if (temp_error)
				{
					CollectFreeNodes(param_type_, id_);
					if (! skip_tokens(22, 138))
					{
						_error = true;
						recovered = false;
					}
				}
				if (recovered)
				{
					result = new FormalParamNode(null, ParamModifier.None, param_type_, id_);
				}
			}
			if (result == null)
			{
				result = new ErrorFormalParam();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Accepts exactly one or two parameters. There is no loop, so a third comma-separated
		/// parameter is left for the ')' check to reject. For example, "(Vector a, Vector b)" adds
		/// two nodes and "(Vector a)" adds one.
		/// </summary>
		private static FormalParamList operator_param_list_(ref bool _error)
		{
			FormalParamList result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			if (! expect('(', 30, 59))
			{
				_error = true;
			}
			else
			{
				// As with the indexer list, the list exists before the parameters are parsed, so a
				// failure after this point returns a partial list rather than an error list.
				result = new FormalParamList();
				bool temp_error = false;
				FormalParamNode node_ = operator_param_(ref temp_error);
				bool recovered = true;
				if (temp_error)
				{
					CollectFreeNodes(node_);
					if (! skip_tokens(22, 59))
					{
						_error = true;
						recovered = false;
					}
				}
				if (recovered)
				{
					result.Add(node_);
					if (token() == ',')
					{
						next();
						temp_error = false;
						FormalParamNode node2_ = operator_param_(ref temp_error);
						if (temp_error)
						{
							CollectFreeNodes(node_, node2_);
							if (! skip_tokens(23, 59))
							{
								_error = true;
								recovered = false;
							}
						}
						if (recovered)
						{
							result.Add(node2_);
						}
					}
					if (recovered && ! expect(')', 132, 59))
					{
						CollectFreeNodes(node_);
						_error = true;
					}
				}
			}
			if (result == null)
			{
				result = new ErrorFormalParamList();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Has the same body shape as method_body_. It uses the same recovery sets as
		/// destructor_body_.
		/// </summary>
		private static Statement operator_body_(ref bool _error)
		{
			Statement result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			switch (token())
			{
				case ';':
				{
					next();
					result = new Empty();
					break;
				}
				case '{':
				{
					bool temp_error = false;
					result = block_(ref temp_error);
					if (temp_error)
					{
						CollectFreeNodes();
						if (! skip_tokens(65, 57))
						{
							_error = true;
						}
					}
					break;
				}
				default:
				{
					error('{');
					if (! skip_tokens(56, 57))
					{
						_error = true;
					}
					break;
				}
			}
			if (result == null)
			{
				result = new ErrorStatement();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Requires '(' immediately followed by ')'. Any content between them is an error, and an
		/// empty FormalParamList is built only when both tokens match.
		/// </summary>
		private static FormalParamList empty_formal_params_(ref bool _error)
		{
			FormalParamList result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			if (! expect('(', 139, 59))
			{
				_error = true;
			}
			else
			{
				if (! expect(')', 132, 59))
				{
					_error = true;
				}
				else
				{
					result = new FormalParamList();
				}
			}
			if (result == null)
			{
				result = new ErrorFormalParamList();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
		/// <summary>
		/// Has the same body shape as method_body_. Its recovery sets match operator_body_.
		/// </summary>
		private static Statement destructor_body_(ref bool _error)
		{
			Statement result = null;
			int xtoken_offset = Sources.TokenOffset;
			int xlast_mark = Sources.LastMark;
			switch (token())
			{
				case ';':
				{
					next();
					result = new Empty();
					break;
				}
				case '{':
				{
					bool temp_error = false;
					result = block_(ref temp_error);
					if (temp_error)
					{
						CollectFreeNodes();
						if (! skip_tokens(65, 57))
						{
							_error = true;
						}
					}
					break;
				}
				default:
				{
					error('{');
					if (! skip_tokens(56, 57))
					{
						_error = true;
					}
					break;
				}
			}
			if (result == null)
			{
				result = new ErrorStatement();
				RecordFreeNodes(result);
			}
			SetLocation(result, xlast_mark, xtoken_offset, Sources.LastOffset);
			return result;
		}
	}
}
