/*
 * COM interface through which a browser asks a control which script-safety options it supports and
 * sets them; MapClient, WebMapSheet and WebElementLocate are tested through it.
 */
using System.Runtime.InteropServices;

namespace TALDANEX.Controls.MapClient
{
    /// <summary>
    /// 浏览器询问控件脚本安全性的COM接口
    /// </summary>
    [ComImport]
    [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety
    {
        void GetInterfaceSafetyOptions(int riid, out int pdwSupportedOptions, out int pdwEnabledOptions);
        void SetInterfaceSafetyOptions(int riid, int dwOptionsSetMask, int dwEnabledOptions);
    }
}
