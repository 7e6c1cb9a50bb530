// The action registry's hooks, as the component registry's start (ComponentReg) hands them to
// the ActnList unit: RegisterActions adds action classes under a category in the current design
// package's group, UnRegisterActions lets them go, and the action list editor creates an action
// through CreateAction. EnumActions and the group-change notice are in Unit.cs.
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.VCLEditors
{
    public partial class Unit
    {
        /// <summary>
        /// Adds each class under CategoryName, in the group of the design package now registering.
        /// Resource (the data module whose actions give the defaults) is not kept.
        /// </summary>
        public static void RegActions(string CategoryName, TBasicAction.MetaTBasicAction[] AClasses, ClassReference Resource)
        {
            int I = 0;
            if (ActionClasses == null)
                ActionClasses = new TActionClassesEntry[0];
            while (I < ActionClasses.Length && !string.Equals(ActionClasses[I].Category, CategoryName, System.StringComparison.OrdinalIgnoreCase))
                I++;
            if (I == ActionClasses.Length)
            {
                System.Array.Resize(ref ActionClasses, I + 1);
                ActionClasses[I].Category = CategoryName;
                ActionClasses[I].Actions = new TBasicActionRecord[0];
            }
            foreach (TBasicAction.MetaTBasicAction AClass in AClasses)
            {
                int J = ActionClasses[I].Actions.Length;
                System.Array.Resize(ref ActionClasses[I].Actions, J + 1);
                ActionClasses[I].Actions[J].ActionClass = AClass;
                ActionClasses[I].Actions[J].Group = Elrevia.Vcl.Classes.Unit.CurrentGroup;
            }
            if (NotifyActionListChange != null)
                NotifyActionListChange();
        }

        /// <summary>Lets the given classes go from every category.</summary>
        public static void UnRegActions(TBasicAction.MetaTBasicAction[] AClasses)
        {
            if (ActionClasses != null)
                for (int I = 0; I < ActionClasses.Length; I++)
                    if (ActionClasses[I].Actions != null)
                        for (int J = 0; J < ActionClasses[I].Actions.Length; J++)
                            foreach (TBasicAction.MetaTBasicAction AClass in AClasses)
                                if (ActionClasses[I].Actions[J].ActionClass != null && ActionClasses[I].Actions[J].ActionClass.InstanceType() == AClass.InstanceType())
                                    ActionClasses[I].Actions[J].ActionClass = null;
            if (NotifyActionListChange != null)
                NotifyActionListChange();
        }

        /// <summary>Creates an action of ActionClass owned by AOwner.</summary>
        public static TBasicAction CreateAction(System.ComponentModel.Component AOwner, TBasicAction.MetaTBasicAction ActionClass)
        {
            return Elrevia.Vcl.Classes.TComponentHelper.CreateInstance(ActionClass, AOwner) as TBasicAction;
        }
    }
}
