/*
 * Opens frmJob with a manager holding one job and two workflows, then checks the workflow and
 * category lists the form fills. It sets a name, category and workflow and invokes the private OK
 * handler. The test Server answers a getWorkflow fetch for the picked workflow and then the
 * updateJob save. The test checks both requests and the job selected afterwards.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Tests;
using Xunit;

// The job screen the manager opens for "add job": it lists the workflows and categories known,
// and OK saves the job through the workflow service with the workflow picked.
public class JobScreenTests
{
    /// <summary>
    /// Reads a private field of the form by name through reflection.
    /// </summary>
    static T Field<T>(object form, string name) =>
        (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    [Fact]
    public void A_new_job_is_saved_with_the_picked_workflow_and_selected()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            // The existing job supplies the only category, and the workflows are given out of name
            // order.
            manager.Jobs = new JobInfos { new JobInfo { Id = 2, Name = "Old", Category = "Daily" } };
            manager.Workflows = new WorkflowInfos { new WorkflowInfo { Id = 4, Name = "LoadPrices" }, new WorkflowInfo { Id = 9, Name = "Archive" } };
            var fetch = server.Answer("<getWorkflowResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:w=\"java:com.lorvidex.workflow\">" +
                "<w:Id>4</w:Id><w:Name>LoadPrices</w:Name></return></getWorkflowResponse>");
            var save = fetch.ContinueWith(_ => server.Answer("<updateJobResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:w=\"java:com.lorvidex.workflow\">" +
                "<w:Id>30</w:Id><w:Name>MorningLoad</w:Name></return></updateJobResponse>").Result);

            using (var form = new frmJob(manager, null))
            {
                form.Show();
                var workflows = Field<ComboBox>(form, "cmbWorkflow");
                // The combo lists the workflows sorted by name.
                Assert.Equal(new[] { "Archive", "LoadPrices" }, new[] { workflows.Items[0].ToString(), workflows.Items[1].ToString() });
                Assert.Equal("Daily", Assert.Single(Field<ComboBox>(form, "cmbCategory").Items));

                Field<TextBox>(form, "txtName").Text = "MorningLoad";
                Field<ComboBox>(form, "cmbCategory").Text = "Daily";
                // Index 1 is LoadPrices, Id 4, which the getWorkflow request must carry.
                workflows.SelectedIndex = 1;
                typeof(frmJob).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.True(save.Wait(10000));
            Assert.Contains("getWorkflow", fetch.Result);
            Assert.Contains(">4<", fetch.Result);
            Assert.Contains("updateJob", save.Result);
            Assert.Contains(">MorningLoad<", save.Result);
            Assert.Contains(">Daily<", save.Result);
            // The selected job is the one the server returned, with Id 30.
            Assert.Equal(30, manager.SelJob.Id);
            Assert.NotNull(manager.Jobs.Find(30));
        }
    }
}
