/*
 * Drives image processing end to end against real server processes. Each test draws bitmaps into a
 * per-test temp folder, wraps them in pages and sheets, and sends them through VRS, the scan
 * manager or the auto-profile classifier workflow, then checks the measured results and output
 * files. The constructor points the configuration and auto-profile environment variables at those
 * folders and pins one server with a 30-second timeout. Dispose restores the timeout, clears the
 * two variables and deletes the folders. Servers are found through /proc by their command line and
 * frozen or resumed with kill -STOP and -CONT. SendHeldSheet uses that to leave one sheet with a
 * frozen server, so later sheets stay queued for the cancellation and injected-response tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;
using Xunit;
using Image = Galtarix.Eclipse.Toolkit.Pages.Image;
using ImageFormat = System.Drawing.Imaging.ImageFormat;

namespace Galtarix.Tests
{
    /// <summary>
    /// Image processing through the processing server: the stand-in VrsServer.exe, started by VRS
    /// from the host folder that the configuration names (stubs/VrsServer).
    /// </summary>
    public class VrsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own GUID-named folder
        /// for bitmaps, outputs and host.cfg. Dispose deletes it whole.
        /// </summary>
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "galtarix-vrs-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body lowers the global timeout, so this
        /// holds the earlier value for Dispose to put back.
        /// </summary>
        private readonly int m_Timeout = ToolkitManager.ImageProcessorTimeout;

        /// <summary>
        /// The auto-profile data of this run: the servers, which live as long as the run, read the
        /// folder named when they started.
        /// </summary>
        private static readonly string s_AutoProfile = Path.Combine(Path.GetTempPath(), "galtarix-autoprofile-" + Process.GetCurrentProcess().Id);

        /// <summary>
        /// Everything set here is process-wide static state: the configuration file, two
        /// environment variables and toolkit statics. It must all be in place before the test body
        /// first touches VRS.
        /// </summary>
        public VrsTests()
        {
            Directory.CreateDirectory(m_Folder);
            // The folder four levels above the test assembly's directory is taken as the root that
            // holds stubs/VrsServer.
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(VrsTests).Assembly.Location), "../../../.."));
            string config = Path.Combine(m_Folder, "host.cfg");
            // The file holds a single line: a registry-style key path and, after the pipe, Path=
            // naming the server host folder. The file is handed to the toolkit through
            // KFXCONFIGIO_FILE below.
            File.WriteAllText(config, @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor|Path=" + Path.Combine(root, "stubs", "VrsServer"));
            // VRS names the server by a Windows path; where it is not found VRS shows a box that
            // no one answers here, so the test stops first (build.sh sets MONO_IOMAP=all).
            Assert.True(File.Exists(Path.Combine(root, "stubs", "VrsServer", "bin\\VrsServer.exe")), "VrsServer.exe not found: build it, and run with MONO_IOMAP=all");
            Environment.SetEnvironmentVariable("KFXCONFIGIO_FILE", config);
            // This folder is shared by every test of this process, unlike m_Folder. Dispose
            // deletes it after each test, so the auto-profile tests start with no saved settings.
            Environment.SetEnvironmentVariable("GALTARIX_AUTOPROFILE_FOLDER", s_AutoProfile);
            // One processor and one instance keep ServerIds() down to a single process. The
            // cancellation test relies on that when it asserts a single replacement server.
            ToolkitManager.VrsProcessorCount = 1;
            VRS.LimitOneInstance = true;
            // A sheet takes the stand-in well under a second; a response that never comes (a
            // server that cannot start) fails the test after this many seconds, not five minutes.
            ToolkitManager.ImageProcessorTimeout = 30;
        }

        public void Dispose()
        {
            // A server a failed test left stopped goes on, so it can see its host go and end.
            foreach (int server in ServerIds())
                Process.Start("kill", "-CONT " + server).WaitForExit();
            // Puts back the value saved in m_Timeout before the constructor changed it.
            ToolkitManager.ImageProcessorTimeout = m_Timeout;
            Environment.SetEnvironmentVariable("KFXCONFIGIO_FILE", null);
            Environment.SetEnvironmentVariable("GALTARIX_AUTOPROFILE_FOLDER", null);
            // The delete is recursive because the scan test adds a feeder subfolder.
            Directory.Delete(m_Folder, true);
            // The folder exists only once a test has written auto-profile data, hence the check
            // before deleting.
            if (Directory.Exists(s_AutoProfile))
                Directory.Delete(s_AutoProfile, true);
        }

        /// <summary>A page whose master image is the file, with its output and classifier names.</summary>
        private Page MakePage(string input, bool load = true)
        {
            // Output and classifier names come from the input's base name, so front.bmp gives
            // front-out.tif and front-class.tif in m_Folder. Two inputs with the same base name
            // therefore share those files.
            string name = Path.GetFileNameWithoutExtension(input);
            Page page = new Page(load ? new Image(input) : new Image { Filename = input }, Page.ImageType.Master);
            page.OutputImage = new Image { Filename = Path.Combine(m_Folder, name + "-out.tif") };
            page.ClassifierImage = new Image { Filename = Path.Combine(m_Folder, name + "-class.tif") };
            // Each page starts with fresh default command settings; the classifier test later
            // changes and clones them.
            page.VrsCmdSettings = new VrsCmdSettings();
            return page;
        }

        /// <summary>
        /// Paints a white width×height canvas, lets the callback draw on it, saves it to m_Folder
        /// and returns the path. An empty callback gives an all-white image, which the tests expect
        /// to be reported blank.
        /// </summary>
        private string MakeImage(string name, int width, int height, Action<Graphics> draw)
        {
            string file = Path.Combine(m_Folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    draw(graphics);
                }
                // The image is saved as BMP whatever extension the name carries.
                bitmap.Save(file, ImageFormat.Bmp);
            }
            return file;
        }

        /// <summary>
        /// A sheet that the server takes and then holds: the server is stopped while it waits for
        /// a sheet, so it takes this one and processes none after it.
        /// </summary>
        private Sheet SendHeldSheet(VRS vrs)
        {
            // Once a sheet is processed the server is back waiting for the next; one stopped
            // before it was back waiting takes no sheet, and then the try is made again.
            System.Reflection.BindingFlags field = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // Reflection reaches VrsQueue's private lock and its map from sheet serial number to
            // server. The loop reads the map under that same lock to see when a server has claimed
            // the held sheet.
            object queueLock = typeof(VrsQueue).GetField("m_Lock", field).GetValue(VrsQueue.Instance);
            IDictionary<ulong, int> taken = (IDictionary<ulong, int>)typeof(VrsQueue).GetField("m_TakenBy", field).GetValue(VrsQueue.Instance);
            // At most three attempts: after a third miss the assert below fails the test.
            for (int attempt = 1; ; attempt++)
            {
                // A full round trip first ensures a server is running and has gone back to
                // waiting. The half-second sleep gives it time to get there before it is frozen.
                vrs.ProcessSheet(new Sheet(MakePage(MakeImage("first.bmp", 40, 30, g => { }))));
                System.Threading.Thread.Sleep(500);
                foreach (int server in ServerIds())
                    Process.Start("kill", "-STOP " + server).WaitForExit();
                Sheet sheet = new Sheet(MakePage(MakeImage("held.bmp", 40, 30, g => { })));
                vrs.SendSheet(sheet);
                // Polls for up to five seconds (50 × 100 ms) for the frozen server to appear as
                // the taker of this sheet.
                for (int wait = 0; wait < 50; wait++)
                {
                    lock (queueLock)
                        if (taken.ContainsKey(sheet.SerialNumber))
                            return sheet;
                    System.Threading.Thread.Sleep(100);
                }
                Assert.True(attempt < 3, "the stopped server took no sheet");
                // On a miss, the servers are resumed and the sheet's response is collected, so
                // nothing is left pending before the next attempt.
                foreach (int server in ServerIds())
                    Process.Start("kill", "-CONT " + server).WaitForExit();
                vrs.ReceiveResponse(sheet);
            }
        }

        /// <summary>The running stand-in servers of this process.</summary>
        private static int[] ServerIds()
        {
            // The surrounding spaces make the process id match as a whole argument right after
            // VrsServer.exe, so pid 12 does not match 123. Because /proc cmdline ends in a NUL,
            // which becomes a space, an id that is the last argument still matches.
            string me = " " + Process.GetCurrentProcess().Id + " ";
            // Only the all-digit entries of /proc are processes.
            return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit)).Where(d =>
            {
                // A process can end between listing and reading, or be unreadable; either case
                // counts as not a server.
                try { return File.ReadAllText("/proc/" + d + "/cmdline").Replace('\0', ' ').Contains("VrsServer.exe" + me); }
                catch (IOException) { return false; }
                catch (UnauthorizedAccessException) { return false; }
            }).Select(int.Parse).ToArray();
        }

        [Fact]
        public void ProcessedSheetComesBackWithMeasuredResultsAndOutputImages()
        {
            // A red rectangle makes the front colour and not blank, while the empty back is
            // expected to be blank and not colour.
            Page front = MakePage(MakeImage("front.bmp", 120, 80, g => g.FillRectangle(Brushes.Red, 10, 10, 60, 40)));
            Page back = MakePage(MakeImage("back.bmp", 100, 60, g => { }));
            Sheet sheet = new Sheet(front, back);

            // The results are read as soon as the call returns, so ProcessSheet covers the whole
            // send-and-receive round trip.
            VRS.Instance.ProcessSheet(sheet);

            // The sizes come back exactly as drawn for each side, 120×80 and 100×60.
            Assert.Equal(new[] { 120, 80, 100, 60 }, new[] { front.VrsResults.ImageWidth, front.VrsResults.ImageHeight, back.VrsResults.ImageWidth, back.VrsResults.ImageHeight });
            Assert.Equal(ColorMode.Color, front.VrsResults.ColorMode);
            Assert.True(front.VrsResults.ColorDetectIsColor);
            Assert.False(front.VrsResults.IsBlank);
            Assert.False(back.VrsResults.ColorDetectIsColor);
            Assert.True(back.VrsResults.IsBlank);
            Assert.True(File.Exists(front.OutputImage.Pathname) && File.Exists(back.OutputImage.Pathname));
            Assert.Equal(120, front.OutputImage.ImageInfo.Width);
            Assert.Equal(0, front.Status);
        }

        [Fact]
        public void ScanSendsEachSheetThroughProcessing()
        {
            // Two images are placed in a feeder folder, a blue-marked one and an empty one. The
            // folder is handed to the named scanner through KPM.FeederVariable.
            string feeder = Path.Combine(m_Folder, "feeder");
            Directory.CreateDirectory(feeder);
            File.Move(MakeImage("1.bmp", 60, 40, g => g.FillRectangle(Brushes.Blue, 5, 5, 20, 20)), Path.Combine(feeder, "1.bmp"));
            File.Move(MakeImage("2.bmp", 60, 40, g => { }), Path.Combine(feeder, "2.bmp"));
            Environment.SetEnvironmentVariable(KPM.FeederVariable, feeder);
            ScanManager.QuietScannerSelection = true;
            ScanManager manager = ScanManager.Open();
            try
            {
                manager.PreferredScannerName = "Stand-in Feeder Scanner";
                // FindScanner has to report Reserved for the preferred scanner before the batch is
                // started.
                Assert.Equal(ScanStatus.Reserved, manager.FindScanner());
                Collector collector = new Collector();
                manager.ScanProcessor = collector;
                // The end of the batch (null) reaches the collector after the last sheet.
                System.Threading.ManualResetEvent ended = new System.Threading.ManualResetEvent(false);
                // This replaces the delegate set in Collector's constructor, still recording every
                // item, so that the null end marker also signals the event.
                collector.Input.Delegate = item => { collector.Items.Add(item); if (item == null) ended.Set(); };

                Assert.Equal(ScanStatus.ScanStarted, manager.StartScanBatchSilent());
                // Waits up to a minute for the end marker; a timeout fails the test instead of
                // hanging it.
                Assert.True(ended.WaitOne(60000));

                // OfType keeps only sheets, dropping the null marker. The assertions expect the
                // sheets in feeder order, 1.bmp first.
                Page[] pages = collector.Items.OfType<Sheet>().Select(sheet => sheet.Front).ToArray();
                Assert.Equal(2, pages.Length);
                Assert.True(pages[0].VrsResults.ColorDetectIsColor && !pages[0].VrsResults.IsBlank);
                Assert.True(pages[1].VrsResults.IsBlank);
                Assert.All(pages, page => Assert.True(File.Exists(page.OutputImage.Pathname)));
            }
            finally
            {
                // Closing and clearing happen even on failure, since the environment variable is
                // process-wide and later tests would see it.
                manager.Close();
                Environment.SetEnvironmentVariable(KPM.FeederVariable, null);
            }
        }

        [Fact]
        public void ResultsXmlIsReadIntoThePagesResults()
        {
            VRS vrs = VRS.Instance;
            // With the only server frozen on the held sheet, the next sheet stays queued, so it
            // receives the response injected below.
            Sheet held = SendHeldSheet(vrs);
            Page page = MakePage(MakeImage("coded.bmp", 40, 30, g => { }));
            Sheet sheet = new Sheet(page);
            vrs.SendSheet(sheet);
            // A hand-written response is pushed through the queue under the queued sheet's serial
            // number, as a server's would be. The assertions pin how each raw field is read:
            // SkewAngleDetected 150 becomes 1.5, and one sample of one bit gives ColorMode.BW.
            VrsQueue.Instance.SendResponse(new VrsResponse(
                "<VRS_results><page id='1'><ImageWidth>40</ImageWidth><ImageLength>30</ImageLength>" +
                "<ImageSamplesPerPixel>1</ImageSamplesPerPixel><ImageBitsPerSample>1</ImageBitsPerSample>" +
                "<patchcode>2</patchcode><patchorient>4</patchorient><FinalRotation>4</FinalRotation>" +
                "<SkewAngleDetected>150</SkewAngleDetected><barcodenumfound>1</barcodenumfound><pageisblank>1</pageisblank>" +
                "<barcode index='0'><text>A-17</text> <type>2</type> <xpos>12</xpos> <ypos>9</ypos> <direction>8</direction></barcode>" +
                "</page></VRS_results>", 0) { SheetSerialNumber = sheet.SerialNumber }, 0);
            vrs.ReceiveResponse(sheet);

            VrsResults results = page.VrsResults;
            Assert.Equal((PatchCodeType)2, results.PatchCode);
            Assert.Equal(Orientation.Left, results.PatchCodeOrientation);
            Assert.Equal(Rotation.Rotate_180, results.Rotation);
            Assert.Equal(1.5, results.SkewAngleDetected);
            Assert.Equal(ColorMode.BW, results.ColorMode);
            Assert.True(results.IsBlank);
            BarcodeDetected barcode = Assert.Single(results.BarcodesDetected);
            Assert.Equal("A-17", barcode.Value);
            Assert.Equal((BarcodeTypeFlags)2, barcode.BarcodeType);
            Assert.Equal(new[] { 12, 9 }, new[] { barcode.X, barcode.Y });
            Assert.Equal(Orientation.Right, barcode.Direction);

            // Killing the frozen server lets a response for the held sheet arrive, so
            // ReceiveResponse returns and no sheet is left pending for the next test.
            foreach (int server in ServerIds())
                Process.GetProcessById(server).Kill();
            vrs.ReceiveResponse(held);
        }

        [Fact]
        public void CancelledSheetsStopAndTheSheetOfAnExitedServerFails()
        {
            VRS vrs = VRS.Instance;
            Sheet held = SendHeldSheet(vrs);
            Sheet[] waiting = { new Sheet(MakePage(MakeImage("a.bmp", 40, 30, g => { }))), new Sheet(MakePage(MakeImage("b.bmp", 40, 30, g => { }))) };
            foreach (Sheet sheet in waiting)
                vrs.SendSheet(sheet);

            // Only the two waiting sheets are queued. The held sheet is already with the frozen
            // server and ends later with ServerExitedStatus, not as cancelled.
            vrs.CancelSheetsQueuedForProcessing();
            foreach (Sheet sheet in waiting)
            {
                // Each cancelled sheet still gets a response, flagged as cancelled and carrying no
                // results.
                vrs.ReceiveResponse(sheet);
                Assert.True(sheet.ProcessingCancelled);
                Assert.Null(sheet.Front.VrsResults);
            }

            // The ids are kept so the test can check afterwards that the replacement is a new
            // process.
            int[] servers = ServerIds();
            foreach (int server in servers)
                Process.GetProcessById(server).Kill();
            vrs.ReceiveResponse(held);
            Page page = held.Front;
            Assert.Equal(VrsQueue.ServerExitedStatus, page.Status);
            Assert.Equal(ToolkitManager.StatusToErrorText(VrsQueue.ServerExitedStatus), page.StatusMessage);
            // The failed page still has an output file and results. The test expects a width of
            // 1750 there, not the 40 of the held image.
            Assert.True(File.Exists(page.OutputImage.Pathname));
            Assert.Equal(1750, page.VrsResults.ImageWidth);
            // The server that exited was replaced.
            Assert.Single(ServerIds());
            Assert.DoesNotContain(ServerIds()[0], servers);
        }

        /// <summary>The end of a flow: keeps the sheets that reach it.</summary>
        private class Collector : Component, IInput
        {
            /// <summary>
            /// Public so tests can read what arrived; the input delegate fills it, and tests may
            /// replace that delegate.
            /// </summary>
            public readonly List<object> Items = new List<object>();

            public Collector()
            {
                // The connector is given its owning component. Its default delegate appends every
                // item, the null end marker included.
                Input = new InputConnector(this);
                Input.Delegate = Items.Add;
            }

            public InputConnector Input { get; private set; }
        }

        [Fact]
        public void AutoProfileSettingsAreSavedRetrainedAndCleared()
        {
            // Starts from no saved settings because Dispose deletes the auto-profile folder, so
            // auto-profiling is off at first.
            AutoProfileConfig config = new AutoProfileConfig();
            config.load();
            Assert.False(config.AutoProfileEnable);
            config.AutoProfileEnable = true;
            config.TrainEnable = true;
            Assert.Equal(AutoProfileConfig.Errors.SUCCESS, config.save());

            AutoProfileConfig again = new AutoProfileConfig();
            again.load();
            Assert.True(again.AutoProfileEnable && again.TrainEnable);
            // One class folder, Forms, holding one half-black image under the training root is
            // what retrain learns from.
            string forms = Directory.CreateDirectory(Path.Combine(again.TrainRootFolder, "Forms")).FullName;
            File.Move(MakeImage("form.bmp", 40, 30, g => g.FillRectangle(Brushes.Black, 0, 0, 20, 30)), Path.Combine(forms, "form.bmp"));
            Assert.Equal(AutoProfileConfig.Errors.SUCCESS, again.retrain());
            // retrain writes classifier.dat into ProjectFolder, and for this sample the file
            // begins with "Forms 0.5".
            Assert.StartsWith("Forms 0.5", File.ReadAllText(Path.Combine(again.ProjectFolder, "classifier.dat")));

            // removeAllData has to empty the project folder and remove every class folder under
            // the training root.
            Assert.Equal(AutoProfileConfig.Errors.SUCCESS, again.removeAllData());
            Assert.Empty(Directory.GetFiles(again.ProjectFolder));
            Assert.Empty(Directory.GetDirectories(again.TrainRootFolder));
        }

        [Fact]
        public void ClassifiedPagesTakeTheProfileOfTheirClassOrKeepTheirOwn()
        {
            AutoProfileConfig config = new AutoProfileConfig();
            config.load();
            // Trains a single class, Colour, from an all-red sample, then gives that class a
            // profile file that turns auto-brightness on.
            string colour = Directory.CreateDirectory(Path.Combine(config.TrainRootFolder, "Colour")).FullName;
            File.Move(MakeImage("sample.bmp", 40, 30, g => g.FillRectangle(Brushes.Red, 0, 0, 40, 30)), Path.Combine(colour, "sample.bmp"));
            config.retrain();
            File.WriteAllText(Path.Combine(config.ProjectFolder, "Colour.cps"), "AutoBrightnessEnable=1\n");

            Page red = MakePage(MakeImage("red.bmp", 50, 40, g => g.FillRectangle(Brushes.Red, 0, 0, 50, 36)));
            Page plain = MakePage(MakeImage("plain.bmp", 50, 40, g => { }));
            // red must score above 200 and take the Colour profile. plain, with its threshold
            // raised to 255, is expected to stay unrecognised and keep AutoBrightness 0.
            plain.VrsCmdSettings.AutoProfileConfidenceThreshold = 255;
            Queue<object> sheets = new Queue<object>();
            foreach (Page page in new[] { red, plain })
            {
                // Processed first, then sent to be classified.
                Sheet sheet = new Sheet(page);
                VRS.Instance.ProcessSheet(sheet);
                // After processing, each page is marked for classification and given a copy of its
                // settings as they stood at this point.
                page.AutoProfileStateOf = Page.AutoProfileState.Classify;
                page.OriginalVrsCmdSettings = page.VrsCmdSettings.Clone();
                sheets.Enqueue(sheet);
            }
            // The null end marker stops the workflow once both sheets have passed.
            sheets.Enqueue(null);
            SourceComponent source = new SourceComponent();
            source.Supplier.Delegate = sheets.Dequeue;
            Collector collector = new Collector();
            // Data flows from the source through the classifier to the collector. Wait returns
            // once the end marker has stopped the workflow.
            Workflow workflow = new Workflow(source, new InputSequence(new AutoProfileClassifierComponent(VRS.Instance), collector));
            workflow.Start();
            workflow.Wait(ActivityState.Stopped);

            Assert.Equal("Colour", red.ClassifierClassName);
            Assert.True(red.ClassifierScore > 200);
            Assert.Equal(1, red.VrsCmdSettings.AutoBrightness);
            Assert.Equal("!recognized", plain.ClassifierClassName);
            Assert.Equal(0, plain.VrsCmdSettings.AutoBrightness);
            // Once classified, the page is back in the Default state.
            Assert.Equal(Page.AutoProfileState.Default, red.AutoProfileStateOf);
        }
    }
}
