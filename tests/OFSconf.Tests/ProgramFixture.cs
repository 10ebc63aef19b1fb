using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Xunit;
using Zallanex.OFS.OFSC;
using Zallanex.OFS.OFSC.Core;

namespace OFSconf.Tests
{
    /// <summary>
    /// Installs the default configuration in the common application data folder, as the README's
    /// install step does, and starts the services the way StartUp.Run1 does. The files it puts
    /// there are removed again at the end.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public string DataFolder;

        public ProgramFixture()
        {
            DataFolder = Utils.GetCommonAppDataPath();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Install", "Config.xml"), DataFolder + "Config.xml", true);
            XmlDocument defaults = Utils.CreateDefaultAssembly();
            defaults.Save(DataFolder + "DeviceConfig.xml");
            Utils.StoreXmlAsAssembly("DeviceConfig.dll", "DeviceConfig.xml", defaults);
            StartUp.IsVista = true;
            typeof(StartUp).GetMethod("Run1", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        public void Dispose()
        {
            Directory.Delete(DataFolder, true);
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
