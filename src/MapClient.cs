/*
 * Hosts a map view inside a ToolStripContainer as a COM-visible control and drives the host
 * application's startup. Init, or the lighter init, casts the host object, sets the display
 * coordinate system from a server query, then loads plugins and toolbar layout from the XML
 * strings set beforehand through LoadXml and LoadActionXml. Init also builds a right-click menu
 * listing the toolbars in the four edge panels; the menu is rebuilt each time it opens, and
 * clicking an item toggles that bar's visibility. The IObjectSafety members keep a one-bit options
 * mask.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TALDANEX.CoordSystem;
using TALDANEX.Frame;
using TALDANEX.Map.View;
using TALDANEX.Server.Agent;
using TALDANEX.Types;
using TALDANEX.Frame.Toolbar;



namespace TALDANEX.Controls.MapClient
{
    /// <summary>
    /// SDP的客户端控件
    /// </summary>
    [GuidAttribute("54CB15DA-2013-4387-B5AC-F11077225A0E")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    public class MapClient : UserControl, IObjectSafety
    {
        /// <summary>
        /// Coordinate system identifier read only by init; null or empty skips the server query
        /// there.
        /// </summary>
        private String m_CoordSystem;

        /// <summary>
        /// Set by InitMapView or Initialize, not by either Init overload; CoordSystemData and
        /// UnInit depend on it, and CoordSystemData throws NullReferenceException while it is null.
        /// </summary>
        private MapView mapView1;
        //一个地图框架由一个MapView窗口与工具栏窗口和其他的窗口拼在一起组成。
        //工具条窗口可以没有，MapView窗口则是必需的
        /// <summary>
        /// 坐标系参数
        /// </summary>
        public string CoordSystem
        {
            get { return m_CoordSystem; }
            set { m_CoordSystem = value; }
        }
        /// <summary>
        /// Holds the map view in ContentPanel and toolbars in its four edge panels; Init also hands
        /// it to the application's toolbar manager.
        /// </summary>
        private ToolStripContainer toolStripContainer1;
        private TALDANEX.Frame.Application TALDANEXApplication = null;
        /// <summary>
        /// Plugin configuration XML; only the exact empty string selects LoadPlugins, any other
        /// value, null included, goes to LoadPluginsByXml.
        /// </summary>
        private String m_loadxml = "";
        /// <summary>
        /// Toolbar layout XML used by Init; the empty string selects the parameterless
        /// LoadToolBarInfo.
        /// </summary>
        private String m_LoadActionXml = "";
        public string LoadActionXml
        {
            set { m_LoadActionXml = value; }
            get { return m_LoadActionXml; }
        }
        private Panel panel1;
        /// <summary>
        /// Shared by all four edge panels; its items are cleared and rebuilt in
        /// contextMenuStrip1_Opening.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MapClient()
        {
                InitializeComponent();
        }
        /// <summary>
        /// 初始化MapView控件
        /// </summary>
        private void InitMapView()
        {

            try
            {
                // Creates a standalone map view that fills the content panel; any exception from
                // creating or inserting it is discarded.
                mapView1 = new MapView();
                mapView1.Dock = DockStyle.Fill;

                toolStripContainer1.ContentPanel.Controls.Add(mapView1);                
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 初始化MapView控件
        /// </summary>
        /// <param name="application"></param>
        public void Initialize(TALDANEX.Frame.Application application)
        {
            TALDANEXApplication = application;
            // Reuses the application's active map view instead of creating one, so a later UnInit
            // disposes that same view.
            mapView1 = TALDANEXApplication.Map.ActivedMapview;
            toolStripContainer1.ContentPanel.Controls.Add(TALDANEXApplication.Map.ActivedMapview);
        }

        #region IObjectSafety Members

        /// <summary>
        /// Bit mask of enabled safety options; only bit 0x1 can ever be set.
        /// </summary>
        private int m_EnabledSafetyOptions = 0;

        public void GetInterfaceSafetyOptions(int riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions = 0x00000001;
            pdwEnabledOptions = m_EnabledSafetyOptions;
        }

        public void SetInterfaceSafetyOptions(int riid, int dwOptionsSetMask, int dwEnabledOptions)
        {
            // Any bit outside 0x1 in the set mask fails with E_FAIL (0x80004005) before the stored
            // mask changes.
            if ((dwOptionsSetMask & ~0x00000001) != 0)
                Marshal.ThrowExceptionForHR(unchecked((int)0x80004005));
            // Bits in the set mask take their value from dwEnabledOptions and the rest keep
            // theirs: stored 0, mask 1, enabled 1 gives 1; then mask 1, enabled 0 gives 0; mask 0
            // leaves it unchanged.
            m_EnabledSafetyOptions = (m_EnabledSafetyOptions & ~dwOptionsSetMask) | (dwEnabledOptions & dwOptionsSetMask);
        }

        #endregion

        private void MapClient_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
            }
        }

        /// <summary>
        /// 加载的本机配置xml文件
        /// </summary>
        public string LoadXml
        {
            set { m_loadxml = value; }
            get { return m_loadxml; }
        }
        /// <summary>
        /// 显示坐标系数据
        /// </summary>
        public string CoordSystemData
        {
            // Reads and writes through mapView1, so InitMapView or Initialize must run first.
            get { return mapView1.DisplayCoordSystem.Data; }
            set { mapView1.DisplayCoordSystem.Data = value; }
        }
        /// <summary>
        /// 框架初始化
        /// </summary>
        /// <param name="Application">宿主程序</param>
        public void init(object Application)
        {
            // Lighter setup than Init: no toolbar container, toolbar loading or context menu, and
            // the coordinate system comes from the CoordSystem property.
            TALDANEXApplication = (TALDANEX.Frame.Application)Application;
            // A static property, so it is shared by all MapClient instances and the last caller's
            // application wins.
            TALDANEX.Frame.ContextMenu.Application = TALDANEXApplication;
            // Created when missing so the Data assignment below has an object to write to.
            if (TALDANEXApplication.Map.ActivedMapview.DisplayCoordSystem == null)
            {
                TALDANEXApplication.Map.ActivedMapview.DisplayCoordSystem = new TALDANEX.CoordSystem.CoordSystem();
            }
            if (!string.IsNullOrEmpty(m_CoordSystem))
            {
                TALDANEXApplication.Map.ActivedMapview.DisplayCoordSystem.Data = new ServerCallAgent(TALDANEXApplication.Connection).QueryCoordSysData(m_CoordSystem);
            }
            if (LoadXml == "")
            {
                TALDANEXApplication.LoadPlugins();
            }
            else
            {
                TALDANEXApplication.LoadPluginsByXml(m_loadxml);
            }
        }
        private bool _IsInitToolBar = true;
        /// <summary>
        /// 是否初始化工具条
        /// </summary>
        public bool IsInitToolBar
        {
            set { _IsInitToolBar = value; }
            get { return _IsInitToolBar; }
        }
        /// <summary>
        /// 框架初始化
        /// </summary>
        /// <param name="Application">宿主程序</param>
        public void Init(object Application, String CoordSystemID)
        {
            // Steps run in this order: register the toolbar container and context menu
            // application, set the coordinate system, load plugins, load and update toolbars, then
            // build the menu from what the top panel holds.
            TALDANEXApplication = (TALDANEX.Frame.Application)Application;
            TALDANEXApplication.UI.ToolBarContainer = new Control();
            TALDANEXApplication.UI.ToolBars.toolStripContainer1 = toolStripContainer1;
            TALDANEX.Frame.ContextMenu.Application = TALDANEXApplication;

            if (TALDANEXApplication.Map.ActivedMapview.DisplayCoordSystem == null)
            {
                TALDANEXApplication.Map.ActivedMapview.DisplayCoordSystem = new TALDANEX.CoordSystem.CoordSystem();
            }
            // Only string.Empty skips the query; a null id is passed on to QueryCoordSysData.
            if (CoordSystemID != string.Empty)
            {
                TALDANEXApplication.Map.ActivedMapview.DisplayCoordSystem.Data = new ServerCallAgent(TALDANEXApplication.Connection).QueryCoordSysData(CoordSystemID);
            }
            if (LoadXml == "")
            {
                TALDANEXApplication.LoadPlugins();
            }
            else
            {
                TALDANEXApplication.LoadPluginsByXml(m_loadxml);
            }

            // When IsInitToolBar is false no toolbar info is loaded, yet the menu below is still
            // built from whatever the top panel already holds.
            if (IsInitToolBar)
            {
                if (m_LoadActionXml == "")
                    TALDANEXApplication.UI.ToolBars.LoadToolBarInfo();
                else
                    TALDANEXApplication.UI.ToolBars.LoadToolBarInfo(m_LoadActionXml);
                TALDANEXApplication.UI.ToolBars.Update();
            }
                  
                // The same strip is set on all four panels, so right-clicking any of them opens
                // one menu.
                toolStripContainer1.BottomToolStripPanel.ContextMenuStrip = contextMenuStrip1;
                toolStripContainer1.TopToolStripPanel.ContextMenuStrip = contextMenuStrip1;
                toolStripContainer1.LeftToolStripPanel.ContextMenuStrip = contextMenuStrip1;
                toolStripContainer1.RightToolStripPanel.ContextMenuStrip = contextMenuStrip1;
               
                // The top bars are copied to an array first because the loop re-adds each one to
                // the same panel, which can reorder the live collection while it is being read.
                int toplen = this.toolStripContainer1.TopToolStripPanel.Controls.Count;             
                Control[] topBars = new Control[toplen];
                this.toolStripContainer1.TopToolStripPanel.Controls.CopyTo(topBars, 0);
            for (int i = 0; i < toplen; i++)
            {
                ToolStripMenuItem tem = new ToolStripMenuItem();
                tem.Text = topBars[i].Name;
                tem.Checked = topBars[i].Visible;
                tem.Click += new EventHandler(tem_Click);
                tem.Tag = topBars[i];
                toolStripContainer1.TopToolStripPanel.Controls.Add(topBars[i]);
                // The bar named 菜单栏 gets no menu item, so it cannot be hidden from this menu.
                if (tem.Text != "菜单栏")
                       contextMenuStrip1.Items.Add(tem);
            }

            // Each Init call adds another handler; because every run clears the items first,
            // repeated handlers still leave one copy of each item, and the list built above is
            // replaced on the first opening.
            contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);


        }
        
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rebuilt on every opening so the check marks match each bar's current Visible value.
            contextMenuStrip1.Items.Clear();
            int topLength = this.toolStripContainer1.TopToolStripPanel.Controls.Count;
            for (int i = 0; i < topLength; i++)
            {
                ToolStripMenuItem tem = new ToolStripMenuItem();
                // Top bars are listed in reverse index order, so with three bars the items come
                // from indices 2, 1, 0; the left, right and bottom panels keep forward order.
                tem.Text = this.toolStripContainer1.TopToolStripPanel.Controls[topLength - 1 - i].Name;
                tem.Checked = this.toolStripContainer1.TopToolStripPanel.Controls[topLength - 1 - i].Visible;
                tem.Click += new EventHandler(tem_Click);
                tem.Tag = toolStripContainer1.TopToolStripPanel.Controls[topLength - 1 - i];
                if (tem.Text != "菜单栏")
                    contextMenuStrip1.Items.Add(tem);
            }
            int leftlen = this.toolStripContainer1.LeftToolStripPanel.Controls.Count;
            for (int i = 0; i < leftlen; i++)
            {
                ToolStripMenuItem tem = new ToolStripMenuItem();
                tem.Text = this.toolStripContainer1.LeftToolStripPanel.Controls[i].Name;
                tem.Checked = this.toolStripContainer1.LeftToolStripPanel.Controls[i].Visible;
                tem.Click += new EventHandler(tem_Click);
                tem.Tag = toolStripContainer1.LeftToolStripPanel.Controls[i];
              contextMenuStrip1.Items.Add(tem);
            }
            int rightlen = this.toolStripContainer1.RightToolStripPanel.Controls.Count;
            for (int i = 0; i < rightlen; i++)
            {
                ToolStripMenuItem tem = new ToolStripMenuItem();
                tem.Text = this.toolStripContainer1.RightToolStripPanel.Controls[i].Name;
                tem.Checked = this.toolStripContainer1.RightToolStripPanel.Controls[i].Visible;
                tem.Click += new EventHandler(tem_Click);
                tem.Tag = toolStripContainer1.RightToolStripPanel.Controls[i];
                contextMenuStrip1.Items.Add(tem);
            }
            int bottomlen = this.toolStripContainer1.BottomToolStripPanel.Controls.Count;
            for (int i = 0; i < bottomlen; i++)
            {
                ToolStripMenuItem tem = new ToolStripMenuItem();
                tem.Text = this.toolStripContainer1.BottomToolStripPanel.Controls[i].Name;
                tem.Checked = this.toolStripContainer1.BottomToolStripPanel.Controls[i].Visible;
                tem.Click += new EventHandler(tem_Click);
                tem.Tag = toolStripContainer1.BottomToolStripPanel.Controls[i];
                // In the bottom panel only the control named statusStrip1 is left out; 菜单栏 is
                // filtered only in the top panel.
                if (tem.Text != "statusStrip1")
                contextMenuStrip1.Items.Add(tem);
            }
        }
        /// <summary>
        /// UnInit
        /// </summary>
        public void UnInit()
        {
            // Only the map view is disposed; with mapView1 unset this does nothing.
            if (mapView1 != null)
            {
                mapView1.Dispose();
            }
        }
        /// <summary>
        /// 切换菜单项对应工具条的显示状态
        /// </summary>
        public void tem_Click(object sender, EventArgs e)
        {
            // Tag holds the bar set when the item was built; the item's check mark is not changed
            // here but is refreshed on the next opening.
            Control bar = (Control)((ToolStripMenuItem)sender).Tag;
            if (bar.Visible)
            {
                bar.Visible = false;
            }
            else
            {
                bar.Visible = true;
            }
        }
        private void MapClient_Resize(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components tracks only contextMenuStrip1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(770, 672);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(795, 697);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(770, 0);
            this.panel1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // MapClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "MapClient";
            this.Size = new System.Drawing.Size(795, 697);
            this.Load += new System.EventHandler(this.MapClient_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
