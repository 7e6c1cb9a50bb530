/*
 * Declares two callback types, each taking the sending DiagramElementBase.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

internal delegate void ElementChangeHandler(DiagramElementBase objSender);

internal delegate void ElementNotifyHandler(DiagramElementBase objSender);
