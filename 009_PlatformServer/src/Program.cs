/*
 * The server program: opens a WCF ServiceHost for each service of its App.config, each carrying a
 * WorkflowRuntimeManager among its extensions (ServerSide takes the workflow runtime from there when
 * the first call builds it), and keeps them open until Enter is pressed or Ctrl+C stops it. Started
 * without console input (in the background), only the signal stops it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.Threading;
using Platform.Core.Proxies;
using Platform.Core.Server.WorkFlowRuntime;
using Platform.Proxies.DCProxy;
using Platform.Proxies.WCFProxy;

namespace Platform.Server
{
    public static class Program
    {
        /// <summary> The assemblies that hold the service types the configuration names </summary>
        private static readonly Assembly[] s_arrServiceAssemblies = { typeof(DCServerProxy).Assembly, typeof(WCFServiceProxy).Assembly, typeof(ProtiumWCFClientProxy).Assembly };

        public static void Main()
        {
            List<ServiceHost> lstHosts = new List<ServiceHost>();
            foreach (ServiceElement objService in ((ServicesSection)ConfigurationManager.GetSection("system.serviceModel/services")).Services)
            {
                ServiceHost objHost = new ServiceHost(s_arrServiceAssemblies.Select(a => a.GetType(objService.Name)).First(t => t != null));
                objHost.Extensions.Add(new WorkflowRuntimeManager());
                objHost.Open();
                lstHosts.Add(objHost);
                foreach (ServiceEndpoint objEndpoint in objHost.Description.Endpoints)
                    Console.WriteLine(objService.Name + ": " + objEndpoint.Address);
            }

            ManualResetEvent objStop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; objStop.Set(); };
            new Thread(() => { if (Console.ReadLine() != null) objStop.Set(); }) { IsBackground = true }.Start();
            Console.WriteLine("The server is running. Press Enter to stop it.");
            objStop.WaitOne();

            foreach (ServiceHost objHost in lstHosts)
                objHost.Close();
        }
    }
}
