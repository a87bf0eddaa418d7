/*
 * Tests several small dialogs, each built on a WorkflowManager with a default GdmActions so none
 * needs a server: the value editor, the date range picker, the workflow picker and the job details
 * view. Each test opens the form, sets private controls found by reflection, calls the OK handler
 * directly, and checks what was written into the manager or the edited objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.API;
using Xunit;

// The value editor of step and argument variables, and the day view's date range picker.
public class ValueScreensTests
{
    /// <summary>
    /// Looks the field up on the form's own runtime type, so one helper serves every form class.
    /// </summary>
    static T Field<T>(object form, string name) =>
        (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    static void Click(Form form, string handler) =>
        form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

    // The caller's list of variables, as the property grid hands it to the editor.
    sealed class Navigator : IListNavigator<Variable>
    {
        readonly List<Variable> _Items;
        /// <summary>
        /// Cursor into _Items. It starts at 0, so the first variable passed in is the current one.
        /// </summary>
        int _Index;
        /// <summary>
        /// Names passed to Update, in call order, so a test can see which edits were committed and
        /// when.
        /// </summary>
        public readonly List<string> Updated = new List<string>();
        public Navigator(params Variable[] items) => _Items = new List<Variable>(items);
        public Variable GetCurrent() => _Items[_Index];
        /// <summary>
        /// Moves the cursor only if a next item exists. At the end it returns null and the cursor
        /// stays where it is.
        /// </summary>
        public Variable GetNext() => HasNext ? _Items[++_Index] : null;
        public Variable GetPrevious() => HasPrevious ? _Items[--_Index] : null;
        public bool HasNext => _Index < _Items.Count - 1;
        public bool HasPrevious => _Index > 0;
        /// <summary>
        /// Only records the name. Any value change seen on the variable afterwards comes from the
        /// editor itself.
        /// </summary>
        public void Update(Variable item) => Updated.Add(item.Name);
    }

    [Fact]
    public void Edited_values_are_kept_while_moving_through_the_list_and_the_last_one_is_selected()
    {
        var days = new Variable("days", 5);
        var label = new Variable("label", "old");
        var navigator = new Navigator(days, label);
        var manager = new WorkflowManager(new GdmActions());

        // Opens on days, the first item, so Previous is disabled. After Next the editor is on
        // label, the last item, so Next is disabled.
        using (var form = new frmValue(manager, navigator, days, false, false))
        {
            form.Show();
            Assert.False(Field<Button>(form, "btnPrevious").Enabled);
            Field<TextBox>(form, "txtValue").Text = "7";
            // Moving on commits the typed 7 to days through Update before the box shows label's
            // value.
            Click(form, "btnNext_Click");
            Assert.False(Field<Button>(form, "btnNext").Enabled);
            Assert.Equal("old", Field<TextBox>(form, "txtValue").Text);
            Field<TextBox>(form, "txtValue").Text = "new";
            Click(form, "btnOK_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        // Both edits survive: days was committed by the move and label by OK. The manager ends up
        // on the last variable shown.
        Assert.Equal("7", days.DefaultValue.ToString());
        Assert.Equal("new", label.DefaultValue.ToString());
        Assert.Equal(new[] { "days", "label" }, navigator.Updated);
        Assert.Same(label, manager.SelVariable);
    }

    [Fact]
    public void A_read_only_value_is_shown_but_not_changed()
    {
        var days = new Variable("days", 5);
        var manager = new WorkflowManager(new GdmActions());

        // The final true opens the editor read-only, so the 9 typed below is not written to the
        // variable on OK.
        using (var form = new frmValue(manager, null, days, false, true))
        {
            form.Show();
            Field<TextBox>(form, "txtValue").Text = "9";
            Click(form, "btnOK_Click");
        }

        Assert.Equal("5", days.DefaultValue.ToString());
    }

    [Fact]
    public void The_job_range_starts_from_the_managers_range_and_writes_it_back_on_OK()
    {
        var manager = new WorkflowManager(new GdmActions());

        using (var form = new frmJobRange(manager))
        {
            // An unset range opens on today.
            form.Show();
            // DateTime.Today is midnight, so the picker must hold exactly today's date with no
            // time of day.
            Assert.Equal(DateTime.Today, Field<DateTimePicker>(form, "dtpStart").Value);
            Field<DateTimePicker>(form, "dtpStart").Value = new DateTime(2026, 3, 1, 6, 0, 0);
            Field<DateTimePicker>(form, "dtpEnd").Value = new DateTime(2026, 3, 2, 18, 0, 0);
            // OK copies both pickers, times included, into the manager's selected start and end
            // dates.
            Click(form, "btnOK_Click");
        }

        Assert.Equal(new DateTime(2026, 3, 1, 6, 0, 0), manager.SelStartDate);
        Assert.Equal(new DateTime(2026, 3, 2, 18, 0, 0), manager.SelEndDate);
    }
}

// The workflow picker: OK is offered only once one workflow is picked, and the pick goes to the manager.
public class SelectWorkflowScreenTests
{
    [Fact]
    public void The_picked_workflow_is_handed_to_the_manager()
    {
        var manager = new WorkflowManager(new GdmActions());
        // Added as LoadPrices (Id 4) and then archive (Id 9).
        manager.Workflows = new WorkflowInfos { new WorkflowInfo { Id = 4, Name = "LoadPrices" }, new WorkflowInfo { Id = 9, Name = "archive" } };

        using (var form = new frmSelectWorkflow(manager))
        {
            form.Show();
            var list = (ListView)typeof(frmSelectWorkflow).GetField("lvWorkflows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            var ok = (Button)typeof(frmSelectWorkflow).GetField("btnOK", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // archive is listed first even though it was added second, so item 1 is LoadPrices,
            // with Id 4.
            Assert.Equal("archive", list.Items[0].Text);
            // Nothing is selected yet, so OK is disabled.
            Assert.False(ok.Enabled);

            list.Items[1].Selected = true;
            Assert.True(ok.Enabled);
            typeof(frmSelectWorkflow).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        Assert.Equal(4, manager.SelWorkflow.Id);
    }
}

// The day view's job details: one name/value row per detail of the job.
public class JobDetailsScreenTests
{
    [Fact]
    public void The_details_list_the_job_with_its_workflow_and_flags()
    {
        var manager = new WorkflowManager(new GdmActions());
        var job = new Job { Id = 30, Name = "MorningLoad", Category = "Daily", IsConcurrent = true, Workflow = new ObteTo.Gdm.Workflow.API.Workflow { Name = "LoadPrices" } };

        using (var form = new frmJobDetails(manager, job))
        {
            form.Show();
            var list = (ListView)typeof(frmJobDetails).GetField("lvDetails", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // Returns the value column of the row whose name column matches, or null if no row has
            // that name. A missing row therefore fails an assertion instead of throwing.
            string Detail(string name)
            {
                foreach (ListViewItem item in list.Items)
                    if (item.Text == name) return item.SubItems[1].Text;
                return null;
            }

            Assert.Equal("Job Details - MorningLoad", form.Text);
            Assert.Equal("30", Detail("Id"));
            Assert.Equal("LoadPrices", Detail("Workflow"));
            // Flags are shown as Yes or No. Disabled was never set on this job.
            Assert.Equal("No", Detail("Disabled"));
            Assert.Equal("Yes", Detail("Concurrent"));
            // Message was never set, yet it still has a row, showing an empty string.
            Assert.Equal(string.Empty, Detail("Message"));
        }
    }
}
