// Stand-in for the TALDANEX platform's toolbars (not the real one): bars with plain buttons, read from a toolbar xml file.
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TALDANEX.Frame.Toolbar
{
    public class ToolBars
    {
        public ToolStripContainer toolStripContainer1;
        private XElement[] m_ToolBars = new XElement[0];

        /// <summary>
        /// The default toolbars: none.
        /// </summary>
        public void LoadToolBarInfo()
        {
            m_ToolBars = new XElement[0];
        }

        /// <summary>
        /// Reads &lt;ToolBars&gt;&lt;ToolBar Name=".." Panel="Top|Bottom|Left|Right"&gt;&lt;Button Text=".."/&gt;&lt;/ToolBar&gt;&lt;/ToolBars&gt;.
        /// </summary>
        public void LoadToolBarInfo(string file)
        {
            m_ToolBars = XDocument.Load(file).Root.Elements("ToolBar").ToArray();
        }

        /// <summary>
        /// Puts one ToolStrip per loaded bar into its panel of toolStripContainer1.
        /// </summary>
        public void Update()
        {
            foreach (XElement bar in m_ToolBars)
            {
                ToolStrip strip = new ToolStrip();
                strip.Name = (string)bar.Attribute("Name");
                foreach (XElement button in bar.Elements("Button"))
                {
                    strip.Items.Add(new ToolStripButton((string)button.Attribute("Text")));
                }
                GetPanel((string)bar.Attribute("Panel")).Controls.Add(strip);
            }
        }

        private ToolStripPanel GetPanel(string panel)
        {
            switch (panel)
            {
                case "Bottom":
                    return toolStripContainer1.BottomToolStripPanel;
                case "Left":
                    return toolStripContainer1.LeftToolStripPanel;
                case "Right":
                    return toolStripContainer1.RightToolStripPanel;
                default:
                    return toolStripContainer1.TopToolStripPanel;
            }
        }
    }
}
