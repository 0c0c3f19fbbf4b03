/*
 * Runs the desktop client and the proxy classes against the web service site hosted in a separate
 * process. WebServiceFixture finds a free port, starts the host under mono with it and waits for
 * its first output line. It then writes the resulting service address into the configuration Mono
 * reads for the test domain, so ClientSide talks to that host. The tests check the service
 * description, a logon through the login form, a document round trip with a file and custom data,
 * and the matching rules that arrive after Initialize. Disposing the fixture kills the host.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Platform.Core;
using Platform.Core.Authentication;
using Platform.Core.Client;
using Platform.Core.Objects;
using Platform.Core.Proxies;
using Platform.Core.Tests;
using Platform.Core.UIResources;
using Thorium.Forms;
using Thorium.Tests;
using Xunit;

namespace Platform.Proxies.WSProxy.Tests
{
    /// <summary>
    /// Thorium's data (ThoriumFixture) in the authentication database that the site's web.config names, and
    /// the web service site in its host on a free port, whose address becomes appSettings WebServiceUrl.
    /// </summary>
    public class WebServiceFixture : ThoriumFixture, IDisposable
    {
        public readonly string Url;
        private readonly Process m_objHost;

        public WebServiceFixture()
        {
            // Port 0 lets the system pick a free port; the listener is stopped again so the host
            // can bind that port.
            TcpListener objFree = new TcpListener(IPAddress.Loopback, 0);
            objFree.Start();
            int intPort = ((IPEndPoint)objFree.LocalEndpoint).Port;
            objFree.Stop();
            string strHost = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../006_PlatformProxiesWSProxy/bin/AspNetHost.exe");
            // Output is redirected so the fixture can read the host's first line.
            m_objHost = Process.Start(new ProcessStartInfo("mono", strHost + " " + intPort) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading the first line blocks until the host writes it, so the tests start only
            // after it has printed "Serving ".
            Assert.StartsWith("Serving ", m_objHost.StandardOutput.ReadLine());
            Url = "http://127.0.0.1:" + intPort + "/WebServiceProxy.asmx";

            // Once System.Web is loaded (by the web service proxy), Mono reads the settings of an app domain
            // without an entry assembly, as the test runner's, from System.Web.dll.config beside it.
            XmlDocument objConfig = new XmlDocument();
            // The runner's own configuration is the base, so the saved copy keeps its other
            // settings and only WebServiceUrl changes.
            objConfig.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            ((XmlElement)objConfig.SelectSingleNode("//appSettings/add[@key='WebServiceUrl']")).SetAttribute("value", Url);
            objConfig.Save(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System.Web.dll.config"));
        }

        public void Dispose()
        {
            // Kill is followed by WaitForExit, so the host has ended before the fixture is gone.
            m_objHost.Kill();
            m_objHost.WaitForExit();
        }
    }

    /// <summary>
    /// Thorium set to the web service (appSettings ServerProxy WebService), through the real host.
    /// </summary>
    public class WebServiceTests : IClassFixture<WebServiceFixture>
    {
        private readonly WebServiceFixture m_objFixture;

        public WebServiceTests(WebServiceFixture fixture)
        {
            m_objFixture = fixture;
        }

        [Fact]
        public void TheServiceDescribesEveryWebMethod()
        {
            XNamespace wsdl = "http://schemas.xmlsoap.org/wsdl/";
            XDocument objWsdl = XDocument.Parse(new WebClient().DownloadString(m_objFixture.Url + "?wsdl"));

            XElement objPortType = objWsdl.Root.Elements(wsdl + "portType").Single(p => (string)p.Attribute("name") == "WebServiceProxySoap");
            // The SOAP port type must list exactly 82 operations; adding or removing a web method
            // changes this count.
            Assert.Equal(82, objPortType.Elements(wsdl + "operation").Count());
            // The description's address must equal the URL the fixture used, so the host serves
            // under the port it was given.
            Assert.Contains(objWsdl.Descendants(), e => e.Name.LocalName == "address" && (string)e.Attribute("location") == m_objFixture.Url);
        }

        [Fact]
        public void ThoriumLogsOnThroughTheWebServiceAndAWrongPasswordGetsItsMessage()
        {
            ThoriumRunner.Run(task =>
            {
                // A wrong password leaves the login form open with the bad-password text in its
                // information label.
                ThoriumRunner.LogIn(AuthenticationFixture.UserName, "wrong");
                LoginForm objLogin = ThoriumRunner.Window<LoginForm>();
                Assert.Equal(UIStringResources.Login_BadPasswordText, ThoriumRunner.Find<Label>(objLogin, "lblLoginInformation").Text);

                ThoriumRunner.LogIn(AuthenticationFixture.UserName, AuthenticationFixture.Password);
                // The main form appears only after a successful logon, so waiting for it marks the
                // end of the logon.
                ThoriumRunner.WaitFor(() => ThoriumRunner.Window<frmMain>() != null);
                Assert.Equal(ServerCommunicationType.WebService, Singleton<ClientSide>.Instance().CommunicationType);
                // The client's service address is the WebServiceUrl the fixture wrote into the
                // configuration.
                Assert.Equal(m_objFixture.Url, Singleton<ClientSide>.Instance().ServiceURL);
            });
        }

        [Fact]
        public void ADocumentAddedThroughTheWebServiceReadsBackWithItsFileAndCustomData()
        {
            User user = new User(AuthenticationFixture.UserName, AuthenticationFixture.Password);
            user.Login();
            string strFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wsitems" + Guid.NewGuid().ToString("N"))).FullName;
            // The items folder is set to a new temp folder before Initialize so the stored file
            // goes there.
            user.DatabaseInfos[0].SetDatabaseProperties("Documents", strFolder);
            user.DatabaseInfos[0].Initialize();
            string strFile = Path.Combine(strFolder, "letter.txt");
            File.WriteAllText(strFile, "dear customer");
            Document doc = new Document();
            doc.DocumentName = "Letter 5";
            // One EX custom-data value in column 2; it comes back as the document's only EX custom
            // data.
            doc.CustomDataEXs = new List<CustomDataEX> { new CustomDataEX(2, "Acme") };
            doc.Files = new List<FileInformation> { new FileInformation(strFile) };

            doc.Update();

            ClientSide objClient = Singleton<ClientSide>.Instance();
            Assert.Equal(ServerCommunicationType.WebService, objClient.CommunicationType);
            Document read = objClient.GetDocumentByID(objClient.ClientConnectionString, doc.ID);
            Assert.Equal("Letter 5", read.DocumentName);
            Assert.Equal("Acme", Assert.Single(read.CustomDataEXs).Value);
            // The file's bytes come back through the web service and decode to the text written
            // above.
            Assert.Equal("dear customer", Encoding.UTF8.GetString(objClient.GetFileByID(objClient.ClientConnectionString, Assert.Single(read.Files).ID)));
        }

        [Fact]
        public void TheMatchingRulesArriveAsTheServiceReadThem()
        {
            User user = new User(AuthenticationFixture.UserName, AuthenticationFixture.Password);
            user.Login();
            user.DatabaseInfos[0].Initialize();

            // The default MatchingRules list is compared in order, by rule type and custom-data
            // ID, with what the service sent.
            Assert.Equal(new MatchingRules().Select(r => r.RuleType + " " + r.CustomDataEXID), user.DatabaseInfos[0].MatchingRules.Select(r => r.RuleType + " " + r.CustomDataEXID));
        }
    }
}
