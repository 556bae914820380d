/*
 * Checks that WebMapSheet and WebElementLocate wire their inner platform controls to the
 * Application on Init, and that all three controls answer the browser's IObjectSafety calls. Test
 * parallelisation is switched off for the whole assembly because the tests share static state such
 * as ContextMenu.Application and AppExtension.CurrentExtension.
 */
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TALDANEX.Controls.MapClient;
using TALDANEX.Controls.Mapsheet;
using TALDANEX.Frame;
using Xunit;
using Application = TALDANEX.Frame.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControlTests
{
    [Fact]
    public void WebMapSheetInitRegistersTheSheetWithItsColumnsAndTheApplication()
    {
        Application app = new Application();
        WebMapSheet control = new WebMapSheet();

        control.Init(app);

        Mapsheet sheet = (Mapsheet)app.UI.Controls["MapSheet"];
        Assert.Same(control.Controls[0], sheet);
        Assert.Same(app, sheet.Application);
        Assert.Equal(new[] { "Name:名称:145", "Visible:显示:30", "Remark:标注:30", "Locatable:拾取:30" },
            sheet.Columns.Cast<ColumnHeader>().Select(c => c.Name + ":" + c.Text + ":" + c.Width));
        // The Name column has no header image, so its ImageKey is empty. The other three take
        // their column name as image key, which is why the image list holds three 16-pixel images.
        Assert.Equal(new[] { "", "Visible", "Remark", "Locatable" }, sheet.Columns.Cast<ColumnHeader>().Select(c => c.ImageKey));
        Assert.All(sheet.SmallImageList.Images.Keys.Cast<string>(), key => Assert.Equal(16, sheet.SmallImageList.Images[key].Width));
        Assert.Equal(3, sheet.SmallImageList.Images.Count);
    }

    [Fact]
    public void WebElementLocateInitHandsTheApplicationToItsPanel()
    {
        Application app = new Application();
        WebElementLocate control = new WebElementLocate();

        control.Init(app);

        Assert.Same(app, ((ElementLocate)control.Controls[0]).Application);
    }

    [Fact]
    public void ControlsTellTheBrowserTheyAreSafeForScripting()
    {
        foreach (IObjectSafety control in new IObjectSafety[] { new MapClient(), new WebMapSheet(), new WebElementLocate() })
        {
            int supported, enabled;
            control.SetInterfaceSafetyOptions(0, 1, 1);
            // Asking for bits 1 and 2 together (mask 3) must be refused with a COMException, while
            // bit 1 alone was accepted.
            COMException refused = Assert.Throws<COMException>(() => control.SetInterfaceSafetyOptions(0, 3, 3));
            Assert.Equal(unchecked((int)0x80004005), refused.ErrorCode);
            control.GetInterfaceSafetyOptions(0, out supported, out enabled);
            // The refused call left the options as the first call set them.
            Assert.Equal(1, supported);
            Assert.Equal(1, enabled);
            // Mask 1 with enabled 0 clears the bit again.
            control.SetInterfaceSafetyOptions(0, 1, 0);
            control.GetInterfaceSafetyOptions(0, out supported, out enabled);
            Assert.Equal(0, enabled);
        }
    }
}
