/*
 * Defines two window classes: Form1, an empty designer-built form, and WebElementLocate, a
 * COM-visible user control whose only child is an ElementLocate filling its area. A host calls
 * Init with its application object, which is passed straight to ElementLocate.Initialize. The
 * IObjectSafety pair keeps the same one-bit options mask as the other controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TALDANEX.Types;
using TALDANEX.Frame;
using System.Runtime.InteropServices;

namespace TALDANEX.Controls.MapClient
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Form1 never assigns this, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(115, 411);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }

        public Form1()
        {
            InitializeComponent();
        }
    }
    [Guid("4A80CC9F-B32C-4c7c-9CB8-2A772FACB8D9")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    public class WebElementLocate : UserControl, IObjectSafety
    {
        private ElementLocate elementLocate1;
        private System.ComponentModel.IContainer components = null;

        public WebElementLocate()
        {
            InitializeComponent();
        }

        #region 初始化

        public void Init(object Application)
        {
            // elementLocate1 is created in InitializeComponent, so this works any time after
            // construction; the object is forwarded without a cast.
            this.elementLocate1.Initialize(Application);
        }
        #endregion

        #region IObjectSafety Members

        private int m_EnabledSafetyOptions = 0;

        public void GetInterfaceSafetyOptions(int riid, out int pdwSupportedOptions, out int pdwEnabledOptions)
        {
            pdwSupportedOptions =  0x00000001;
            pdwEnabledOptions =  m_EnabledSafetyOptions;
        }

        public void SetInterfaceSafetyOptions(int riid, int dwOptionsSetMask, int dwEnabledOptions)
        {
            if ((dwOptionsSetMask & ~0x00000001) != 0)
                Marshal.ThrowExceptionForHR(unchecked((int)0x80004005));
            // Only bit 0x1 may appear in the set mask, others raise E_FAIL first; mask bits take
            // dwEnabledOptions' value and the rest keep theirs.
            m_EnabledSafetyOptions = (m_EnabledSafetyOptions & ~dwOptionsSetMask) | (dwEnabledOptions & dwOptionsSetMask);
        }

        #endregion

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
            this.elementLocate1 = new ElementLocate();
            this.SuspendLayout();
            // 
            // elementLocate1
            // 
            this.elementLocate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementLocate1.Location = new System.Drawing.Point(0, 0);
            this.elementLocate1.Name = "elementLocate1";
            this.elementLocate1.Size = new System.Drawing.Size(242, 371);
            this.elementLocate1.TabIndex = 0;
            // 
            // WebElementLocate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementLocate1);
            this.Name = "WebElementLocate";
            this.Size = new System.Drawing.Size(242, 371);
            this.ResumeLayout(false);

        }
    }
}
