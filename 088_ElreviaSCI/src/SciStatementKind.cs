namespace Elrevia.SCI
{
	public enum  SciStatementKind {
	  /// <summary>
	  /// Members after NA are numbered by position: If is 1 and Lock is 48. Visit methods take them
	  /// as ints, so keep this order.
	  /// </summary>
	  NA                    =  0,
	  If,
	  For,
	  WhilePred,
	  WhilePost,
	  Repeat,
	  Switch,
	  Case,
	  Goto,
	  Break,
	  Continue,
	  Return,
	  Declaration,
	  Expression,
	  Compound,
	  Empty,
	  Label,
	  Try,
	  TryBlock,
	  CatchBlock,
	  FinallyBlock,
	  Throw,
	  Synchronized,
	  Default,
	  ExpressionList,
	  Assert,
	  Fixed,
	  ForEach,
	  Checked,
	  Unchecked,
	  Unsafe,
	  Using,
	  With,
	  RaiseEvent,
	  AddHandler,
	  RemoveHandler,
	  // Visual Basic statements
	  DoLoop,
	  DoWhile,
	  DoUntil,
	  LoopWhile,
	  Error,
	  OnErrorGoto,
	  OnErrorResume,
	  Stop,
	  End,
	  Redim,
	  Erase,
	  Resume,
	  Lock
	}
}
