/*
 * A simple SNTP client (RFC 4330): asks one time server for the time over UDP, optionally sets the
 * local clock from the reply and reports the outcome through QueryServerCompleted. Setting the
 * clock is a Windows call that needs the right to change the system time.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

namespace Platform.Core.DateTimeSNTP.SNTP
{
    public class SNTPClient
    {
        #region Fields

        private const int TIMEOUT_MILLISECONDS = 5000;
        // Leap indicator 0, version 4, mode 3 (client).
        private const byte CLIENT_REQUEST_HEADER = 0x23;
        private readonly string m_strHost;
        private readonly int m_intPort;

        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetSystemTime(ref SYSTEMTIME time);

        #endregion

        #region Constructors

        /// <param name="host">Name or address of the time server.</param>
        /// <param name="port">UDP port of the time server (123 as standard).</param>
        public SNTPClient(string host, int port)
        {
            m_strHost = host;
            m_intPort = port;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised on a pool thread when a query has finished or failed.
        /// </summary>
        public event EventHandler<QueryServerCompletedEventArgs> QueryServerCompleted;

        #endregion

        #region Public Methods

        /// <summary>
        /// Queries the server in the background; with updateLocalDateTime the local clock is set
        /// from the reply.
        /// </summary>
        public void QueryServerAsync(bool updateLocalDateTime)
        {
            ThreadPool.QueueUserWorkItem(state => QueryServer(updateLocalDateTime));
        }

        #endregion

        #region Private Methods

        private void QueryServer(bool updateLocalDateTime)
        {
            QueryServerCompletedEventArgs args = new QueryServerCompletedEventArgs();
            try
            {
                byte[] request = new byte[SNTPData.PACKET_LENGTH];
                request[0] = CLIENT_REQUEST_HEADER;
                DateTime originate = DateTime.UtcNow;
                SNTPData.WriteTimestamp(request, SNTPData.TRANSMIT_OFFSET, originate);
                using (UdpClient udpClient = new UdpClient())
                {
                    udpClient.Client.ReceiveTimeout = TIMEOUT_MILLISECONDS;
                    udpClient.Connect(m_strHost, m_intPort);
                    udpClient.Send(request, request.Length);
                    IPEndPoint remote = null;
                    byte[] reply = udpClient.Receive(ref remote);
                    args.Data = new SNTPData(reply, request, originate, DateTime.UtcNow);
                }
                args.Succeeded = true;
                if (updateLocalDateTime)
                    args.LocalDateTimeUpdated = SetLocalDateTime(DateTime.UtcNow + args.Data.LocalClockOffset);
            }
            catch (Exception ex)
            {
                args.ErrorData.Exception = ex;
            }
            EventHandler<QueryServerCompletedEventArgs> handler = QueryServerCompleted;
            if (handler != null)
                handler(this, args);
        }

        private static bool SetLocalDateTime(DateTime utc)
        {
            SYSTEMTIME time = new SYSTEMTIME
            {
                wYear = (ushort)utc.Year, wMonth = (ushort)utc.Month, wDayOfWeek = (ushort)utc.DayOfWeek, wDay = (ushort)utc.Day,
                wHour = (ushort)utc.Hour, wMinute = (ushort)utc.Minute, wSecond = (ushort)utc.Second, wMilliseconds = (ushort)utc.Millisecond
            };
            return SetSystemTime(ref time);
        }

        #endregion
    }
}
