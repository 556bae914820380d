/*
 * Tests how AppFunCtrl dispatches ExecuteFunction to the IAppFunction list registered in
 * AppExtension under (AppFunCtrl, IList<IAppFunction>), and how it routes each function's
 * AppFunctionEvent to the page's OnFunctionCall handler. That registration is process-wide static
 * state, so Dispose, which xUnit calls after each test, clears it again.
 */
using System;
using System.Collections.Generic;
using TALDANEX.Controls.MapClient;
using TALDANEX.Frame;
using TALDANEX.Types;
using Xunit;

public class AppFunCtrlTests : IDisposable
{
    /// <summary>
    /// An application function as a platform plug-in registers it: it records its calls and calls the page back.
    /// </summary>
    private class RecordingFunction : IAppFunction
    {
        public string ExampleID { get; set; }
        public bool Throws { get; set; }
        public List<string> Calls { get; } = new List<string>();
        public string CallbackResult { get; private set; }

        public void Execute(IAppFunctionCtrl Ctrl, string Function, string Params)
        {
            Calls.Add(Function + "(" + Params + ")");
            if (Throws)
                throw new InvalidOperationException();
            // The callback's name "Located" differs from the called "Locate", so the assertion on
            // CallbackResult proves the handler gets the callback's own name and parameters.
            AppFunctionEventArgument argument = new AppFunctionEventArgument { Function = "Located", Parameters = Params };
            Ctrl.AppFunctionEvent(this, argument);
            CallbackResult = argument.Result;
        }
    }

    private static void Register(params IAppFunction[] functions)
    {
        AppExtension.CurrentExtension.RegisterStaticExtension(typeof(AppFunCtrl), typeof(IList<IAppFunction>), functions);
    }

    public void Dispose()
    {
        AppExtension.CurrentExtension.RegisterStaticExtension(typeof(AppFunCtrl), typeof(IList<IAppFunction>), null);
    }

    [Fact]
    public void ExecuteFunctionRunsTheApplicationsFunctionsAndAnswersTheirCallbacks()
    {
        RecordingFunction other = new RecordingFunction { ExampleID = "B" };
        RecordingFunction failing = new RecordingFunction { ExampleID = "A", Throws = true };
        RecordingFunction function = new RecordingFunction { ExampleID = "A" };
        // This order checks three rules in one call: ExampleID "B" differs from the application's
        // "A" and is skipped, the null entry is passed over, and the exception from failing does
        // not stop the function after it.
        Register(other, null, failing, function);
        AppFunCtrl control = new AppFunCtrl();
        control.Init(new Application { ExampleID = "A" });
        control.OnFunctionCall += (name, param) => "page:" + name + ":" + param;

        control.ExecuteFunction("Locate", "12,34");

        Assert.Empty(other.Calls);
        Assert.Equal(new[] { "Locate(12,34)" }, failing.Calls);
        Assert.Equal(new[] { "Locate(12,34)" }, function.Calls);
        // Traced: the handler gets ("Located", "12,34") and returns "page:" + name + ":" + param.
        Assert.Equal("page:Located:12,34", function.CallbackResult);
    }

    [Fact]
    public void ExecuteFunctionWithoutApplicationOrHandlerRunsEveryFunctionAndNothingWhenNoneRegistered()
    {
        AppFunCtrl control = new AppFunCtrl();
        // With no Init, no handler and nothing registered, the call must simply return.
        control.ExecuteFunction("Locate", "1");

        RecordingFunction function = new RecordingFunction { ExampleID = "B" };
        Register(function);
        control.ExecuteFunction("Locate", "1");

        Assert.Equal(new[] { "Locate(1)" }, function.Calls);
        // Without Init, every function runs whatever its ExampleID, and a list registered after
        // the control was made is still found; with no handler, the Result stays null.
        Assert.Null(function.CallbackResult);
    }
}
