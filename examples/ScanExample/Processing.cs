// The example's processing step: each scanned page goes through the processing server (the
// stand-in VrsServer.exe that VRS starts from the host folder named in the host configuration)
// and its results are printed; then a batch is cancelled, and a server that exits while it holds
// a sheet is shown as the library reports it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;

namespace ScanExample
{
    internal static class Processing
    {
        public static bool Run(List<Sheet> sheets, string work)
        {
            // The servers started now classify pages with the auto-profile data of this folder.
            Environment.SetEnvironmentVariable("GALTARIX_AUTOPROFILE_FOLDER", Path.Combine(work, "autoprofile"));
            VRS vrs = VRS.Instance;
            int processed = 0;
            Console.WriteLine("Processing the pages:");
            foreach (Sheet sheet in sheets)
            {
                foreach (Page page in sheet.Pages)
                {
                    if (page.VrsCmdSettings == null)
                        page.VrsCmdSettings = new VrsCmdSettings();
                }
                vrs.ProcessSheet(sheet);
                foreach (Page page in sheet.Pages)
                {
                    VrsResults results = page.VrsResults;
                    Console.WriteLine("  {0}: {1} x {2}, {3}{4}{5} -> {6}", Path.GetFileName(page.MasterImage.Filename), results.ImageWidth,
                        results.ImageHeight, results.ColorMode, results.ColorDetectIsColor ? ", coloured" : ", no colour",
                        results.IsBlank ? ", blank" : "", Path.GetFileName(page.OutputImage.Pathname));
                    if (File.Exists(page.OutputImage.Pathname))
                        processed++;
                }
            }

            // A batch sent at once and cancelled: what no server has taken yet stops.
            List<Sheet> batch = new List<Sheet>();
            for (int i = 0; i <= 2 * ToolkitManager.VrsProcessorCount; i++)
                batch.Add(Copy(sheets[i % sheets.Count].Pages[0], Path.Combine(work, "cancelled")));
            foreach (Sheet sheet in batch)
                vrs.SendSheet(sheet);
            vrs.CancelSheetsQueuedForProcessing();
            int cancelled = 0;
            foreach (Sheet sheet in batch)
            {
                vrs.ReceiveResponse(sheet);
                if (sheet.ProcessingCancelled)
                    cancelled++;
            }
            Console.WriteLine("Batch of {0} sheets cancelled: {1} stopped, {2} processed.", batch.Count, cancelled, batch.Count - cancelled);

            // The server ends while it holds a sheet: the library starts another, and the sheet is
            // reported with the status it was given.
            Sheet held = Copy(sheets[0].Pages[0], Path.Combine(work, "exited"));
            vrs.SendSheet(held);
            foreach (Process process in Process.GetProcesses())
            {
                if (vrs.IsActiveVrsServer(process.Id))
                {
                    Console.WriteLine("Processing server {0} ends.", process.Id);
                    process.Kill();
                }
            }
            vrs.ReceiveResponse(held);
            Page heldPage = held.Front;
            Console.WriteLine(heldPage.Status != 0 ? "  its sheet: status {0}, {1}" : "  its sheet was done before it ended", heldPage.Status, heldPage.StatusMessage);
            return processed > 0 && cancelled > 0;
        }

        /// <summary>A sheet of a new page made from the page's master image.</summary>
        private static Sheet Copy(Page page, string folder)
        {
            Directory.CreateDirectory(folder);
            string name = Path.Combine(folder, Guid.NewGuid().ToString("N"));
            Page copy = new Page(new Image(page.MasterImage.Filename), Page.ImageType.Master);
            copy.OutputImage = new Image { Filename = name + ".tif" };
            copy.ClassifierImage = new Image { Filename = name + "-classifier.tif" };
            copy.VrsCmdSettings = new VrsCmdSettings();
            return new Sheet(copy);
        }
    }
}
