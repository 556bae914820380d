/*
 * COM-visible user control wrapping one Mapsheet that fills it. Init, skipped in design mode,
 * registers the mapsheet with the host application's UI under the key MapSheet, adds four columns
 * and then gives it the application. The IObjectSafety pair keeps a one-bit options mask using the
 * same rule as the other controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TALDANEX.Map.MapView;
using TALDANEX.CoordSystem;
using TALDANEX.Controls.Mapsheet;
using TALDANEX.Types;
using System.Runtime.InteropServices;
using TALDANEX.Frame;
using TALDANEX.Frame.Command;



namespace TALDANEX.Controls.MapClient
{
    /// <summary>
    /// 地图画面控件，可以创建任意多个
    /// </summary>
    [Guid("10CB751F-C40F-4620-AD82-3741F864ABE8")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]  
    [ComVisible(true)]
    public class WebMapSheet : UserControl, IObjectSafety
    {
        private TALDANEX.Controls.Mapsheet.Mapsheet mapsheet1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public WebMapSheet()
        {
            InitializeComponent();
        }
        #region IObjectSafety Members

        private int m_EnabledSafetyOptions = 0;

        public void GetInterfaceSafetyOptions(int riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions = 0x00000001;
            pdwEnabledOptions = m_EnabledSafetyOptions;
        }

        public void SetInterfaceSafetyOptions(int riid, int dwOptionsSetMask, int dwEnabledOptions)
        {
            if ((dwOptionsSetMask & ~0x00000001) != 0)
                Marshal.ThrowExceptionForHR(unchecked((int)0x80004005));
            // Bits in the mask take dwEnabledOptions' value and others keep theirs; a mask bit
            // other than 0x1 raises E_FAIL before anything changes.
            m_EnabledSafetyOptions = (m_EnabledSafetyOptions & ~dwOptionsSetMask) | (dwEnabledOptions & dwOptionsSetMask);
        }

        #endregion

        private void WebMapSheet_Load(object sender, EventArgs e)
        {

        }
        public void Init(object Application)
        {
            // DesignMode is true inside a designer, so nothing is cast or registered while the
            // control is being edited.
            if (!DesignMode)
            {
                // Set again, as in InitializeComponent, before the mapsheet is registered with the
                // application.
                mapsheet1.ViewCategoryMode = MapSheetCategoryMode.Single;
                ((TALDANEX.Frame.Application)Application).UI.Controls.Add("MapSheet", mapsheet1);
                 // Name is a text-only column; Visible, Remark and Locatable each take a bitmap
                 // from Resource1 and are added in that order.
                 mapsheet1.AddColumns("Name", "名称", 145, false, false);
                mapsheet1.AddColumns("Visible",Resource1.visible , "显示", 30, false, true);
                mapsheet1.AddColumns("Remark", Resource1.remark, "标注", 30, false, true);
                mapsheet1.AddColumns("Locatable",Resource1.locatable , "拾取", 30, false, true);
                                // Application is assigned last, after registration and columns; an
                                // argument that is not a TALDANEX.Frame.Application has already
                                // failed with InvalidCastException at the registration cast.
                                mapsheet1.Application = (TALDANEX.Frame.Application)Application;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mapsheet1 = new TALDANEX.Controls.Mapsheet.Mapsheet();
            this.SuspendLayout();
            // 
            // mapsheet1
            // 
            this.mapsheet1.BackColor = System.Drawing.Color.White;
            this.mapsheet1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapsheet1.Location = new System.Drawing.Point(0, 0);
            this.mapsheet1.Name = "mapsheet1";
            this.mapsheet1.Selection = null;
            this.mapsheet1.SelectMode = SelectMode.Single;
            this.mapsheet1.Size = new System.Drawing.Size(402, 405);
            this.mapsheet1.TabIndex = 4;
            this.mapsheet1.ViewCategoryMode = MapSheetCategoryMode.Single;
            // 
            // WebMapSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mapsheet1);
            this.Name = "WebMapSheet";
            this.Size = new System.Drawing.Size(402, 405);
            this.Load += new System.EventHandler(this.WebMapSheet_Load);
            this.ResumeLayout(false);

        }
    }
}
