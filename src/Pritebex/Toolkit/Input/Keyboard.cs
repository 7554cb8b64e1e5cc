using System;
using Pritebex.Win32;

namespace Pritebex.Toolkit.Input
{
    /// <summary>
    /// Virtual-key codes of the keys that Keyboard presses.
    /// </summary>
    public enum Key : byte
    {
        Menu = 0x12
    }

    /// <summary>
    /// Simulates key presses through the Windows input queue.
    /// </summary>
    public static class Keyboard
    {
        /// <summary>
        /// Presses the key down; disposing the result releases it.
        /// </summary>
        public static IDisposable Press(Key key)
        {
            SafeNativeMethods.keybd_event((byte)key, 0, 0, UIntPtr.Zero);
            return new KeyRelease(key);
        }

        private sealed class KeyRelease : IDisposable
        {
            private readonly Key _key;
            private bool _released;

            public KeyRelease(Key key)
            {
                _key = key;
            }

            public void Dispose()
            {
                if (!_released)
                {
                    _released = true;
                    SafeNativeMethods.keybd_event((byte)_key, 0, SafeNativeMethods.KEYEVENTF_KEYUP, UIntPtr.Zero);
                }
            }
        }
    }
}
