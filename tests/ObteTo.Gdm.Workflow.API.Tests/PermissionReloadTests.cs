/*
 * Gives a JobInfo, Job, Workflow and Deployment the narrowed permission Read. It then reloads each
 * from its own XML and then from its own JSON, and checks that the permission is still Read.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Workflow.API;
using Xunit;

namespace ObteTo.Gdm.Workflow.API.Tests
{
    /// <summary>
    /// Permission is not serialized, so reloading an entity from its own XML or JSON keeps the
    /// permission it was given.
    /// </summary>
    public class PermissionReloadTests
    {
        [Fact]
        public void Jobs_workflows_and_deployments_keep_a_narrowed_permission_on_reload()
        {
            var job = new JobInfo { Name = "Nightly", Permission = Permission.Read };
            // JobInfo is checked after each of the two reloads, so either one losing the
            // permission fails here.
            job.FromXml(job.ToXml());
            Assert.Equal(Permission.Read, job.Permission);
            job.FromJson(job.ToJson());
            Assert.Equal(Permission.Read, job.Permission);

            // The other types are checked only once, after both reloads.
            var full = new Job { Name = "Nightly", Permission = Permission.Read };
            full.FromXml(full.ToXml());
            full.FromJson(full.ToJson());
            Assert.Equal(Permission.Read, full.Permission);

            var workflow = new Workflow { Name = "Daily", Permission = Permission.Read };
            workflow.FromXml(workflow.ToXml());
            workflow.FromJson(workflow.ToJson());
            Assert.Equal(Permission.Read, workflow.Permission);

            var deployment = new Deployment { Name = "Std", Permission = Permission.Read };
            deployment.FromXml(deployment.ToXml());
            deployment.FromJson(deployment.ToJson());
            Assert.Equal(Permission.Read, deployment.Permission);
        }
    }
}
