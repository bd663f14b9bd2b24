// Binding of the stand-in advert control (dorretro.c) for the DorreTro example and the tests.
using System;
using System.Runtime.InteropServices;

namespace DorreTro.Stubs
{
    public class DorreTroControl
    {
        [DllImport("libdorretro.so")] private static extern IntPtr DorreTro_CreateControl();
        [DllImport("libdorretro.so")] private static extern int DorreTro_Raise(IntPtr control, int eventIndex, ref short key);
        [DllImport("libdorretro.so")] private static extern int DorreTro_AdvisedCount(IntPtr control);
        [DllImport("libdorretro.so")] private static extern int DorreTro_LivePoints(IntPtr control, out int made);

        private readonly IntPtr handle;

        /// <summary>The control as the runtime sees it: a COM object.</summary>
        public readonly object Com;

        public DorreTroControl()
        {
            handle = DorreTro_CreateControl();
            Com = Marshal.GetObjectForIUnknown(handle);
        }

        /// <summary>Raises event 0..7 (OnActivate … OnPaint) on every advised sink.</summary>
        public int Raise(int eventIndex, ref short key)
        {
            return DorreTro_Raise(handle, eventIndex, ref key);
        }

        public int Raise(int eventIndex)
        {
            short key = 0;
            return Raise(eventIndex, ref key);
        }

        public int AdvisedCount
        {
            get { return DorreTro_AdvisedCount(handle); }
        }

        public int LivePoints(out int made)
        {
            return DorreTro_LivePoints(handle, out made);
        }
    }
}
