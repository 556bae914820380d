// Stand-in for the TALDANEX platform's map and coordinate systems (not the real one): the view paints its coordinate system's data as text.
using System.Drawing;
using System.Windows.Forms;

namespace TALDANEX.CoordSystem
{
    public class CoordSystem
    {
        public string Data { get; set; }
    }
}

namespace TALDANEX.Map.View
{
    public class MapView : Control
    {
        public TALDANEX.CoordSystem.CoordSystem DisplayCoordSystem { get; set; }

        public MapView()
        {
            BackColor = Color.White;
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DisplayCoordSystem != null && DisplayCoordSystem.Data != null)
            {
                e.Graphics.DrawString(DisplayCoordSystem.Data, Font, Brushes.Black, 4, 4);
            }
        }
    }
}

namespace TALDANEX.Map.MapView
{
    /// <summary>
    /// The application's maps: one map view, filling its frame.
    /// </summary>
    public class MapManager
    {
        public TALDANEX.Map.View.MapView ActivedMapview { get; } = new TALDANEX.Map.View.MapView { Dock = DockStyle.Fill };
    }
}
