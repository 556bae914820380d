/*
 * Hosts the controls in a plain Form the way a web page would: one Application gets coordinate
 * system data under ID 4326 and is handed to the MapClient, WebMapSheet and WebElementLocate. It
 * then registers a LocateFunction as AppFunCtrl's function list and calls ExecuteFunction. The
 * function raises AppFunctionEvent, the page's OnFunctionCall handler answers, and the answer
 * comes back in the function's Result, as the tests expect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TALDANEX.Frame;
using TALDANEX.Types;
using Application = TALDANEX.Frame.Application;

namespace TALDANEX.Controls.MapClient.Example
{
    /// <summary>
    /// An application function as the platform's plug-ins register it: it calls the page back.
    /// </summary>
    class LocateFunction : IAppFunction
    {
        /// <summary>
        /// Must equal the Application's ExampleID set in Main, since the tests show AppFunCtrl
        /// skips functions whose ExampleID differs from an initialised application's.
        /// </summary>
        public string ExampleID { get { return "Example"; } }
        public string Result { get; private set; }

        public void Execute(IAppFunctionCtrl Ctrl, string Function, string Params)
        {
            AppFunctionEventArgument argument = new AppFunctionEventArgument { Function = Function, Parameters = Params };
            Ctrl.AppFunctionEvent(this, argument);
            // Result is whatever the page's handler wrote into the argument; here it is "located
            // at 116.39,39.91".
            Result = argument.Result;
        }
    }

    /// <summary>
    /// Does a web page's part: creates the platform's Application (here the stand-in in stubs/) and hands it to each control.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application app = new Application { ExampleID = "Example" };
            // The key must match the ID passed to map.Init below, because the coordinate system
            // data is looked up by that ID.
            app.Connection.CoordSystems["4326"] = "GEOGCS[\"WGS 84\",DATUM[\"WGS_1984\"]]";
            Form page = new Form { Text = "MapClient example", Width = 1000, Height = 700 };

            MapClient map = new MapClient { Dock = DockStyle.Fill };
            map.LoadActionXml = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "toolbars.xml");
            page.Controls.Add(map);
            Panel side = new Panel { Dock = DockStyle.Left, Width = 260 };
            WebElementLocate locate = new WebElementLocate { Dock = DockStyle.Fill };
            WebMapSheet sheet = new WebMapSheet { Dock = DockStyle.Top, Height = 300 };
            side.Controls.Add(locate);
            side.Controls.Add(sheet);
            page.Controls.Add(side);
            Label status = new Label { Dock = DockStyle.Bottom };
            page.Controls.Add(status);
            page.Show();

            map.Initialize(app);
            map.Init(app, "4326");
            sheet.Init(app);
            locate.Init(app);

            LocateFunction function = new LocateFunction();
            AppExtension.CurrentExtension.RegisterStaticExtension(typeof(AppFunCtrl), typeof(IList<IAppFunction>), new List<IAppFunction> { function });
            AppFunCtrl functions = new AppFunCtrl();
            functions.Init(app);
            functions.OnFunctionCall += (Function, Param) =>
            {
                // With Locate and 116.39,39.91, the title becomes "MapClient example -
                // OnFunctionCall(Locate, 116.39,39.91)".
                page.Text = "MapClient example - OnFunctionCall(" + Function + ", " + Param + ")";
                return "located at " + Param;
            };
            functions.ExecuteFunction("Locate", "116.39,39.91");
            status.Text = "Callback result: " + function.Result;

            System.Windows.Forms.Application.Run(page);
        }
    }
}
