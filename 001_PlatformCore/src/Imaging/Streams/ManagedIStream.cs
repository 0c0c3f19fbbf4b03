/*
 * Exposes a managed Stream to COM as an IStream, so that StreamMarshaler can hand managed streams
 * to native code. Region locking, reverting and cloning are not supported.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using STATSTG = System.Runtime.InteropServices.ComTypes.STATSTG;

namespace Platform.Core.Imaging.Streams
{
    /// <summary>
    /// Adapts a managed Stream to the COM IStream interface by forwarding each supported call to
    /// the wrapped stream. Nothing here closes or disposes the stream, so the caller keeps
    /// ownership of it.
    /// </summary>
    [ComVisible(true)]
    public class ManagedIStream : IStream
    {
        #region Fields

        /// <summary>
        /// STGTY_STREAM in COM's STGTY enumeration; Stat reports it as the storage type.
        /// </summary>
        private const int STGTY_STREAM = 2;
        private readonly Stream m_objStream;

        #endregion

        #region Constructors

        public ManagedIStream(Stream stream)
        {
            // Rejecting null here means no member has to check m_objStream again.
            if (stream == null)
                throw new ArgumentNullException("stream");
            m_objStream = stream;
        }

        #endregion

        #region IStream Members

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            // The read fills pv from offset 0 and may return fewer than cb bytes, or 0 at the end
            // of the stream. The true count goes back through pcbRead, which COM callers may pass
            // as null.
            int read = m_objStream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, read);
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            m_objStream.Write(pv, 0, cb);
            // Stream.Write either writes all cb bytes or throws, so cb is reported as the written
            // count.
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            // The cast works because STREAM_SEEK_SET, CUR and END are 0, 1 and 2, the same values
            // as SeekOrigin Begin, Current and End.
            long position = m_objStream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, position);
        }

        public void SetSize(long libNewSize)
        {
            m_objStream.SetLength(libNewSize);
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            byte[] buffer = new byte[4096];
            long total = 0;
            int read;
            // The copy works in chunks of at most 4096 bytes and stops early when a read returns
            // 0. For example, cb = 10000 copies 4096, 4096 and then 1808 bytes.
            while (total < cb && (read = m_objStream.Read(buffer, 0, (int)Math.Min(buffer.Length, cb - total))) > 0)
            {
                // The target's written count is not requested, so pcbWritten reports the same
                // total as pcbRead.
                pstm.Write(buffer, read, IntPtr.Zero);
                total += read;
            }
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt64(pcbRead, total);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt64(pcbWritten, total);
        }

        /// <summary>
        /// The commit flags are ignored; a commit only flushes the stream.
        /// </summary>
        public void Commit(int grfCommitFlags)
        {
            m_objStream.Flush();
        }

        public void Revert()
        {
            throw new NotSupportedException();
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
            throw new NotSupportedException();
        }

        public void Stat(out STATSTG pstatstg, int grfStatFlag)
        {
            // Only type and cbSize are filled in, and grfStatFlag is ignored. Stream.Length throws
            // NotSupportedException on a stream that cannot seek.
            pstatstg = new STATSTG { type = STGTY_STREAM, cbSize = m_objStream.Length };
        }

        public void Clone(out IStream ppstm)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
