// Stand-in for the TALDANEX platform's application function types (not the real one).
using System.Collections.Generic;

namespace TALDANEX.Types
{
    public interface IAppFunction
    {
        string ExampleID { get; }
        void Execute(IAppFunctionCtrl Ctrl, string Function, string Params);
    }

    public interface IAppFunctionCtrl
    {
        AppFunctionEvent AppFunctionEvent { get; }
        IList<IAppFunction> AppFunctions { get; }
        object Application { get; }
    }

    public delegate void AppFunctionEvent(IAppFunction Sender, AppFunctionEventArgument Argument);

    public class AppFunctionEventArgument
    {
        public string Function { get; set; }
        public string Parameters { get; set; }
        public string Result { get; set; }
    }
}
