/*
 * Fills the add-deployment form's private text boxes through reflection and calls its private OK
 * handler directly. It then checks the upload request the test Server received and the manager's
 * state. The server's answers are queued in request order: first an empty deployment list, then
 * the saved deployment.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.Tests;
using Xunit;

// The add-deployment screen: OK uploads the picked jar's content as a new deployment and selects
// what the server stored.
public class AddDeploymentScreenTests
{
    /// <summary>
    /// Reads a private instance field by name, so the names used must match the form's control
    /// fields.
    /// </summary>
    static T Field<T>(object form, string name) =>
        (T)typeof(frmAddDeployment).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    [Fact]
    public void A_new_deployment_uploads_the_jar_and_is_selected()
    {
        // A unique temporary jar, removed in the finally block whatever the outcome.
        var jar = Path.Combine(Path.GetTempPath(), "wf-" + Guid.NewGuid().ToString("N") + ".jar");
        File.WriteAllBytes(jar, new byte[] { 1, 2, 3 });
        try
        {
            using (var server = new Server())
            {
                var manager = server.NewManager();
                var list = server.Answer("<getAllDeploymentsResponse xmlns=\"http://www.vendor.example\"><return/></getAllDeploymentsResponse>");
                // ContinueWith queues this answer after the list answer, so each goes to its own
                // request in turn.
                var save = list.ContinueWith(_ => server.Answer("<updateDeploymentResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:w=\"java:com.lorvidex.workflow\">" +
                    "<w:Id>12</w:Id><w:Name>Pricing</w:Name></return></updateDeploymentResponse>").Result);

                using (var form = new frmAddDeployment(manager, null))
                {
                    form.Show();
                    Field<TextBox>(form, "txtFilename").Text = jar;
                    Field<TextBox>(form, "txtName").Text = "Pricing";
                    Field<TextBox>(form, "txtClassPath").Text = "com.example.pricing";
                    typeof(frmAddDeployment).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }

                Assert.True(save.Wait(10000));
                Assert.Contains("updateDeployment", save.Result);
                Assert.Contains(">Pricing<", save.Result);
                // The jar's three bytes travel base64-encoded inside the request.
                Assert.Contains(Convert.ToBase64String(new byte[] { 1, 2, 3 }), save.Result);
                // The selection and the list hold the server's Id 12, which the form never set.
                Assert.Equal(12, manager.SelDeployment.Id);
                Assert.NotNull(manager.Deployments.Find(12));
            }
        }
        finally
        {
            File.Delete(jar);
        }
    }
}
