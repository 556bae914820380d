// Stand-in for the TALDANEX platform's host program (not the real one): only the members that the controls call.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TALDANEX.Frame.Toolbar;
using TALDANEX.Map.MapView;
using TALDANEX.Server.Agent;

namespace TALDANEX.Frame
{
    /// <summary>
    /// The host program that a page hands to each control.
    /// </summary>
    public class Application
    {
        public string ExampleID { get; set; }
        public MapManager Map { get; } = new MapManager();
        public FrameUI UI { get; } = new FrameUI();
        public ServerConnection Connection { get; } = new ServerConnection();
        /// <summary>
        /// Which plug-in configuration was asked for: null before any, "" for the default, else the xml file.
        /// </summary>
        public string PluginsXml { get; private set; }

        public void LoadPlugins()
        {
            PluginsXml = "";
        }

        public void LoadPluginsByXml(string file)
        {
            PluginsXml = file;
        }
    }

    public class FrameUI
    {
        public Control ToolBarContainer { get; set; }
        public ToolBars ToolBars { get; } = new ToolBars();
        public IDictionary<string, Control> Controls { get; } = new Dictionary<string, Control>();
    }

    public static class ContextMenu
    {
        public static Application Application { get; set; }
    }

    /// <summary>
    /// Extensions that the platform's plug-ins register for an owner type.
    /// </summary>
    public class AppExtension
    {
        public static AppExtension CurrentExtension { get; } = new AppExtension();
        private readonly Dictionary<Tuple<Type, Type>, object> m_StaticExtensions = new Dictionary<Tuple<Type, Type>, object>();

        public object GetStaticExtension(Type owner, Type extension)
        {
            object value;
            m_StaticExtensions.TryGetValue(Tuple.Create(owner, extension), out value);
            return value;
        }

        public void RegisterStaticExtension(Type owner, Type extension, object value)
        {
            m_StaticExtensions[Tuple.Create(owner, extension)] = value;
        }
    }

    public class ElementLocate : UserControl
    {
        public object Application { get; private set; }

        public void Initialize(object Application)
        {
            this.Application = Application;
        }
    }
}

namespace TALDANEX.Frame.Command
{
    public enum SelectMode
    {
        Single
    }
}
