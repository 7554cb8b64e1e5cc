// The scanning library's example: finds and reserves the stand-in scanner, scans a batch of
// sheets (one of them jams, so auto resolve runs), imports a folder, saves the pages and prints
// each page's size, colour and licence mark; then processes the pages (Processing.cs) and runs
// inside the capture host (HostMode.cs). It makes its input images itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Storage;

namespace ScanExample
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms controls and the auto resolve dialogs are used on this thread, which needs
        /// a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main()
        {
            string work = Path.Combine(Path.GetTempPath(), "galtarix-scan-example");
            // The work folder is deleted recursively, so each run starts with no files left from
            // before.
            if (Directory.Exists(work))
                Directory.Delete(work, true);
            string feeder = Path.Combine(work, "feeder");
            string import = Path.Combine(work, "import");
            string output = Path.Combine(work, "output");
            // Three sheets go into the feeder folder and two pages into the import folder, which
            // is why five sheets are expected at the end.
            MakePage(feeder, "sheet1.bmp", 850, 1100, Color.LightYellow);
            MakePage(feeder, "sheet2.jam.bmp", 850, 1100, Color.LightBlue);
            MakePage(feeder, "sheet3.bmp", 1100, 850, Color.White);
            MakePage(import, "letter.bmp", 600, 800, Color.MistyRose);
            MakePage(import, "receipt.bmp", 300, 700, Color.Honeydew);
            Directory.CreateDirectory(output);
            Environment.SetEnvironmentVariable(KPM.FeederVariable, feeder);

            // Dialogs (auto resolve) show on this thread while scanning runs on another.
            Control host = new Control();
            // Creating the handle now binds the control to this thread, which is the one that
            // pumps messages in Scan.
            host.CreateControl();
            ToolkitManager.CurrentControl = host;

            ScanManager.QuietScannerSelection = true;
            ScanManager manager = ScanManager.Open();
            manager.AutoResolveStarted += (sender, args) => Console.WriteLine("  auto resolve: {0} - {1}", args.AutoResolveItem.ErrorCondition, args.AutoResolveItem.ErrorMessage);
            manager.AutoResolveFinished += (sender, args) => Console.WriteLine("  auto resolve finished{0}", args.Canceled ? " (cancelled)" : ", scanning goes on");
            // Every scan error is printed and then cancelled.
            manager.ScanError += (sender, args) => { Console.WriteLine("  scan status {0}: {1}", args.KerrCode, args.Message); args.Cancel = true; };
            manager.SheetAvailable += (sender, args) => Console.WriteLine("  sheet available");

            List<Sheet> sheets = new List<Sheet>();
            try
            {
                manager.PreferredScannerName = "Stand-in Feeder Scanner";
                Console.WriteLine("Scanners found: {0}", string.Join(", ", ScannerReservationUI.FindScanners().ConvertAll(info => info.ScannerName)));
                Console.WriteLine("Reserve {0}: {1}", manager.PreferredScannerName, manager.FindScanner());
                manager.ScannerSettings.BatchMode = true;
                manager.ScannerSettings.Sides = Sides.SingleSided;
                // A paper jam is set to be auto resolved instead of failing the batch.
                manager.ScannerSettings.PaperJamAction = ErrorAction.AutoResolve;
                Console.WriteLine("Scanning a batch:");
                sheets.AddRange(Scan(manager.CurrentScanner));

                // The second source is a folder import from the import folder, reserved under the
                // name FolderScan.
                manager.FolderScan = new FolderScan { Folder = import };
                manager.PreferredScannerName = "FolderScan";
                Console.WriteLine("Reserve {0}: {1}", manager.PreferredScannerName, manager.FindScanner());
                manager.ScannerSettings.BatchMode = true;
                manager.ScannerSettings.Sides = Sides.SingleSided;
                Console.WriteLine("Importing {0}:", import);
                sheets.AddRange(Scan(manager.CurrentScanner));

                // The saver's file numbering starts at 1.
                ImageSaver saver = new ImageSaver(new ImageFileNamer { Folder = output, Index = 1 });
                Console.WriteLine("Pages saved to {0}:", output);
                foreach (Sheet sheet in sheets)
                {
                    foreach (Page page in sheet.Pages)
                    {
                        ImageInfo info = page.MasterImage.ImageInfo;
                        ColorMode colour = page.MasterImage.ColorMode;
                        // Each page is saved as a sheet of its own.
                        saver.Save(new Sheet(page));
                        Console.WriteLine("  {0}: {1} x {2} at {3} dpi, {4}, licence {5}", Path.GetFileName(page.MasterImage.Filename),
                            info.Width, info.Height, info.HorizontalDPI, colour, page.EclipseLicenseLevel);
                    }
                }
            }
            finally
            {
                manager.Close();
                // The current control is cleared before the host control is disposed.
                ToolkitManager.CurrentControl = null;
                host.Dispose();
            }
            Console.WriteLine("Closed: {0} pages.", sheets.Count);
            // A single & runs both stages even when processing fails.
            bool processed = Processing.Run(sheets, work) & HostMode.Run(sheets, work);
            // The exit code is 0 only for 5 sheets (3 scanned and 2 imported) and both stages
            // passing.
            return sheets.Count == 5 && processed ? 0 : 1;
        }

        /// <summary>Starts the reserved source and takes its sheets on another thread.</summary>
        private static List<Sheet> Scan(ScannerSource source)
        {
            // The worker thread fills this list, and it is returned only after Join shows that the
            // thread has ended.
            List<Sheet> sheets = new List<Sheet>();
            Thread scan = new Thread(() =>
            {
                source.Start();
                // Takes sheets until GetSheet returns null.
                for (Sheet sheet = source.GetSheet(); sheet != null; sheet = source.GetSheet())
                    sheets.Add(sheet);
            });
            scan.Start();
            // Joins in 20 ms steps, processing window messages between them so that dialogs and
            // controls on this thread stay responsive while the worker scans.
            while (!scan.Join(20))
                Application.DoEvents();
            return sheets;
        }

        /// <summary>
        /// Fills a bitmap with the paper colour, draws the file name at (40, 40) and a border 20
        /// pixels in, and saves it as BMP; for 850 x 1100 the border is 810 x 1060, starting at
        /// (20, 20).
        /// </summary>
        private static void MakePage(string folder, string name, int width, int height, Color paper)
        {
            Directory.CreateDirectory(folder);
            using (Bitmap page = new Bitmap(width, height))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(paper);
                    graphics.DrawString(name, SystemFonts.DefaultFont, Brushes.Black, 40, 40);
                    graphics.DrawRectangle(Pens.Black, 20, 20, width - 40, height - 40);
                }
                page.Save(Path.Combine(folder, name), System.Drawing.Imaging.ImageFormat.Bmp);
            }
        }
    }
}
