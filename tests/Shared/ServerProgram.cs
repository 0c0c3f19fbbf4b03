/*
 * Runs the server program (Platform.Server.exe, built beside the tests) as a process of its own on
 * free loopback ports, with the test assembly's authentication database, and points the <client>
 * endpoints of the test assembly's configuration file at it, so that ClientSide's WCF proxy and
 * ProtiumWCFClientProxy talk to it. Mono reads the configuration file once, so it must start before
 * anything reads the configuration (make it in a field initializer of the fixture, which runs
 * before the base class's constructor). Dispose presses Enter, which stops it. Linked into the test
 * projects that use the server program.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel.Configuration;
using System.Xml.Linq;
using Platform.Core.Authentication;

namespace Platform.Tests
{
    public sealed class ServerProgram : IDisposable
    {
        private const string STR_READY = "Press Enter to stop it.";
        private static readonly Random s_objRandom = new Random();
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "platformserver" + Guid.NewGuid().ToString("N"));
        private readonly Process m_objProcess;

        /// <summary> The address that the server program serves each contract on, by the contract's full name </summary>
        public readonly Dictionary<string, string> Addresses = new Dictionary<string, string>();

        public ServerProgram()
        {
            string strBin = Path.GetDirectoryName(typeof(ServerProgram).Assembly.Location);
            Directory.CreateDirectory(m_strFolder);
            foreach (string strFile in Directory.GetFiles(strBin))
                File.Copy(strFile, Path.Combine(m_strFolder, Path.GetFileName(strFile)));

            XDocument objServer = XDocument.Load(Path.Combine(strBin, "Platform.Server.exe.config"));
            foreach (XElement objEndpoint in objServer.Descendants("service").Elements("endpoint"))
            {
                string strAddress = new UriBuilder((string)objEndpoint.Attribute("address")) { Port = FreePort() }.Uri.ToString();
                objEndpoint.SetAttributeValue("address", strAddress);
                Addresses[(string)objEndpoint.Attribute("contract")] = strAddress;
            }

            string strConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            XDocument objClient = XDocument.Load(strConfig);
            foreach (XElement objEndpoint in objClient.Descendants("client").Elements("endpoint"))
                objEndpoint.SetAttributeValue("address", Addresses[(string)objEndpoint.Attribute("contract")]);
            objClient.Save(strConfig);
            // Once System.Web is loaded (ClientSide builds the web service proxy too), Mono reads the settings
            // of an app domain without an entry assembly, as the test runner's, from System.Web.dll.config.
            objClient.Save(Path.Combine(strBin, "System.Web.dll.config"));
            if (((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints.Cast<ChannelEndpointElement>().Any(e => e.Address.ToString() != Addresses[e.Contract]))
                throw new InvalidOperationException("The configuration was read before the server program started.");

            objServer.Descendants("connectionStrings").Elements("add").Single(e => (string)e.Attribute("name") == AuthenticationDatabase.ConnectionStringName)
                .SetAttributeValue("connectionString", AuthenticationDatabase.DatabaseConnectionString);
            objServer.Save(Path.Combine(m_strFolder, "Platform.Server.exe.config"));

            // Read here, not asynchronously: Mono's asynchronous reads of a process's output hold
            // thread-pool threads, which the WCF client then lacks. After the ready line the server
            // program writes nothing more but errors, which go to the test's own output.
            m_objProcess = Process.Start(new ProcessStartInfo("mono", "Platform.Server.exe")
                { WorkingDirectory = m_strFolder, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            string strOutput = string.Empty, strLine;
            while ((strLine = m_objProcess.StandardOutput.ReadLine()) != null && !strLine.EndsWith(STR_READY))
                strOutput += strLine + Environment.NewLine;
            if (strLine == null)
                throw new InvalidOperationException("The server program did not start:" + Environment.NewLine + strOutput);
        }

        public void Dispose()
        {
            if (!m_objProcess.HasExited)
            {
                m_objProcess.StandardInput.WriteLine();
                if (!m_objProcess.WaitForExit(20000))
                    m_objProcess.Kill();
            }
            Directory.Delete(m_strFolder, true);
        }

        /// <summary>
        /// A port below the ephemeral range that no socket uses; found without a socket of its own,
        /// since Mono's sockets read the configuration
        /// </summary>
        private int FreePort()
        {
            IPGlobalProperties objProperties = IPGlobalProperties.GetIPGlobalProperties();
            HashSet<int> setUsed = new HashSet<int>(objProperties.GetActiveTcpListeners().Select(e => e.Port)
                .Concat(objProperties.GetActiveTcpConnections().Select(c => c.LocalEndPoint.Port)).Concat(Addresses.Values.Select(a => new Uri(a).Port)));
            int intPort;
            do
                intPort = s_objRandom.Next(20000, 32768);
            while (setUsed.Contains(intPort));
            return intPort;
        }
    }
}
