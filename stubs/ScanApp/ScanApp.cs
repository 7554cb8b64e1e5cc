// Stand-in for the maker's scan and image conversion program (ScanAppName), which the Toolkit
// starts to convert the pages of a received fax:
//   /Task 8 /InFile "<prefix>" /Dir "<folder>" /NumInFiles <n> /OutFile "<prefix>.<type>" /MfpDtf 1 /OutType <format> ...
// Each input file <folder><prefix><i> (i = 1..n) is a page as the device stand-in sends it,
// <FaxPage><Data>base64 image</Data></FaxPage>. The format is /OutType, else the extension of
// /OutFile. The one format it writes is pdf: one page per image, each image embedded as JPEG.
// Any other format exits with 2, a bad page with 1.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;

namespace ScanApp.StandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i + 1 < args.Length; i += 2)
                options[args[i].TrimStart('/')] = args[i + 1];

            string dir = options["Dir"], prefix = options["InFile"];
            string outFile = Path.Combine(dir, options["OutFile"]);
            string format = options.ContainsKey("OutType") ? options["OutType"] : Path.GetExtension(outFile).TrimStart('.');
            if (!string.Equals(format, "pdf", StringComparison.OrdinalIgnoreCase))
                return 2;
            int pages = int.Parse(options["NumInFiles"]);
            try
            {
                List<Bitmap> images = new List<Bitmap>();
                for (int i = 1; i <= pages; i++)
                {
                    XmlDocument page = new XmlDocument();
                    page.Load(Path.Combine(dir, prefix + i));
                    byte[] data = Convert.FromBase64String(page.SelectSingleNode("//Data").InnerText);
                    using (Image source = Image.FromStream(new MemoryStream(data)))
                    {
                        Bitmap rgb = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
                        using (Graphics g = Graphics.FromImage(rgb))
                            g.DrawImage(source, 0, 0, source.Width, source.Height);
                        images.Add(rgb);
                    }
                }
                WritePdf(outFile, images);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("scan: " + e.Message);
                return 1;
            }
        }

        private static void WritePdf(string fileName, List<Bitmap> images)
        {
            using (FileStream file = new FileStream(fileName, FileMode.Create))
            {
                List<long> offsets = new List<long>();
                Action<string> write = text => { byte[] b = Encoding.ASCII.GetBytes(text); file.Write(b, 0, b.Length); };
                Action<int> start = id => { offsets.Add(file.Position); write(id + " 0 obj\n"); };

                write("%PDF-1.4\n");
                StringBuilder kids = new StringBuilder();
                for (int i = 0; i < images.Count; i++)
                    kids.Append(3 + 3 * i).Append(" 0 R ");
                start(1);
                write("<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
                start(2);
                write("<< /Type /Pages /Kids [" + kids + "] /Count " + images.Count + " >>\nendobj\n");
                for (int i = 0; i < images.Count; i++)
                {
                    int page = 3 + 3 * i, content = page + 1, image = page + 2;
                    int w = images[i].Width, h = images[i].Height;
                    MemoryStream jpeg = new MemoryStream();
                    images[i].Save(jpeg, ImageFormat.Jpeg);
                    string draw = "q " + w + " 0 0 " + h + " 0 0 cm /Im0 Do Q";

                    start(page);
                    write("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + w + " " + h + "] /Contents " + content + " 0 R /Resources << /XObject << /Im0 " + image + " 0 R >> >> >>\nendobj\n");
                    start(content);
                    write("<< /Length " + draw.Length + " >>\nstream\n" + draw + "\nendstream\nendobj\n");
                    start(image);
                    write("<< /Type /XObject /Subtype /Image /Width " + w + " /Height " + h + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + jpeg.Length + " >>\nstream\n");
                    jpeg.WriteTo(file);
                    write("\nendstream\nendobj\n");
                }
                long xref = file.Position;
                write("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long offset in offsets)
                    write(offset.ToString("D10") + " 00000 n \n");
                write("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            }
        }
    }
}
