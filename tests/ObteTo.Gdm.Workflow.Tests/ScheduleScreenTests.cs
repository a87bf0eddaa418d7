/*
 * Drives the job schedule dialog frmSchedule against the local test Server. While the dialog opens
 * it reads calendar types and deployments, then shows the job's activation as a condition choice
 * and a count. OK or cancel writes the result back into the Job. The tests reach private controls
 * and click handlers by reflection and call the handlers directly instead of simulating input.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Workflow.Tests;
using Xunit;
using Timer = ObteTo.Gdm.Workflow.API.Timer;

// The job scheduler: a job's activation (an event checked before each run) is shown with its
// check condition and written back from it on OK.
public class ScheduleScreenTests
{
    /// <summary>
    /// Reads a private field of frmSchedule by its name. A misspelt name gives a null FieldInfo, so
    /// the test fails with a NullReferenceException rather than a clear assertion.
    /// </summary>
    static T Field<T>(object form, string name) =>
        (T)typeof(frmSchedule).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    /// <summary>
    /// Calls a private handler with a null sender and empty arguments, as a click would.
    /// </summary>
    static void Click(Form form, string handler) =>
        typeof(frmSchedule).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

    // The schedule picker lists the calendar types (answered whenever asked); the screen lists the
    // deployments' activations.
    const string Calendars = "<getAllCalendarTypesResponse xmlns=\"http://www.vendor.example\"><return/></getAllCalendarTypesResponse>";

    /// <summary>
    /// One deployment named pricing with a single activation, FileArrived. These match the names
    /// ScheduledJob uses, so the activation combo can select it.
    /// </summary>
    const string Deployments = "<getAllDeploymentsResponse xmlns=\"http://www.vendor.example\"><return>" +
        "<Deployment xmlns:w=\"java:com.lorvidex.workflow\"><w:Id>7</w:Id><w:Name>pricing</w:Name>" +
        "<w:Activations><w:Name>FileArrived</w:Name></w:Activations></Deployment></return></getAllDeploymentsResponse>";

    /// <summary>
    /// Expiry and NumChecks are the two inputs that decide which check condition the screen opens
    /// on.
    /// </summary>
    static Job ScheduledJob(int expiry, int checks) => new Job
    {
        Name = "MorningLoad",
        Timer = new Timer { CronExpression = "0 0 6 * * ?", StartTime = new DateTime(2026, 1, 5, 6, 0, 0) },
        Activation = new JobActivation { Deployment = "pricing", Name = "FileArrived", Expiry = expiry, NumChecks = checks, ChecksInterval = 5 }
    };

    [Fact]
    public void An_activation_checked_for_hours_is_shown_as_hours_and_kept_on_OK()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            // Calendar types are canned because the picker may ask for them at any point. The
            // deployments answer only the next other call.
            server.Canned["getAllCalendarTypes"] = Calendars;
            server.Answer(Deployments);
            var job = ScheduledJob(120, 0);

            using (var form = new frmSchedule(manager, job, false))
            {
                form.Show();
                Assert.True(Field<CheckBox>(form, "chkUseActivation").Checked);
                Assert.Equal("FileArrived", Field<ComboBox>(form, "cmbActivation").SelectedItem?.ToString());
                // An expiry of 120 with no checks opens on condition 3 with a count of 2, which is
                // 120 shown as 2 hours.
                Assert.Equal(3, Field<ComboBox>(form, "cmbCondition").SelectedIndex);
                Assert.Equal(2, Field<NumericUpDown>(form, "udTimes").Value);

                // Checked for 90 minutes instead.
                Field<ComboBox>(form, "cmbCondition").SelectedIndex = 4;
                Field<NumericUpDown>(form, "udTimes").Value = 90;
                // OK writes the activation back into the same Job object and also makes it the
                // manager's selected job.
                Click(form, "btnOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.Equal(90, job.Activation.Expiry);
            Assert.Equal("FileArrived", job.Activation.Name);
            Assert.Equal("pricing", job.Activation.Deployment);
            Assert.Same(job, manager.SelJob);
        }
    }

    [Fact]
    public void Cancelling_the_schedule_drops_the_timer()
    {
        using (var server = new Server())
        {
            var manager = server.NewManager();
            server.Canned["getAllCalendarTypes"] = Calendars;
            server.Answer(Deployments);
            // No expiry and one check opens on condition 0, and the cancel-schedule button is
            // enabled.
            var job = ScheduledJob(0, 1);

            using (var form = new frmSchedule(manager, job, false))
            {
                form.Show();
                Assert.Equal(0, Field<ComboBox>(form, "cmbCondition").SelectedIndex);
                Assert.True(Field<Button>(form, "btnCancelSchedule").Enabled);
                // Cancelling the schedule still closes the dialog with OK, but clears the timer
                // from the job.
                Click(form, "btnCancelSchedule_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            Assert.False(job.HasTimer);
        }
    }
}
