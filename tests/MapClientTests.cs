/*
 * Tests MapClient's two ways of starting, Initialize followed by Init(app, id) and the lighter
 * init(app), plus the toolbar context menu. NewApplication registers "WGS 84" under ID 4326 so the
 * coordinate system lookups resolve. ToolBarFile writes the toolbar xml that the client loads
 * through LoadActionXml, and Container fetches the client's toolbar host.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALDANEX.Controls.MapClient;
using TALDANEX.Map.View;
using Xunit;
using Application = TALDANEX.Frame.Application;

public class MapClientTests
{
    private static Application NewApplication()
    {
        Application app = new Application { ExampleID = "A" };
        app.Connection.CoordSystems["4326"] = "WGS 84";
        return app;
    }

    /// <summary>
    /// A toolbar file with one bar per "Name:Panel", each with a button (Mono crashes on an empty bar in a side panel).
    /// </summary>
    private static string ToolBarFile(params string[] bars)
    {
        string file = Path.GetTempFileName();
        // string.Format takes the split string[] as its argument array, so "Draw:Left" gives
        // <ToolBar Name='Draw' Panel='Left'> with {0} and {1} filled.
        File.WriteAllText(file, "<ToolBars>" + string.Concat(bars.Select(bar => string.Format(
            "<ToolBar Name='{0}' Panel='{1}'><Button Text='Go'/></ToolBar>", bar.Split(':')))) + "</ToolBars>");
        return file;
    }

    private static ToolStripContainer Container(MapClient client)
    {
        // Single also asserts that the client holds exactly one ToolStripContainer.
        return client.Controls.OfType<ToolStripContainer>().Single();
    }

    [Fact]
    public void InitializeThenInitShowsTheViewWithTheGivenCoordSystem()
    {
        Application app = NewApplication();
        MapClient client = new MapClient();
        MapView view = app.Map.ActivedMapview;

        client.Initialize(app);
        client.Init(app, "4326");

        Assert.True(client.Contains(view));
        Assert.Same(app, TALDANEX.Frame.ContextMenu.Application);
        Assert.NotNull(app.UI.ToolBarContainer);
        // An empty PluginsXml means the default LoadPlugins ran, since LoadXml was not set.
        Assert.Equal("", app.PluginsXml);
        Assert.Equal("WGS 84", client.CoordSystemData);
        client.CoordSystemData = "Beijing 1954";
        // Setting CoordSystemData writes through to the active map view's coordinate system.
        Assert.Equal("Beijing 1954", view.DisplayCoordSystem.Data);
        client.UnInit();
        Assert.True(view.IsDisposed);
    }

    [Fact]
    public void ContextMenuListsTheToolbarsAndHidesOrShowsTheClickedOne()
    {
        Application app = NewApplication();
        MapClient client = new MapClient { Dock = DockStyle.Fill };
        // Seven bars are loaded, but the menu lists only five: the first bar and statusStrip1 are
        // expected to be left out.
        client.LoadActionXml = ToolBarFile("菜单栏:Top", "Standard:Top", "Edit:Top", "Draw:Left", "Layers:Right", "Measure:Bottom", "statusStrip1:Bottom");
        using (Form page = new Form())
        {
            page.Controls.Add(client);
            page.Show();
            client.Initialize(app);
            client.Init(app, "4326");
            ToolStripContainer container = Container(client);
            Control standard = container.TopToolStripPanel.Controls["Standard"];
            ContextMenuStrip menu = container.LeftToolStripPanel.ContextMenuStrip;
            System.Func<string[]> open = () =>
            {
                menu.Show(container.LeftToolStripPanel, Point.Empty);
                // Items are sorted by text and marked + when checked, which tracks whether that
                // bar is visible.
                return menu.Items.Cast<ToolStripMenuItem>().Select(i => i.Text + (i.Checked ? "+" : "-")).OrderBy(t => t).ToArray();
            };
            System.Action clickStandard = () =>
            {
                menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Standard").PerformClick();
                // Closing the menu lets the next open() show it afresh.
                menu.Close();
            };

            Assert.Equal(new[] { "Draw+", "Edit+", "Layers+", "Measure+", "Standard+" }, open());
            clickStandard();
            // One click hides the bar and unchecks its item; a second click shows it again.
            Assert.False(standard.Visible);
            Assert.Equal(new[] { "Draw+", "Edit+", "Layers+", "Measure+", "Standard-" }, open());
            clickStandard();
            Assert.True(standard.Visible);
        }
    }

    [Fact]
    public void InitLoadsThePluginFileAndNoToolbarWhenToldNotTo()
    {
        Application app = NewApplication();
        MapClient client = new MapClient { LoadXml = "plugins.xml", IsInitToolBar = false };
        client.LoadActionXml = ToolBarFile("Standard:Top");

        client.Init(app, "4326");

        Assert.Equal("plugins.xml", app.PluginsXml);
        ToolStripContainer container = Container(client);
        // LoadActionXml names a bar, yet IsInitToolBar = false leaves every panel empty, and Init
        // without Initialize still builds the container.
        Assert.Empty(new[] { container.TopToolStripPanel, container.BottomToolStripPanel, container.LeftToolStripPanel, container.RightToolStripPanel }
            .SelectMany(p => p.Controls.Cast<Control>()));
    }

    [Fact]
    public void LighterInitAppliesTheCoordSystemPropertyAndLoadsThePlugins()
    {
        Application app = NewApplication();
        MapClient client = new MapClient { CoordSystem = "4326" };

        client.init(app);

        Assert.Same(app, TALDANEX.Frame.ContextMenu.Application);
        Assert.Equal("WGS 84", app.Map.ActivedMapview.DisplayCoordSystem.Data);
        Assert.Equal("", app.PluginsXml);

        // A client with no CoordSystem set leaves the shared view's coordinate system as the
        // earlier call set it.
        new MapClient().init(app);
        Assert.Equal("WGS 84", app.Map.ActivedMapview.DisplayCoordSystem.Data);
    }
}
