/*
 * Checks the SNTP client against a one-shot UDP server on loopback whose clock readings are one
 * hour ahead. The client should report a one-hour offset and leave the local clock alone. The test
 * thread starts the server thread, queries asynchronously and waits on an event that the
 * completion handler sets after storing the result. WriteTimestamp encodes the server's readings
 * in the 64-bit NTP layout.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Platform.Core.DateTimeSNTP.SNTP;
using Xunit;

namespace Platform.Core.Tests
{
    public class SntpTests
    {
        /// <summary>
        /// A time server one hour ahead answers on loopback; the client reports that offset.
        /// </summary>
        [Fact]
        public void QueryReportsServerOffset()
        {
            // Port 0 lets the system pick a free port, which the client later reads back from
            // LocalEndPoint.
            using (var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                // A thread of its own, not the busy thread pool: a late receive would count as network delay.
                new Thread(() =>
                {
                    // Receive overwrites this endpoint with the sender's address, so the reply
                    // goes back to the client's own port.
                    var remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = server.Receive(ref remote);
                    var reply = new byte[48];
                    reply[0] = 0x24; // version 4, mode 4 (server)
                    reply[1] = 2;
                    // Copies the request's transmit timestamp into the originate field so the
                    // client can pair the reply with its request; bytes 32 and 40 then carry the
                    // receive and transmit times.
                    Array.Copy(request, 40, reply, 24, 8);
                    WriteTimestamp(reply, 32, DateTime.UtcNow.AddHours(1));
                    WriteTimestamp(reply, 40, DateTime.UtcNow.AddHours(1));
                    server.Send(reply, reply.Length, remote);
                }) { IsBackground = true }.Start();
                QueryServerCompletedEventArgs result = null;
                var done = new ManualResetEvent(false);
                var client = new SNTPClient("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint).Port);
                client.QueryServerCompleted += (sender, e) => { result = e; done.Set(); };

                client.QueryServerAsync(false);

                Assert.True(done.WaitOne(10000));
                Assert.True(result.Succeeded, result.ErrorData.Exception?.ToString());
                Assert.False(result.LocalDateTimeUpdated);
                Assert.Equal(2, result.Data.Stratum);
                // The 3599 to 3601 range leaves a second either way for the loopback round trip
                // and the two separate UtcNow readings.
                Assert.InRange(result.Data.LocalClockOffset.TotalSeconds, 3599, 3601);
            }
        }

        private static void WriteTimestamp(byte[] packet, int offset, DateTime utc)
        {
            long ticks = (utc - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).Ticks;
            // Whole seconds since 1900 go in the high 32 bits and the remainder as a fraction of
            // 2^32: half a second, 5,000,000 ticks, gives 5,000,000 × 4294967296 / 10,000,000 =
            // 0x80000000.
            ulong value = ((ulong)(ticks / TimeSpan.TicksPerSecond) << 32) | (ulong)(ticks % TimeSpan.TicksPerSecond * 4294967296L / TimeSpan.TicksPerSecond);
            // Writes from the last byte backwards, lowest byte first, so the timestamp ends up
            // big-endian.
            for (int i = 7; i >= 0; i--, value >>= 8)
                packet[offset + i] = (byte)value;
        }
    }
}
