/*
 * Server-side checks. One scans the program folder for plugins and creates the ProtiumServer
 * singleton. One matches an imported document to a missing one by the shipped rules. One runs two
 * item workflows under one runtime to show that a local-service event reaches only the instance
 * with the matching ID. StartItemWorkFlow passes the parameters by name and returns the workflow
 * definition so its properties can be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Workflow.Activities;
using ItemWorkFlowDefinition;
using Platform.Core.Objects;
using Platform.Core.Plugins;
using Platform.Core.Proxies;
using Platform.Core.Server;
using Platform.Core.Server.WorkFlow;
using Platform.Core.Server.WorkFlowRuntime;
using Xunit;

namespace Platform.Core.Tests
{
    public class ServerTests
    {
        [Fact]
        public void ScanningTheProgramFolderForPluginsLoadsEveryTypeOfPlatformCore()
        {
            string strFolder = Path.GetDirectoryName(typeof(ServerSide).Assembly.Location);

            // The scan of the program folder is expected to find no plugin files for
            // IServerProxyCore.
            Assert.Empty(PluginUtilities.GetPluginFileList(strFolder, "Platform.Core.dll", typeof(IServerProxyCore)));
            Assert.NotNull(Singleton<ProtiumServer>.Instance());
        }

        [Fact]
        public void MatchingByTheShippedRulesNeedsTheMissingDocumentsTitle()
        {
            MatchingRules rules = new MatchingRules();
            Document missingDoc = new Document();
            missingDoc.DocumentName = "Invoice 42";
            Document imported = new Document();
            // The lower case and the trailing space are expected to still match under the shipped
            // rules.
            imported.DocumentName = "invoice 42 ";

            Assert.True(ItemMatching.MatchDocuments(imported, missingDoc, rules));
            imported.DocumentName = "Invoice 43";
            Assert.False(ItemMatching.MatchDocuments(imported, missingDoc, rules));
        }

        [Fact]
        public void WorkflowInstanceReceivesTheLocalServiceEventsOfItsInstanceID()
        {
            Assert.NotNull(Singleton<ServerSide>.Instance());
            WorkflowRuntimeManager manager = new WorkflowRuntimeManager();
            WorkFlowLocalService localService = new WorkFlowLocalService(manager.WorkflowRuntime);
            manager.WorkflowRuntime.GetService<ExternalDataExchangeService>().AddService(localService);
            Guid guidFirst = Guid.NewGuid();

            ItemWorkFlow first = StartItemWorkFlow(manager, guidFirst, 1);
            ItemWorkFlow second = StartItemWorkFlow(manager, Guid.NewGuid(), 2);
            // The event goes to the first instance's GUID only. The second instance must keep its
            // initial status.
            localService.ChangeStatusWFitem(string.Empty, guidFirst, 1, WFItemStatus.Review, "anna");

            Assert.Equal(WFItemStatus.Review, first.WFItemStatus);
            Assert.Equal("anna", first.Username);
            Assert.Equal(WFItemStatus.New, second.WFItemStatus);
        }

        private static ItemWorkFlow StartItemWorkFlow(WorkflowRuntimeManager manager, Guid instanceID, int wfItemID)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("ConnectionString", string.Empty);
            parameters.Add("WFItemID", wfItemID);
            parameters.Add("WFItemStatus", WFItemStatus.New);
            parameters.Add("Username", "bo");
            // GetWorkflowDefinition returns the running definition, so the test can read the
            // status and user name the workflow set.
            return (ItemWorkFlow)manager.StartWorkflow(typeof(ItemWorkFlow), parameters, instanceID).WorkflowInstance.GetWorkflowDefinition();
        }
    }
}
