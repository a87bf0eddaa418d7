using System;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Workflow;
using ObteTo.Gdm.Workflow.API;
using Xunit;

// The "new variable" screen a step's inputs and outputs are extended with.
public class VariableScreenTests
{
    static T Field<T>(object form, string name) =>
        (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

    [Fact]
    public void A_new_variable_is_handed_to_the_manager_with_its_kind_and_options()
    {
        var manager = new WorkflowManager(new GdmActions());
        using (var form = new frmVariable(manager, new Variables()))
        {
            // The screen opens (its Load fills the value kinds), the user fills it and presses OK.
            form.Show();
            Field<TextBox>(form, "txtName").Text = " rate_1 ";
            Field<ComboBox>(form, "cmbKind").SelectedItem = ValueKind.Double;
            Field<TextBox>(form, "txtDescription").Text = "Daily rate";
            Field<CheckBox>(form, "chkOptional").Checked = true;
            form.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        Assert.Equal("rate_1", manager.SelVariable.Name);
        Assert.Equal(ValueKind.Double, manager.SelVariable.Kind);
        Assert.Equal("Daily rate", manager.SelVariable.Description);
        Assert.True(manager.SelVariable.IsOptional);
    }
}
