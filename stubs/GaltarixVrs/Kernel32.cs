// Stand-in for the maker's platform-call library (GaltarixVrs.PInvoke.Windows.Kernel32): the
// Windows short/long path calls the scanning library uses. They are declarations of the Windows
// API; elsewhere GaltarixVrs.StandIn.dll.config sends them to kernel32.c, built by build.sh.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GaltarixVrs.PInvoke.Windows
{
    public static class Kernel32
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern UInt32 GetShortPathName(string longPath, StringBuilder shortPath, UInt32 bufferSize);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern UInt32 GetLongPathName(string shortPath, StringBuilder longPath, UInt32 bufferSize);
    }
}
