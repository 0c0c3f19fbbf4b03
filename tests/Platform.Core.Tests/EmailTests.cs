/*
 * Checks that Email.SendMessage delivers a message by running a minimal SMTP server on a loopback
 * TcpListener. The sender runs in a separate application domain whose configuration file gives the
 * server's port, so the SMTP settings are read from configuration as they would be in a program.
 * Receive runs on a task and records every line the client sends; the test then checks the
 * envelope, the subject and the Base64 form of the body.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Platform.Core.Communication.Mail;
using Xunit;

namespace Platform.Core.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// Sends from an application domain whose config gives the SMTP port, as a program's would.
        /// </summary>
        public class Sender : MarshalByRefObject
        {
            public void Send()
            {
                new Email("Case 17", "The case is closed.", "robot@example.org", "anna@example.org", "127.0.0.1", "robot", "secret").SendMessage();
            }
        }

        [Fact]
        public void MessageReachesTheSmtpServer()
        {
            // Port 0 lets the system pick a free port, which is then written into the
            // configuration file.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task<string> received = Task.Run(() => Receive(listener));
            string config = Path.GetTempFileName();
            File.WriteAllText(config, "<configuration><system.net><mailSettings><smtp><network host=\"127.0.0.1\" port=\""
                + ((IPEndPoint)listener.LocalEndpoint).Port + "\"/></smtp></mailSettings></system.net></configuration>");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(Sender).Assembly.Location), ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("mail", null, setup);
            try
            {
                ((Sender)domain.CreateInstanceAndUnwrap(typeof(Sender).Assembly.FullName, typeof(Sender).FullName)).Send();
            }
            finally
            {
                // Unloading the domain and stopping the listener run even if sending throws.
                AppDomain.Unload(domain);
                listener.Stop();
            }

            string dialogue = received.Result;
            Assert.Contains("MAIL FROM:<robot@example.org>", dialogue);
            Assert.Contains("RCPT TO:<anna@example.org>", dialogue);
            Assert.Contains("Subject: Case 17", dialogue);
            // The body is expected in Base64 of its Encoding.Default bytes.
            Assert.Contains(Convert.ToBase64String(Encoding.Default.GetBytes("The case is closed.")), dialogue);
        }

        /// <summary>
        /// Answers one client with just enough SMTP and returns what it sent.
        /// </summary>
        static string Receive(TcpListener listener)
        {
            // Accepts only one client and answers it until QUIT or the end of the stream.
            using (TcpClient client = listener.AcceptTcpClient())
            {
                StreamReader reader = new StreamReader(client.GetStream());
                StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                StringBuilder dialogue = new StringBuilder();
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                {
                    dialogue.AppendLine(line);
                    // Every command other than DATA gets a plain 250 reply.
                    if (!line.StartsWith("DATA"))
                    {
                        writer.WriteLine("250 OK");
                        continue;
                    }
                    writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                    // Message lines are collected until the lone "." that ends DATA.
                    while ((line = reader.ReadLine()) != null && line != ".")
                        dialogue.AppendLine(line);
                    writer.WriteLine("250 Queued");
                }
                writer.WriteLine("221 Bye");
                return dialogue.ToString();
            }
        }
    }
}
