// Stands in for the native IDE core: the component library's action job (016). The actions are
// made in an action list as a form's designer makes them; the application object is made as the
// Controls unit's start makes it (that start is Win32 and not built here).
using System;
using System.Collections.Generic;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Forms = Elrevia.Vcl.Forms;

namespace IdeHost
{
    public static class Jobs016
    {
        /// <summary>
        /// name:taker ...: one action per argument in one list; the taker (list, app, self, off)
        /// says who handles its execution (off: the action is disabled). Each action is executed
        /// and then updated, and the result printed.
        /// </summary>
        public static int Actions(string[] args)
        {
            if (args.Length == 0) { Console.Error.WriteLine("usage: actions name:list|app|self|off ..."); return 2; }
            Forms.Unit.Application = new Forms.TApplication(null);
            TActionList List = new TActionList(null);
            var Takers = new Dictionary<TBasicAction, string>();
            var Actions = new List<TAction>();
            foreach (string Arg in args)
            {
                string[] Parts = Arg.Split(':');
                TAction Action = new TAction(null) { ActionList = List, Caption = Parts[0] };
                string Taker = Parts.Length > 1 ? Parts[1] : "self";
                Takers[Action] = Taker;
                Action.Enabled = Taker != "off";
                Action.OnExecute += Sender => Console.WriteLine("  {0}: its own OnExecute ran", ((TAction)Sender).Caption);
                Actions.Add(Action);
            }
            List.OnExecute += (TBasicAction A, ref bool Handled) => Handled = Takers[A] == "list";
            Forms.Unit.Application.OnActionExecute = (TBasicAction A, ref bool Handled) => Handled = Takers[A] == "app";
            List.OnUpdate += (TBasicAction A, ref bool Handled) => Handled = Takers[A] == "list";
            foreach (TAction Action in Actions)
            {
                bool Executed = Action.Execute();
                bool Updated = Action.Update();
                Console.WriteLine("{0} (index {1}): executed {2}, taken by {3}; update handled {4}", Action.Caption, Action.Index,
                    Executed, Executed ? Takers[Action] : "none", Updated);
            }
            return 0;
        }
    }
}
