using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Storage;
using Galtarix.Eclipse.Toolkit.Workflows;
using Xunit;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace Galtarix.Tests
{
    public class ScanTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "galtarix-scan-" + Guid.NewGuid().ToString("N"));

        public ScanTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            if (m_Manager != null)
                m_Manager.Close();
            Directory.Delete(m_Folder, true);
        }

        private ScanManager m_Manager;
        private readonly List<int> m_ScanErrors = new List<int>();

        /// <summary>
        /// Loads the stand-in scanner's feeder with the named sheets and opens a scan manager that
        /// prefers that scanner and asks nothing.
        /// </summary>
        private ScanManager OpenWithFeeder(params string[] sheets)
        {
            string feeder = Path.Combine(m_Folder, "feeder");
            foreach (string sheet in sheets)
                MakePage(feeder, sheet);
            Directory.CreateDirectory(feeder);
            Environment.SetEnvironmentVariable(KPM.FeederVariable, feeder);
            ScanManager.QuietScannerSelection = true;
            m_Manager = ScanManager.Open();
            m_Manager.PreferredScannerName = "Stand-in Feeder Scanner";
            m_Manager.ScanError += (sender, args) => { m_ScanErrors.Add(args.KerrCode); args.Cancel = true; };
            return m_Manager;
        }

        /// <summary>Starts the reserved scanner and takes sheets until it has no more.</summary>
        private static List<Sheet> ScanAll(ScannerSource scanner)
        {
            List<Sheet> sheets = new List<Sheet>();
            scanner.Start();
            for (Sheet sheet = scanner.GetSheet(); sheet != null; sheet = scanner.GetSheet())
                sheets.Add(sheet);
            return sheets;
        }

        /// <summary>Writes a small colour BMP page into the folder and returns its path.</summary>
        private string MakePage(string folder, string name)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            using (Bitmap page = new Bitmap(40, 30))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    graphics.FillRectangle(Brushes.Blue, 5, 5, 10, 10);
                }
                page.Save(file, ImageFormat.Bmp);
            }
            return file;
        }

        private Sheet MakeSheet(bool withBack)
        {
            string file = MakePage(Path.Combine(m_Folder, "in"), Guid.NewGuid().ToString("N") + ".bmp");
            return new Sheet(new ImageData(file), withBack ? new ImageData(file) : null);
        }

        /// <summary>The end of a flow: keeps the sheets that reach it.</summary>
        private class Collector : Component, IInput
        {
            public readonly List<object> Items = new List<object>();

            public Collector()
            {
                Input = new InputConnector(this);
                Input.Delegate = Items.Add;
            }

            public InputConnector Input { get; private set; }
        }

        [Fact]
        public void ManagerFindsAndReservesTheStandInScanner()
        {
            ScanManager manager = OpenWithFeeder();
            List<string> reserved = new List<string>();
            manager.ScannerReserved += (sender, args) => reserved.Add(args.ScannerName);

            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            Assert.Equal(new[] { "Stand-in Feeder Scanner" }, reserved);
            Assert.True(manager.CurrentScanner.IsReserved());
            Assert.Contains(manager.ScannerList, info => info.ScannerName == "FolderScan");

            ScannerSource scanner = manager.CurrentScanner;
            manager.Close();
            m_Manager = null;
            Assert.False(scanner.IsReserved());
        }

        [Fact]
        public void BatchScanGivesDemoPagesWithEvents()
        {
            ScanManager manager = OpenWithFeeder("1.bmp", "2.bmp", "3.bmp");
            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            manager.ScannerSettings.BatchMode = true;
            int available = 0;
            manager.SheetAvailable += (sender, args) => available++;

            List<Sheet> sheets = ScanAll(manager.CurrentScanner);

            Assert.Equal(3, sheets.Count);
            Assert.Equal(3, available);
            Page page = sheets[2].Front;
            Assert.Equal(EclipseLicenseLevel.Demo, page.EclipseLicenseLevel);
            Assert.Equal(40, page.MasterImage.ImageInfo.Width);
            Assert.Equal(ColorMode.Color, page.MasterImage.ColorMode);
            Assert.Empty(m_ScanErrors);
        }

        [Fact]
        public void FileNamerGivesNamesByItsRules()
        {
            ImageFileNamer namer = new ImageFileNamer { Folder = m_Folder, Prefix = "Scan", Increment = 2, Index = 7 };
            Assert.Equal(Path.Combine(m_Folder, "Scan0007.tif"), namer.GetImageFilename());
            namer.Next();
            Assert.Equal(Path.Combine(m_Folder, "Scan0009.tif"), namer.GetImageFilename());

            // Duplex: the side letter alternates and the counter steps on each new front.
            namer.Duplex = true;
            namer.FileExtension = "bmp";
            Assert.Equal(Path.Combine(m_Folder, "Scan0009A.bmp"), namer.GetImageFilename());
            namer.Next();
            Assert.Equal(Path.Combine(m_Folder, "ScanMaster0009B.bmp"), namer.GetImageFilename("ScanMaster"));
            namer.Next();
            Assert.Equal(Path.Combine(m_Folder, "Scan0011A.bmp"), namer.GetImageFilename());
            namer.Next();
            namer.Index = 1;
            Assert.Equal(Path.Combine(m_Folder, "Scan0001A.bmp"), namer.GetImageFilename());
        }

        [Fact]
        public void SaverComponentSavesPagesToAFolder()
        {
            ImageFileNamer namer = new ImageFileNamer { Folder = Path.Combine(m_Folder, "out"), Index = 1 };
            Directory.CreateDirectory(namer.Folder);
            Queue<object> sheets = new Queue<object>(new object[] { MakeSheet(false), MakeSheet(false), null });
            SourceComponent source = new SourceComponent();
            source.Supplier.Delegate = sheets.Dequeue;
            Collector collector = new Collector();

            Workflow workflow = new Workflow(source, new InputSequence(new ImageSaverComponent(new ImageSaver(namer)), collector));
            workflow.Start();
            workflow.Wait(ActivityState.Stopped);

            Assert.Equal(new[] { "ImageMaster0001.tif", "ImageMaster0002.tif" },
                Directory.GetFiles(namer.Folder).Select(Path.GetFileName).OrderBy(name => name));
            Page second = ((Sheet)collector.Items[1]).Front;
            Assert.Equal(Path.Combine(namer.Folder, "Image0002.tif"), second.OutputImage.Filename);
            Assert.Equal(Path.Combine(namer.Folder, "ImageClassifier0002.tif"), second.ClassifierImage.Filename);
            Assert.Equal(40, new Eclipse.Toolkit.Pages.Image(second.MasterImage.Filename).ImageInfo.Width);
            Assert.Null(collector.Items[2]);
        }

        [Fact]
        public void SaverInDuplexGivesAFrontWithoutItsBackNoBackName()
        {
            ImageFileNamer namer = new ImageFileNamer { Folder = m_Folder, Duplex = true, Index = 1 };
            ImageSaver saver = new ImageSaver(namer);

            saver.Save(MakeSheet(false));
            Sheet duplex = MakeSheet(true);
            saver.Save(duplex);

            Assert.True(File.Exists(Path.Combine(m_Folder, "ImageMaster0001A.tif")));
            Assert.Equal(Path.Combine(m_Folder, "ImageMaster0002A.tif"), duplex.Front.MasterImage.Filename);
            Assert.Equal(Path.Combine(m_Folder, "ImageMaster0002B.tif"), duplex.Back.MasterImage.Filename);
        }
    }
}
