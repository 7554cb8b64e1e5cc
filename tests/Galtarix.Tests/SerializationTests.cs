/*
 * Exercises the text and binary serializers with the same callbacks. The tests cover a
 * hand-written round trip of a string and a list containing null, refusal of data stored with a
 * newer version, wrapping of write and read failures in a ToolkitException that names the full
 * path, and the rule that text list items must appear in index order. Each instance creates its
 * own temporary folder in the constructor and deletes it with its contents in Dispose. The File
 * helper builds paths inside that folder, which is why System.IO.File is written out in full.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Xunit;

namespace Galtarix.Tests
{
    public class SerializationTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "galtarix-ser-" + Guid.NewGuid().ToString("N"));

        public SerializationTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// This method hides System.IO.File within the class.
        /// </summary>
        private string File(string name)
        {
            return Path.Combine(m_Folder, name);
        }

        [Fact]
        public void SettingsRoundTripThroughTextAndBinary()
        {
            // The null in the middle checks that null elements survive and keep their position.
            List<PaperSizePlusLandscape> sizes = new List<PaperSizePlusLandscape>
            {
                new PaperSizePlusLandscape(PaperSize.A4, false),
                null,
                new PaperSizePlusLandscape(PaperSize.Letter, true),
            };
            // The same SerializeMethod is given to both writers, so both files hold the same items
            // under the same keys.
            Serializer.SerializeMethod write = serializer =>
            {
                serializer.Write("Name", "profile");
                serializer.WriteList("Sizes", sizes);
            };
            TextSerializer.WriteFile(File("s.xml"), "Settings", write);
            BinarySerializer.WriteFile(File("s.bin"), "Settings", write);

            // Each reader runs the same callback and the same checks.
            foreach (Action<Deserializer.DeserializeMethod> read in new Action<Deserializer.DeserializeMethod>[]
            {
                method => TextDeserializer.ReadFile(File("s.xml"), "Settings", method),
                method => BinaryDeserializer.ReadFile(File("s.bin"), "Settings", method),
            })
            {
                string name = null;
                List<PaperSizePlusLandscape> back = null;
                // ReadFile with a callback returns nothing, so the values are captured through the
                // closure.
                read(deserializer =>
                {
                    name = deserializer.Read<string>("Name");
                    back = deserializer.ReadList<PaperSizePlusLandscape>("Sizes");
                });
                Assert.Equal("profile", name);
                Assert.Equal(3, back.Count);
                Assert.Equal(PaperSize.A4, back[0].PaperSize);
                Assert.False(back[0].LandscapeCapable);
                Assert.Null(back[1]);
                Assert.Equal(PaperSize.Letter, back[2].PaperSize);
                Assert.True(back[2].LandscapeCapable);
            }
        }

        [Fact]
        public void NewerDataVersionIsRefusedByBothReaders()
        {
            TextSerializer.WriteFile(File("v.xml"), "Paper", new PaperSizePlusLandscape());
            // The text form stores the version as its own element, so raising it from 1 to 2 makes
            // the data newer than the reader.
            System.IO.File.WriteAllText(File("v.xml"), System.IO.File.ReadAllText(File("v.xml")).Replace("<Version>1</Version>", "<Version>2</Version>"));
            BinarySerializer.WriteFile(File("v.bin"), "Paper", new PaperSizePlusLandscape());
            byte[] bytes = System.IO.File.ReadAllBytes(File("v.bin"));
            bytes[1] = 2; // the version follows the one-byte null flag
            System.IO.File.WriteAllBytes(File("v.bin"), bytes);

            foreach (Action read in new Action[]
            {
                () => TextDeserializer.ReadFile<PaperSizePlusLandscape>(File("v.xml"), "Paper"),
                () => BinaryDeserializer.ReadFile<PaperSizePlusLandscape>(File("v.bin"), "Paper"),
            })
            {
                // ThrowsAny also accepts subclasses. The version error is the inner exception: its
                // Message names the type and its ThisMessage names the stored version.
                ToolkitException wrapped = Assert.ThrowsAny<ToolkitException>(read);
                DeserializationVersionMismatchException mismatch = Assert.IsType<DeserializationVersionMismatchException>(wrapped.InnerException);
                Assert.Contains("PaperSizePlusLandscape", mismatch.Message);
                Assert.Contains("2", mismatch.ThisMessage);
            }
        }

        [Fact]
        public void FailuresAreWrappedOnceWithTheFullPath()
        {
            // A valid 5 is written first so that the failed writes below can be shown to leave the
            // files unchanged.
            TextSerializer.WriteFile(File("w.xml"), "Key", 5);
            BinarySerializer.WriteFile(File("w.bin"), "Key", 5);
            // A plain object cannot be serialized. The outer exception's ThisMessage holds the
            // full path, and the inner ToolkitException names the type.
            ToolkitException write = Assert.ThrowsAny<ToolkitException>(() => TextSerializer.WriteFile(File("w.xml"), "Key", new object()));
            Assert.Contains(Path.GetFullPath(File("w.xml")), write.ThisMessage);
            Assert.IsType<ToolkitException>(write.InnerException);
            Assert.Contains("Object", write.InnerException.Message);
            Assert.ThrowsAny<ToolkitException>(() => BinarySerializer.WriteFile(File("w.bin"), "Key", new object()));
            // A failed write leaves the file as it was.
            Assert.Equal(5, TextDeserializer.ReadFile<int>(File("w.xml"), "Key"));
            Assert.Equal(5, BinaryDeserializer.ReadFile<int>(File("w.bin"), "Key"));

            // A missing file surfaces as the FileNotFoundException wrapped inside the
            // ToolkitException.
            ToolkitException read = Assert.ThrowsAny<ToolkitException>(() => BinaryDeserializer.ReadFile<int>(File("missing.bin"), "Key"));
            Assert.Contains(Path.GetFullPath(File("missing.bin")), read.ThisMessage);
            Assert.IsType<FileNotFoundException>(read.InnerException);

            System.IO.File.WriteAllText(File("other.xml"), "<Other/>");
            // The root element is not the requested key; the single inner exception names the
            // element found and has no inner exception of its own, so the failure is wrapped only
            // once.
            ToolkitException root = Assert.ThrowsAny<ToolkitException>(() => TextDeserializer.ReadFile<int>(File("other.xml"), "Key"));
            Assert.Contains("Other", root.InnerException.Message);
            Assert.Null(root.InnerException.InnerException);
        }

        [Fact]
        public void TextItemsMustStandInOrder()
        {
            // List items are written as elements I0, I1 and so on inside Items.
            TextSerializer.WriteFile(File("l.xml"), "List", serializer => serializer.WriteList("Items", new List<int> { 5, 6 }));
            string text = System.IO.File.ReadAllText(File("l.xml"));
            Assert.Equal(new List<int> { 5, 6 }, Read(text));

            // The temporary name IX keeps the second pair of replacements from undoing the first,
            // so the result has I1 before I0.
            string swapped = text.Replace("<I0>", "<IX>").Replace("</I0>", "</IX>").Replace("<I1>", "<I0>").Replace("</I1>", "</I0>").Replace("<IX>", "<I1>").Replace("</IX>", "</I1>");
            ToolkitException error = Assert.ThrowsAny<ToolkitException>(() => Read(swapped));
            // The reader expects I0 first and names it in its error.
            Assert.Contains("I0", error.InnerException.Message);
        }

        private List<int> Read(string text)
        {
            // Every call overwrites r.xml, so Read holds no state between calls.
            System.IO.File.WriteAllText(File("r.xml"), text);
            List<int> list = null;
            TextDeserializer.ReadFile(File("r.xml"), "List", deserializer => list = deserializer.ReadList<int>("Items"));
            return list;
        }
    }
}
