/*
 * Names one top-level window by its handle; CWindowsWorker keys its workers by that handle.
 */
using System;

namespace Platform.Core.Win32
{
    public struct Windows
    {
        private readonly IntPtr m_ptrHandle;

        public Windows(IntPtr handle)
        {
            m_ptrHandle = handle;
        }

        public static explicit operator IntPtr(Windows window)
        {
            return window.m_ptrHandle;
        }
    }
}
