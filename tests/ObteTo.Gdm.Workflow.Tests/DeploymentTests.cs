/*
 * Answers an updateDeployment call and a following deployment list from the test Server, then
 * calls UpdateDeployment with a renamed deployment. It checks the request, the listed entry and
 * the last OnDeployment event.
 */
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Tests;
using Xunit;

// Editing a deployment: the server's copy is merged into the listed one, so every screen holding
// it sees the change, and the listeners hear of it.
public class DeploymentTests
{
    [Fact]
    public void An_updated_deployment_is_merged_into_the_listed_one_and_announced()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            var events = new List<ExecutionMethod>();
            manager.OnDeployment += (s, e) => events.Add(e.Method);
            // The answers are queued in request order: the update first, then a list that still
            // holds the old name.
            var update = server.Answer("<updateDeploymentResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:w=\"java:com.lorvidex.workflow\">" +
                "<w:Id>7</w:Id><w:Name>Pricing v2</w:Name></return></updateDeploymentResponse>");
            var list = update.ContinueWith(_ => server.Answer("<getAllDeploymentsResponse xmlns=\"http://www.vendor.example\"><return>" +
                "<Deployment xmlns:w=\"java:com.lorvidex.workflow\"><w:Id>7</w:Id><w:Name>Pricing</w:Name></Deployment></return></getAllDeploymentsResponse>").Result);

            var deployment = new Deployment { Id = 7, Name = "Pricing v2" };
            Assert.True(manager.UpdateDeployment(ref deployment));
            Assert.True(list.Wait(10000));
            Assert.Contains("updateDeployment", update.Result);
            Assert.Contains(">Pricing v2<", update.Result);

            // The listed entry shows the new name although the list answer held the old one. It is
            // also a different object from the one passed in.
            Assert.Equal("Pricing v2", manager.Deployments.Find(7).Name);
            Assert.NotSame(deployment, manager.Deployments.Find(7));
            Assert.Equal(ExecutionMethod.Updated, events[events.Count - 1]);
        }
    }
}
