using System;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    /// <summary>
    /// Saves the master image of each page of a sheet to the file its ImageFileNamer names, and
    /// names the output and classifier images that image processing writes for the page, as the
    /// rescan does with its fixed names. The namer then steps to the next page.
    /// </summary>
    public class ImageSaver
    {
        private ImageFileNamer m_Namer;

        public ImageSaver(ImageFileNamer namer)
        {
            m_Namer = namer;
        }

        public ImageFileNamer Namer
        {
            get
            {
                return m_Namer;
            }
        }

        public void Save(Sheet sheet)
        {
            foreach (Page page in sheet.Pages)
            {
                // In duplex mode a sheet may come without its back; stepping until the namer is
                // on the page's side keeps a front from taking the back name of the sheet before.
                if (m_Namer.Duplex && m_Namer.PageType != page.TypeOf)
                {
                    m_Namer.Next();
                }

                Image master = page.MasterImage;
                master.Filename = m_Namer.GetImageFilename(m_Namer.Prefix + "Master");
                master.Save();
                master.DeleteData();

                page.OutputImage = new Image();
                page.OutputImage.Filename = m_Namer.GetImageFilename();
                page.ClassifierImage = new Image();
                page.ClassifierImage.Filename = m_Namer.GetImageFilename(m_Namer.Prefix + "Classifier");

                m_Namer.Next();
            }
        }
    }
}
