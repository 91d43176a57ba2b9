// Stand-in for the BepInEx mod loader: the plugin's base class, its logger and its config file.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public string GUID;

        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected Logging.ManualLogSource Logger = new Logging.ManualLogSource();
        protected Configuration.ConfigFile Config;

        protected BaseUnityPlugin()
        {
            Config = new Configuration.ConfigFile(Path.Combine("BepInEx", "config", GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg"));
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
    }
}

namespace BepInEx.Configuration
{
    public class ConfigDescription
    {
    }

    public class ConfigEntry<T>
    {
        public T Value;
    }

    public class ConfigFile
    {
        private string path;

        public ConfigFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Bind only reads the file and never writes the default back, whereas BepInEx adds a
        /// missing entry to the config file and saves it.
        /// </summary>
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription description)
        {
            ConfigEntry<T> entry = new ConfigEntry<T> { Value = defaultValue };
            string current = null;
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string[] parts = line.Split('=');
                if (line.StartsWith("["))
                {
                    current = line.Trim('[', ']', ' ');
                }
                else if (current == section && parts[0].Trim() == key)
                {
                    entry.Value = (T)Convert.ChangeType(parts[1].Trim(), typeof(T));
                }
            }
            return entry;
        }
    }
}
