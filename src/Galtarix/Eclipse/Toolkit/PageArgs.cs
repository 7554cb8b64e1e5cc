using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// argument for check the page
    /// </summary>
    public class PageArgs : EventArgs
    {
        /// <summary>
        /// Page variable.
        /// </summary>
        public Eclipse.Toolkit.Pages.Page Page;

        /// <summary>
        /// class constructor takes a Galtarix.Eclipse.Toolkit.Pages.Page argument
        /// </summary>
        /// <param name="page">Galtarix.Eclipse.Toolkit.Pages</param>
        public PageArgs(Eclipse.Toolkit.Pages.Page page)
        {
            // The page is stored as given; no null check is made.
            Page = page;
        }
    }
}
