using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE's batch updates, property versioning, export book and available commands, through
    /// the IDE's data manager, transforms and menus against the server stand-in. The browser, the
    /// property grid and the explorer that call them are ActiveX report controls and command
    /// bars, so each test starts where their call lands.
    /// </summary>
    public class BatchUpdateTests
    {
        // Answers the modal screen of the type named once it is up, as the user would.
        private static void WhenShown(string type, Action<Form> answer)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == type && f.Visible);
                if (form == null)
                    return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        private static IEnumerable<T> All<T>(Control control) where T : Control =>
            control.Controls.Cast<Control>().SelectMany(c => c is T t ? new[] { t } : All<T>(c));

        // A template as the server would list it: Region is shown in lists and versioned.
        private static Template Curves() => new Template("CURVES", "Curves", 1)
        {
            Id = 7,
            Properties = new TemplateProperties
            {
                new TemplateProperty("Region", 1) { BaseType = BaseType.String, ShowInList = true, EnableVersioning = true },
                new TemplateProperty("Desk", 1) { BaseType = BaseType.String, ShowInList = true },
            }
        };

        [Fact]
        public void BatchUpdateOfSelectedModelsHandsItsValuesToTheServer()
        {
            using (var ide = new IdeStart())
            {
                ide.Connect();
                var data = ide.App.Data;
                data.Templates.Add(Curves());
                var models = new ModelInfos(new[] { new ModelInfo("Curves", "BRENT", "Brent", 1, 7), new ModelInfo("Curves", "WTI", "WTI", 1, 7) });
                string[] listed = null, properties = null;
                string refusal = null;
                WhenShown("frmBatchUpdates", frm =>
                {
                    var list = All<CheckedListBox>(frm).Single();
                    listed = list.CheckedItems.Cast<object>().Select(p => p.ToString()).ToArray();
                    var grid = All<DataGridView>(frm).Single();
                    properties = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
                    grid.Rows[0].Cells[1].Value = "Europe";
                    All<Button>(frm).Single(b => b.Text == "OK").PerformClick();
                    // The server refused: the screen stays open and says why.
                    refusal = frm.Visible ? frm.Controls.OfType<Label>().Single().Text : null;
                    frm.Close();
                });

                // IdeManager.BatchUpdate's call for the models selected in a data view.
                data.ShowBatchUpdates(models, null, false);

                Assert.Equal(new[] { "Brent", "WTI" }, listed);
                Assert.Equal(new[] { "Region", "Desk" }, properties);
                Assert.Contains(ide.Server.Calls, c => c.EndsWith(" updateBulkModels"));
                Assert.False(string.IsNullOrEmpty(refusal));
                // The stand-in serves no bulk update: it refuses at the licence (or, before it
                // answered so, as a method it lacks).
                Assert.True(refusal.Contains("No such method") || new Exception(refusal).GetAPIError() == APIErrors.LICENSE_PRODUCT_ACCESS, refusal);
            }
        }

        [Fact]
        public void EditingAVersionedPropertyAsksWhenAndWhy()
        {
            using (var ide = new IdeStart())
            {
                ide.Connect();
                var data = ide.App.Data;
                var region = new ModelPropertyValue { Name = "Region", Value = "Asia" };
                // The templates come from the server, which lists none here: nothing is versioned.
                Assert.Equal(DialogResult.None, data.ShowPropertyVersioning(7, region));
                Assert.Contains(ide.Server.Calls, c => c.EndsWith(" getAllTemplates"));

                data.Templates.Add(Curves());
                WhenShown("frmPropertyVersioning", frm =>
                {
                    frm.Controls.OfType<DateTimePicker>().Single().Value = new DateTime(2024, 3, 1);
                    frm.Controls.OfType<TextBox>().Single().Text = "Desk moved";
                    All<Button>(frm).Single(b => b.Text == "OK").PerformClick();
                });

                // ModelManager's call when a model's property is edited in the property grid.
                Assert.Equal(DialogResult.OK, data.ShowPropertyVersioning(7, region));
                Assert.Equal(new DateTime(2024, 3, 1), region.EffectiveDate.Date);
                Assert.Equal("Desk moved", region.ModifiedReason);
                Assert.Equal(DialogResult.None, data.ShowPropertyVersioning(7, new ModelPropertyValue { Name = "Desk", Value = "Oil" }));
            }
        }

        [Fact]
        public void TheExportBookTakesTheBatchFormatAndStopsAtTheExportFeature()
        {
            using (var ide = new IdeStart())
            {
                ide.Connect();
                var suppliers = new[] { UriBase.GetUri("datasupplier", "REUTERS") };
                var task = new ExportTask(suppliers) { Format = TransformFormat.Batch };
                task.ResolveFormat();
                Assert.Equal("Batch", task.FormatName);

                // frmExplorer's export of its export book's selected suppliers: this server grants
                // no export feature (its licence refuses), so an access-denied message shows and
                // the wizard does not open.
                var shown = new List<string>();
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                    {
                        shown.Add(box.GetType().Name);
                        box.Close();
                    }
                };
                timer.Start();
                try { MyApp.IdeManager.ExportData(suppliers, TransformFormat.Batch); }
                finally { timer.Dispose(); }
                Assert.Equal(DialogResult.Abort, ide.App.Transforms.DialogResult);
                Assert.NotEmpty(shown);
                Assert.DoesNotContain("frmExportWiz", shown);
            }
        }

        [Fact]
        public void ANodesCommandsAreListedOnTheCommandBarsWhereActiveXStops()
        {
            // frmExplorer lists a plug-in node's commands in the IDE's menus, the main window's
            // command bars: an ActiveX control, whose actions Mono can't reach.
            var stop = Record.Exception(() => new IdeMenusImpl(new AxXtremeCommandBars.AxCommandBars()));
            Assert.IsType<AxHost.InvalidActiveXStateException>(stop);
        }
    }
}
