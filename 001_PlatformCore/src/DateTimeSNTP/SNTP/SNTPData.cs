/*
 * A time server's reply (RFC 4330): its stratum and transmit time, and the round-trip delay and
 * local clock offset worked out from the four timestamps of one request and reply.
 */
using System;

namespace Platform.Core.DateTimeSNTP.SNTP
{
    public class SNTPData
    {
        #region Fields

        internal const int PACKET_LENGTH = 48;
        private const int ORIGINATE_OFFSET = 24;
        private const int RECEIVE_OFFSET = 32;
        internal const int TRANSMIT_OFFSET = 40;
        private static readonly DateTime s_dtmEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #endregion

        #region Constructors

        /// <summary>
        /// Reads a reply to the request sent at originate (UTC) and received at destination (UTC).
        /// </summary>
        internal SNTPData(byte[] reply, byte[] request, DateTime originate, DateTime destination)
        {
            // A server reply has mode 4 and echoes the request's transmit time as its originate time.
            if (reply.Length < PACKET_LENGTH || (reply[0] & 0x07) != 4 || ReadUInt64(reply, ORIGINATE_OFFSET) != ReadUInt64(request, TRANSMIT_OFFSET))
                throw new InvalidOperationException("The reply is not an answer to the request.");
            Stratum = reply[1];
            // Stratum 0 is a "kiss-o'-death": the server refuses to serve.
            if (Stratum == 0)
                throw new InvalidOperationException("The server refused the request.");
            DateTime receive = ReadTimestamp(reply, RECEIVE_OFFSET);
            TransmitDateTime = ReadTimestamp(reply, TRANSMIT_OFFSET);
            RoundTripDelay = (destination - originate) - (TransmitDateTime - receive);
            LocalClockOffset = TimeSpan.FromTicks(((receive - originate) + (TransmitDateTime - destination)).Ticks / 2);
        }

        #endregion

        #region Properties

        /// <summary>The server's distance from its reference clock (1 = primary server).</summary>
        public int Stratum { get; private set; }
        /// <summary>The server's time (UTC) when it sent the reply.</summary>
        public DateTime TransmitDateTime { get; private set; }
        /// <summary>The time the request and reply spent on the network.</summary>
        public TimeSpan RoundTripDelay { get; private set; }
        /// <summary>How much to add to the local clock to agree with the server.</summary>
        public TimeSpan LocalClockOffset { get; private set; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Writes a UTC time as a 64-bit NTP timestamp (seconds since 1900 and a binary fraction).
        /// </summary>
        internal static void WriteTimestamp(byte[] packet, int offset, DateTime utc)
        {
            long ticks = (utc - s_dtmEpoch).Ticks;
            ulong value = ((ulong)(ticks / TimeSpan.TicksPerSecond) << 32) | (ulong)(ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
            for (int i = 7; i >= 0; i--, value >>= 8)
                packet[offset + i] = (byte)value;
        }

        private static DateTime ReadTimestamp(byte[] packet, int offset)
        {
            ulong value = ReadUInt64(packet, offset);
            ulong seconds = value >> 32;
            // RFC 4330: with the top bit clear the time lies in the era that starts in 2036.
            if ((seconds & 0x80000000UL) == 0)
                seconds += 0x100000000UL;
            ulong fraction = value & 0xFFFFFFFFUL;
            return s_dtmEpoch.AddTicks((long)(seconds * TimeSpan.TicksPerSecond + fraction * TimeSpan.TicksPerSecond / 0x100000000UL));
        }

        private static ulong ReadUInt64(byte[] packet, int offset)
        {
            ulong value = 0;
            for (int i = 0; i < 8; i++)
                value = (value << 8) | packet[offset + i];
            return value;
        }

        #endregion
    }
}
