using System;
using Galtarix.Eclipse.Toolkit.Workflows;
using System.Drawing.Imaging;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    /// <summary>
    /// This workflow component saves pages to disk in TIFF format.  The name of
    /// the disk file is created using a prefix and an index that is incremented after every page
    /// is saved to the file.  
    /// </summary>
    public class ImageSaverComponent : InputOutput
    {
        private uint                        m_StartIndex            = 0;
        private ImageSaver                  m_Saver                 = null;
        public ImageSaverComponent(ImageSaver saver)
        {
            Name = "ImageSaverComponent";
            
            m_Saver = saver;
            
            // Keep a copy of the starting index incase we are being started for the second or more time.
            m_StartIndex = m_Saver.Namer.Index;

            // Setup our input delegate.
            Input.Delegate = new InputDelegate(SaveImage);
            Input.Name = "SaveImage";
        }
        private void SaveImage(object obj)
        {
            if (obj != null)
            {
                // A non-null input must be a Sheet; any other type throws an InvalidCastException
                // here.
                m_Saver.Save((Sheet)obj);
            }
            else
            {
                // A null input marks the end of the stream. It stops the workflow timer and this
                // component, and the null is still forwarded so later components see the end too.
                Workflow.StopTimer();
                LocalState = Galtarix.Eclipse.Toolkit.Workflows.ActivityState.Stopped;
            }
            Output.Put(obj);
        }
        protected override void OnStart()
        {
            // Reset our file namer back to the starting value.
            m_Saver.Namer.Index = m_StartIndex;
            
            base.OnStart();
        }
    }
}
