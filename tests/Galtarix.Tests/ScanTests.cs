/*
 * Runs a scanning toolkit end to end through a scan manager. The manager is opened over a
 * folder-backed feeder scanner or a folder import source, and the tests then move on to the page,
 * file-naming and saving types. Each test gets its own temp folder, and OpenWithFeeder fills the
 * feeder, points a process-wide environment variable at it and keeps the manager in m_Manager so
 * Dispose can close it. Tests call FindScanner or SelectScanner to reserve a source, adjust
 * ScannerSettings and drain the source with ScanAll. The selection, current-control and
 * software-licence switches are reached through types rather than the manager, so tests that
 * change them restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
        /// <summary>
        /// Each test instance gets a folder under the temp path named with a fresh GUID, so tests
        /// do not share feeder, import or output files.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "galtarix-scan-" + Guid.NewGuid().ToString("N"));

        public ScanTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        /// <summary>
        /// Closes any manager the test left open, then deletes the folder tree recursively. A test
        /// that closes the manager itself sets m_Manager to null, so Close is not called a second
        /// time here.
        /// </summary>
        public void Dispose()
        {
            if (m_Manager != null)
                m_Manager.Close();
            Directory.Delete(m_Folder, true);
        }

        /// <summary>
        /// Set by OpenWithFeeder. It is null when no manager was opened or when the test has
        /// already closed it.
        /// </summary>
        private ScanManager m_Manager;
        /// <summary>
        /// Holds the error codes of every ScanError event, in order. Tests assert it is empty or
        /// equal to an exact list.
        /// </summary>
        private readonly List<int> m_ScanErrors = new List<int>();

        /// <summary>
        /// Loads the stand-in scanner's feeder with the named sheets and opens a scan manager that
        /// prefers that scanner and asks nothing.
        /// </summary>
        private ScanManager OpenWithFeeder(params string[] sheets)
        {
            // The feeder folder is the same for every call in one test, so pages added later with
            // MakePage join it, as in the rescan test.
            string feeder = Path.Combine(m_Folder, "feeder");
            foreach (string sheet in sheets)
                MakePage(feeder, sheet);
            // With no sheet names the loop never calls MakePage, so the folder is created here for
            // the empty feeder used by the folder-import and selection tests.
            Directory.CreateDirectory(feeder);
            // The variable is process-wide and points the feeder at this test's folder. It is set
            // before Open is called.
            Environment.SetEnvironmentVariable(KPM.FeederVariable, feeder);
            // QuietScannerSelection is set on the type, not the manager, so it stays true for
            // later tests. The selection test turns it off and then restores it.
            ScanManager.QuietScannerSelection = true;
            m_Manager = ScanManager.Open();
            m_Manager.PreferredScannerName = "Stand-in Feeder Scanner";
            // Every error is recorded and has Cancel set on it, and the tests read m_ScanErrors
            // afterwards to see which codes were raised.
            m_Manager.ScanError += (sender, args) => { m_ScanErrors.Add(args.KerrCode); args.Cancel = true; };
            return m_Manager;
        }

        /// <summary>Starts the reserved scanner and takes sheets until it has no more.</summary>
        private static List<Sheet> ScanAll(ScannerSource scanner)
        {
            List<Sheet> sheets = new List<Sheet>();
            // Start must come before GetSheet. The loop treats a null sheet as the end of
            // scanning, so a source with nothing in it yields an empty list.
            scanner.Start();
            for (Sheet sheet = scanner.GetSheet(); sheet != null; sheet = scanner.GetSheet())
                sheets.Add(sheet);
            return sheets;
        }

        /// <summary>Writes a small colour BMP page into the folder and returns its path.</summary>
        private string MakePage(string folder, string name, int width = 40)
        {
            // Creates the folder when needed, so callers may pass a new one such as "in" or
            // "import".
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            // Each page is width by 30 pixels, white with a 10 by 10 blue square at (5, 5). Tests
            // check the default width of 40 through ImageInfo.Width, and the rescan test uses 60
            // to tell two pages apart.
            using (Bitmap page = new Bitmap(width, 30))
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
            // A GUID file name keeps each sheet's image distinct in the shared "in" folder.
            string file = MakePage(Path.Combine(m_Folder, "in"), Guid.NewGuid().ToString("N") + ".bmp");
            // A sheet with a back reuses the same file for both sides; without one, Back is null.
            return new Sheet(new ImageData(file), withBack ? new ImageData(file) : null);
        }

        /// <summary>The end of a flow: keeps the sheets that reach it.</summary>
        private class Collector : Component, IInput
        {
            /// <summary>
            /// Receives every item that reaches the end of the flow, including the null that ends
            /// it; the saver test checks that Items[2] is null.
            /// </summary>
            public readonly List<object> Items = new List<object>();

            public Collector()
            {
                Input = new InputConnector(this);
                // Items.Add is the connector's delegate, so the list fills in arrival order.
                Input.Delegate = Items.Add;
            }

            public InputConnector Input { get; private set; }
        }

        /// <summary>
        /// FindScanner reserves the scanner named by PreferredScannerName and raises
        /// ScannerReserved once with that name. The folder source is listed as well, and closing
        /// the manager releases the reservation.
        /// </summary>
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
            // Cleared so that Dispose does not close the manager again.
            m_Manager = null;
            Assert.False(scanner.IsReserved());
        }

        [Fact]
        public void SettingsManagerFollowsTheReservedScanner()
        {
            ScanManager manager = OpenWithFeeder();
            ScannerSettingsManager settings = new ScannerSettingsManager();
            ScannerSettings chosen = new ScannerSettings { OutputColorMode = ColorMode.Grayscale };
            settings.LoadSettings(chosen);
            manager.ScannerSettingsManager = settings;
            // Before a scanner is reserved, the driver-dialog action is disabled. Reserving
            // enables it and gives the current scanner the loaded ScannerSettings object itself,
            // as Assert.Same checks, not an equal one.
            Assert.False(settings.DisplayDriverDialog.Enabled);

            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            Assert.True(settings.DisplayDriverDialog.Enabled);
            Assert.Same(chosen, manager.CurrentScanner.ScannerSettings);
            // The scanner and the settings manager share one capabilities object.
            Assert.Same(manager.CurrentScanner.ScannerCapabilities, settings.ScannerCapabilities);
            Assert.Equal(ColorMode.Grayscale, settings.OutputColorMode.Value);

            // A change on the controller is written to the settings.
            settings.OutputColorMode.Value = ColorMode.Color;
            Assert.Equal(ColorMode.Color, chosen.OutputColorMode);

            // After Unreserve, the admin-console action is disabled.
            manager.Unreserve();
            Assert.False(settings.DisplayAdminConsole.Enabled);
        }

        [Fact]
        public void BatchScanGivesDemoPagesWithEvents()
        {
            ScanManager manager = OpenWithFeeder("1.bmp", "2.bmp", "3.bmp");
            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            // BatchMode true lets one Start take all three feeder pages, so ScanAll gives 3 sheets
            // and SheetAvailable fires once per sheet.
            manager.ScannerSettings.BatchMode = true;
            manager.ScannerSettings.MultiFeedDetect = true;
            manager.ScannerSettings.MultiFeedAction = ErrorAction.Beep;
            int available = 0;
            manager.SheetAvailable += (sender, args) => available++;

            List<Sheet> sheets = ScanAll(manager.CurrentScanner);

            Assert.Equal(3, sheets.Count);
            Assert.Equal(3, available);
            // sheets[2] is the third page, 3.bmp. Its width of 40 comes from MakePage's default.
            Page page = sheets[2].Front;
            Assert.Equal(EclipseLicenseLevel.Demo, page.EclipseLicenseLevel);
            Assert.Equal(40, page.MasterImage.ImageInfo.Width);
            Assert.Equal(ColorMode.Color, page.MasterImage.ColorMode);
            Assert.Empty(m_ScanErrors);

            // the certified scanner's multifeed detection is sent to the driver
            int multiFeed = 0;
            // multiFeed starts at 0 and is passed by ref, so a 1 after the call is a value read
            // back from the driver.
            KPM.GetSimpleSetting(KPM.SourceKPM, 212, ref multiFeed, "KPM_SET_bScanner_Enable_MultiFeed");
            Assert.Equal(1, multiFeed);
        }

        [Fact]
        public void JammedSheetRaisesTheAutoResolveDialogAndScanningGoesOn()
        {
            // The middle feeder file is named 2.jam.bmp. The test expects one auto-resolve for it,
            // with error code -38, and still all three sheets.
            ScanManager manager = OpenWithFeeder("1.bmp", "2.jam.bmp", "3.bmp");
            List<AutoResolveArgs> started = new List<AutoResolveArgs>(), finished = new List<AutoResolveArgs>();
            manager.AutoResolveStarted += (sender, args) => started.Add(args);
            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            // A handler added after the scanner is reserved is called too.
            manager.AutoResolveFinished += (sender, args) => finished.Add(args);
            manager.ScannerSettings.BatchMode = true;
            manager.ScannerSettings.PaperJamAction = ErrorAction.AutoResolve;

            // The dialogs show on this thread's control while the scan runs on another.
            bool dialogSeen = false;
            List<Sheet> sheets = null;
            using (Control host = new Control())
            using (System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer { Interval = 10 })
            {
                // CreateControl is called on this UI thread before the host becomes
                // CurrentControl.
                host.CreateControl();
                ToolkitManager.CurrentControl = host;
                // Polls every 10 ms on the UI thread. The flag is OR-ed, so once the dialog has
                // been seen it stays true after the dialog closes.
                watch.Tick += delegate { dialogSeen |= Application.OpenForms.OfType<AutoResolveDialog>().Any(); };
                watch.Start();
                try
                {
                    // The scan runs on a worker thread so this thread stays free to show the
                    // dialog.
                    Thread scan = new Thread(() => sheets = ScanAll(manager.CurrentScanner));
                    scan.Start();
                    // Join(20) returns false while the scan runs. DoEvents between waits pumps the
                    // messages that the watch timer and the dialog on this thread need.
                    while (!scan.Join(20))
                        Application.DoEvents();
                }
                finally
                {
                    // CurrentControl is process-wide, so it is cleared even when the scan throws.
                    ToolkitManager.CurrentControl = null;
                }
            }

            Assert.True(dialogSeen);
            Assert.Equal(-38, Assert.Single(started).AutoResolveItem.ErrorCode);
            // The single finished event was not canceled, which matches the three sheets counted
            // below.
            Assert.False(Assert.Single(finished).Canceled);
            Assert.Equal(3, sheets.Count);
            Assert.Empty(m_ScanErrors);
        }

        [Fact]
        public void RescanOfTheLastPageReplacesIt()
        {
            ScanManager manager = OpenWithFeeder("1.bmp");
            // A second page 60 pixels wide sits in the feeder behind the 40-pixel first page.
            MakePage(Path.Combine(m_Folder, "feeder"), "2.bmp", 60);
            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            // With BatchMode off, only one sheet is taken.
            manager.ScannerSettings.BatchMode = false;
            Sheet sheet = Assert.Single(ScanAll(manager.CurrentScanner));

            // The rescan returns a page 40 wide: the first page again, not the 60-wide page left
            // in the feeder. It is stored as FrontLastPageMaster.tif in
            // ToolkitManager.ImageFolder.
            Page rescanned = manager.CurrentScanner.RescanLastPageScanned(new VrsCmdSettings());
            // Assigning the page as Front ties it to the sheet, which OfSheet then reports.
            sheet.Front = rescanned;

            Assert.Same(sheet, rescanned.OfSheet);
            Assert.Equal(40, rescanned.MasterImage.ImageInfo.Width);
            Assert.Equal(Path.Combine(ToolkitManager.ImageFolder, "FrontLastPageMaster.tif"), rescanned.MasterImage.Filename);
            Assert.Equal(EclipseLicenseLevel.Demo, rescanned.EclipseLicenseLevel);

            // Without a last page there is nothing to rescan.
            ScanManager.ClearLastPageScanned();
            Assert.Null(manager.CurrentScanner.RescanLastPageScanned(new VrsCmdSettings()));
        }

        /// <summary>Reserves the folder source for a folder of the named pages.</summary>
        private ScanManager OpenFolderImport(params string[] files)
        {
            // Opens with an empty feeder and then switches the preferred source to the folder.
            // FolderScan is assigned before FindScanner so that "FolderScan" can be reserved.
            ScanManager manager = OpenWithFeeder();
            FolderScan folder = new FolderScan { Folder = Path.Combine(m_Folder, "import") };
            foreach (string file in files)
                MakePage(folder.Folder, file);
            manager.FolderScan = folder;
            manager.PreferredScannerName = "FolderScan";
            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            manager.ScannerSettings.BatchMode = true;
            // Single-sided batch mode gives one sheet per file, with only a Front.
            manager.ScannerSettings.Sides = Sides.SingleSided;
            return manager;
        }

        [Fact]
        public void FolderImportGivesASheetPerFile()
        {
            // The files are given out of order and include a non-image file. The import returns
            // a.bmp then b.bmp, in name order, and leaves notes.txt out.
            ScanManager manager = OpenFolderImport("b.bmp", "a.bmp", "notes.txt");

            List<Sheet> sheets = ScanAll(manager.CurrentScanner);

            Assert.Equal(new[] { "a.bmp", "b.bmp" }, sheets.Select(sheet => Path.GetFileName(sheet.Front.InputFilePath)));
            Assert.All(sheets, sheet => Assert.Equal(EclipseLicenseLevel.Demo, sheet.Front.EclipseLicenseLevel));
            Assert.Equal(40, sheets[1].Front.MasterImage.ImageInfo.Width);
            // Only the last sheet, index 1, is flagged InputFolderLastPage.
            Assert.True(sheets[1].Front.InputFolderLastPage);
            // The end of the folder is reported as out of paper.
            Assert.Equal(new[] { -37 }, m_ScanErrors);
        }

        [Fact]
        public void FolderListImportRestoresTheClientsOutOfPaperAction()
        {
            ScanManager manager = OpenFolderImport("a.bmp");
            // The list holds the same FolderScan that the manager already uses.
            manager.FolderScanList = new List<FolderScan> { manager.FolderScan };
            // Set to Ignore before the scan, and expected to be Ignore again afterwards, whatever
            // action the list import uses while it runs.
            manager.ScannerSettings.OutOfPaperAction = ErrorAction.Ignore;
            try
            {
                Assert.Single(ScanAll(manager.CurrentScanner));
            }
            finally
            {
                // Reset in finally to an empty list, so the manager keeps no list for the rest of
                // the test.
                manager.FolderScanList = new List<FolderScan>();
            }
            Assert.Equal(ErrorAction.Ignore, manager.ScannerSettings.OutOfPaperAction);
        }

        [Fact]
        public void FolderImportIsThrottledByLicenceLevelAndFeederSpeed()
        {
            // Without a licence (Demo) the import is not held back.
            ScanManager manager = OpenFolderImport("a.bmp");
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            Assert.Single(ScanAll(manager.CurrentScanner));
            Assert.True(clock.Elapsed.TotalSeconds < 2);

            // The slow feeder speed imports at half the Desktop rate, one image in 4 s.
            manager.FolderScan.Reset();
            manager.ScannerSettings.FeederSpeed = FeederSpeed.Slow;
            clock.Restart();
            Assert.Single(ScanAll(manager.CurrentScanner));
            // At the slow speed, Elapsed must reach 3.5 s for the one file.
            Assert.True(clock.Elapsed.TotalSeconds >= 3.5);
        }

        [Fact]
        public void LicenceChecksKeepAnUnlicensedScanDemo()
        {
            // Fifty-one sheets pass the every-fifty-sheets recheck: without a licence at the
            // start, the pages stay Demo.
            ScanManager manager = OpenFolderImport(Enumerable.Range(100, 51).Select(n => n + ".bmp").ToArray());
            List<Sheet> sheets = ScanAll(manager.CurrentScanner);
            Assert.Equal(51, sheets.Count);
            Assert.All(sheets, sheet => Assert.Equal(EclipseLicenseLevel.Demo, sheet.Front.EclipseLicenseLevel));

            // With a software licence a batch checks it first, and there is none.
            ToolkitManager.UsingSoftwareLicense = true;
            try
            {
                Assert.Throws<ToolkitException>(() => manager.CurrentScanner.Start());
            }
            finally
            {
                ToolkitManager.UsingSoftwareLicense = false;
            }
        }

        /// <summary>Selects in the selection dialog: the named scanner, or cancels for null.</summary>
        private static ScanStatus SelectAnswering(ScanManager manager, string answer)
        {
            // The timer ticks on this thread while the modal dialog of SelectScanner pumps
            // messages, so the answer is given from inside that call.
            using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 50 })
            {
                user.Tick += delegate
                {
                    // OpenForms is copied to a list first, because closing a form changes the
                    // collection during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Only a form that holds a ListBox is treated as the selection dialog;
                        // other forms are skipped.
                        ListBox list = form.Controls.OfType<ListBox>().FirstOrDefault();
                        if (list == null)
                            continue;
                        if (answer != null)
                            list.SelectedItem = answer;
                        // Setting DialogResult closes the modal form. OK keeps the chosen item,
                        // and a null answer cancels.
                        form.DialogResult = answer != null ? DialogResult.OK : DialogResult.Cancel;
                    }
                };
                user.Start();
                return manager.SelectScanner();
            }
        }

        [Fact]
        public void SelectionDialogReservesTheChosenScannerOrCancels()
        {
            ScanManager manager = OpenWithFeeder();
            // Turned off so that SelectScanner shows its dialog; the finally turns it back on.
            ScanManager.QuietScannerSelection = false;
            int canceled = 0;
            List<string> selected = new List<string>();
            manager.ScannerSelectionCanceled += (sender, args) => canceled++;
            manager.ScannerSelected += (sender, args) => selected.Add(args.ScannerName);
            try
            {
                // Canceling returns Canceled, raises ScannerSelectionCanceled once and leaves no
                // scanner reserved.
                Assert.Equal(ScanStatus.Canceled, SelectAnswering(manager, null));
                Assert.Equal(1, canceled);
                // CurrentScanner may be null here, so it is checked before IsReserved is called.
                Assert.False(manager.CurrentScanner != null && manager.CurrentScanner.IsReserved());

                Assert.Equal(ScanStatus.Reserved, SelectAnswering(manager, "FolderScan"));
                Assert.Equal(new[] { "FolderScan" }, selected);
                Assert.Equal("FolderScan", manager.CurrentScanner.Name);
            }
            finally
            {
                ScanManager.QuietScannerSelection = true;
            }
        }

        [Fact]
        public void ReserveFailsForAScannerInUseOrNotFound()
        {
            ScanManager manager = OpenWithFeeder();
            // An empty file named in-use in the feeder folder makes FindScanner answer
            // ScannerInUse and raise ReserveScannerFailed with the scanner's name.
            File.WriteAllText(Path.Combine(m_Folder, "feeder", "in-use"), "");
            List<string> failed = new List<string>();
            manager.ReserveScannerFailed += (sender, args) => failed.Add(args.ScannerName);

            Assert.Equal(ScanStatus.ScannerInUse, manager.FindScanner());
            Assert.Equal(new[] { "Stand-in Feeder Scanner" }, failed);
            Assert.False(manager.CurrentScanner != null && manager.CurrentScanner.IsReserved());

            // An unknown preferred name gives NotFound.
            manager.PreferredScannerName = "No Such Scanner";
            Assert.Equal(ScanStatus.NotFound, manager.FindScanner());
        }

        [Fact]
        public void ScannedPageMakesAThumbnailAndClonesWithItsImages()
        {
            ScanManager manager = OpenWithFeeder("1.bmp");
            Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
            manager.ScannerSettings.Sides = Sides.SingleSided;
            Sheet sheet = Assert.Single(ScanAll(manager.CurrentScanner));
            // Saving assigns file names under m_Folder, starting at index 1.
            new ImageSaver(new ImageFileNamer { Folder = m_Folder, Index = 1 }).Save(sheet);
            Page page = sheet.Front;
            // The master file is copied to the output name, so both image files exist before the
            // thumbnail and the clone are made.
            File.Copy(page.MasterImage.Filename, page.OutputImage.Filename);

            Eclipse.Toolkit.Pages.Image thumbnail = page.CreateThumbnail(20, 15);
            Assert.True(thumbnail.IsLoaded);
            // Only upper bounds are checked: the thumbnail must fit inside 20 by 15.
            Assert.True(thumbnail.Bitmap.Width <= 20 && thumbnail.Bitmap.Height <= 15);

            // The clone belongs to no sheet, and its images point back to the clone while the
            // original's images still point to the original. File names are kept, with the master
            // first and the output second.
            Page copy = page.Clone();
            Assert.Null(copy.OfSheet);
            Assert.Same(copy, copy.MasterImage.OfPage);
            Assert.Same(page, page.MasterImage.OfPage);
            Assert.Equal(page.MasterImage.Filename, copy.MasterImage.Filename);
            Assert.Equal(new[] { page.MasterImage.Filename, page.OutputImage.Filename }, copy.Images.Take(2).Select(image => image.Filename));
        }

        [Fact]
        public void FileNamerGivesNamesByItsRules()
        {
            // Worked: Index 7 with Prefix "Scan" gives Scan0007.tif, padded to four digits with
            // tif as the extension. Next adds the Increment of 2, giving 0009.
            ImageFileNamer namer = new ImageFileNamer { Folder = m_Folder, Prefix = "Scan", Increment = 2, Index = 7 };
            Assert.Equal(Path.Combine(m_Folder, "Scan0007.tif"), namer.GetImageFilename());
            namer.Next();
            Assert.Equal(Path.Combine(m_Folder, "Scan0009.tif"), namer.GetImageFilename());

            // Duplex: the side letter alternates and the counter steps on each new front.
            namer.Duplex = true;
            namer.FileExtension = "bmp";
            Assert.Equal(Path.Combine(m_Folder, "Scan0009A.bmp"), namer.GetImageFilename());
            namer.Next();
            // A name passed to GetImageFilename replaces the prefix for that call only; the next
            // call uses Scan again.
            Assert.Equal(Path.Combine(m_Folder, "ScanMaster0009B.bmp"), namer.GetImageFilename("ScanMaster"));
            namer.Next();
            Assert.Equal(Path.Combine(m_Folder, "Scan0011A.bmp"), namer.GetImageFilename());
            namer.Next();
            // Setting Index after the Next that followed 0011A restarts both the number and the
            // side, giving 0001A rather than 0001B.
            namer.Index = 1;
            Assert.Equal(Path.Combine(m_Folder, "Scan0001A.bmp"), namer.GetImageFilename());
        }

        [Fact]
        public void SaverComponentSavesPagesToAFolder()
        {
            ImageFileNamer namer = new ImageFileNamer { Folder = Path.Combine(m_Folder, "out"), Index = 1 };
            Directory.CreateDirectory(namer.Folder);
            // The queue ends with null, which the supplier hands out last to end the flow.
            Queue<object> sheets = new Queue<object>(new object[] { MakeSheet(false), MakeSheet(false), null });
            SourceComponent source = new SourceComponent();
            // Dequeue is the supplier, so sheets leave in the order they were queued.
            source.Supplier.Delegate = sheets.Dequeue;
            Collector collector = new Collector();

            // The saver comes before the collector in the sequence, so collected sheets already
            // carry their saved names.
            Workflow workflow = new Workflow(source, new InputSequence(new ImageSaverComponent(new ImageSaver(namer)), collector));
            workflow.Start();
            // Blocks until the workflow reaches Stopped, after the null has passed through.
            workflow.Wait(ActivityState.Stopped);

            // Only the two master files are on disk. The output and classifier names checked below
            // are set on the page without a file being written for them.
            Assert.Equal(new[] { "ImageMaster0001.tif", "ImageMaster0002.tif" },
                Directory.GetFiles(namer.Folder).Select(Path.GetFileName).OrderBy(name => name));
            Page second = ((Sheet)collector.Items[1]).Front;
            Assert.Equal(Path.Combine(namer.Folder, "Image0002.tif"), second.OutputImage.Filename);
            Assert.Equal(Path.Combine(namer.Folder, "ImageClassifier0002.tif"), second.ClassifierImage.Filename);
            // Reading the saved master back gives the 40-pixel width that MakePage wrote.
            Assert.Equal(40, new Eclipse.Toolkit.Pages.Image(second.MasterImage.Filename).ImageInfo.Width);
            Assert.Null(collector.Items[2]);
        }

        [Fact]
        public void SaverInDuplexGivesAFrontWithoutItsBackNoBackName()
        {
            ImageFileNamer namer = new ImageFileNamer { Folder = m_Folder, Duplex = true, Index = 1 };
            ImageSaver saver = new ImageSaver(namer);

            // The sheet without a back still takes index 1, as 0001A. The duplex sheet then gets
            // 0002A and 0002B, with a single counter step covering both of its sides.
            saver.Save(MakeSheet(false));
            Sheet duplex = MakeSheet(true);
            saver.Save(duplex);

            Assert.True(File.Exists(Path.Combine(m_Folder, "ImageMaster0001A.tif")));
            Assert.Equal(Path.Combine(m_Folder, "ImageMaster0002A.tif"), duplex.Front.MasterImage.Filename);
            Assert.Equal(Path.Combine(m_Folder, "ImageMaster0002B.tif"), duplex.Back.MasterImage.Filename);
        }
    }
}
