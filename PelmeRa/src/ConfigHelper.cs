using System;
using System.Reflection;
using System.Windows.Forms;
using Communication;
using FMConfiguration;

namespace PelmeRa
{
    /// <summary>
    /// Reads and writes the device configuration over a port (a DataLink session under a
    /// ConfigAppLayer), reporting the link's progress. When the device asks for a password it is
    /// taken from the form's public askPassword(), if the form has one.
    /// </summary>
    public class ConfigHelper
    {
        private readonly ConfigAppLayer app = new ConfigAppLayer();

        public event EventHandler<ProgressArgs> ProgressChanged;

        public ConfigHelper(ICommunication port, Form gui)
        {
            var link = new DataLink { communication = port };
            MethodInfo ask = gui?.GetType().GetMethod("askPassword", Type.EmptyTypes);
            if (ask != null && ask.ReturnType == typeof(string))
                link.GetPassword = () => (string)ask.Invoke(gui, null);
            link.ProgressFeedback += (s, e) => ProgressChanged?.Invoke(this, e);
            app.dataLink = link;
        }

        public RawParameterCollection ReadConfig()
        {
            return app.GetConfig();
        }

        /// <summary>
        /// False when the configuration does not fit the device; device errors throw.
        /// </summary>
        public bool WriteConfig(RawParameterCollection config)
        {
            return app.SetConfig(config);
        }
    }
}
