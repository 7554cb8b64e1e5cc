using System;
using System.IO;
using Toolkit.AppTools;
using Xunit;

namespace Toolkit.Tests
{
    public class PersistenceTests
    {
        [Fact]
        public void SavedObjectsAreReadBackFromTheStoreOfTheirPort()
        {
            string port = "IP_10.0.0." + new Random().Next(1, 250);
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Hewlett-Calmelix", "ToolboxMX", "Settings",
                Preferences.GetValue("AppName") + "_" + port.Replace('.', '_') + "_Storage.bin");
            try
            {
                PersistenceManager.SetObject(port, "receiveSortOrder", new PersistedString("Date DESC"));
                PersistenceManager.SetObject(port, "faxLogPolling", new PersistedBoolean(true));

                Assert.True(File.Exists(file));
                Assert.Equal("Date DESC", ((PersistedString)PersistenceManager.GetObject(port, "receiveSortOrder")).StringValue);
                Assert.True(((PersistedBoolean)PersistenceManager.GetObject(port, "faxLogPolling")).BooleanValue);
                // Another port has its own store, which holds nothing under this key.
                Assert.Null(PersistenceManager.GetObject(port + "9", "receiveSortOrder"));
            }
            finally
            {
                // Removes the store even when an assertion fails.
                File.Delete(file);
            }
        }
    }
}
