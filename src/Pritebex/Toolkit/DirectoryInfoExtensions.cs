/*
 * Creates a directory and any missing ancestors, recursing up to the first existing one or the
 * root, then creating each one on the way back down.
 */
using System.IO;

namespace Pritebex.Toolkit
{
    public static class DirectoryInfoExtensions
    {
        public static void CreateRecursively(this DirectoryInfo dirInfo)
        {
            if (dirInfo.Parent != null && !dirInfo.Exists)
            {
                CreateRecursively(dirInfo.Parent);
            }

            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }
        }
    }
}
