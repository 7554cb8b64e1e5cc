/*
 * Checks that objects saved per port through PersistenceManager land in a per-port file under the
 * common application data folder, read back by key and stay apart from other ports. It also checks
 * that a rewritten store holding a Uri yields null, and the finally block deletes the file
 * whatever the outcome.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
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
                Assert.Null(PersistenceManager.GetObject(port + "9", "receiveSortOrder"));

                // a store that holds a type the store does not keep is not read
                Hashtable other = new Hashtable();
                other["receiveSortOrder"] = new PersistedString("Date DESC");
                other["link"] = new Uri("http://localhost/");
                // File.Create truncates the existing store, leaving only this Hashtable.
                using (FileStream stream = File.Create(file))
                    new SoapFormatter().Serialize(stream, other);
                Assert.Null(PersistenceManager.GetObject(port, "receiveSortOrder"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
