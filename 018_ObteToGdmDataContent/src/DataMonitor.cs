using System;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// The data monitor the IDE loads by this assembly and class name (050 MyApp, "Monitors all
    /// dataloads scheduled"): while online it lists the enabled input files of the data suppliers
    /// by the time of day their load window opens (name, code, window, delivery calendar,
    /// content), and clears the list offline. Its licence is the DataContent product's.
    /// </summary>
    [GdmExtension("2AD70CE2-25F4-4C95-BA32-AB13C76CEBC3", ProductKind.DataContent)]
    [GroupPolicy(@"ObteTo\DashBoard", "DisableDataMonitor")]
    public sealed class DataMonitor : Monitor
    {
        private readonly ListView lvLoads = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public DataMonitor()
        {
            Title = "Data Monitor";
            Description = "Monitors all dataloads scheduled";
            Options = MonitorOption.RunsOnline;
            foreach (var c in new[] { "Name", "Code", "Window", "Delivery Calendar", "Content" })
                lvLoads.Columns.Add(c, c == "Name" ? 180 : 100);
            Controls.Add(lvLoads);
            IdeOnline += (s, e) => ListLoads();
            IdeOffline += (s, e) => lvLoads.Items.Clear();
        }

        internal ListView Loads { get { return lvLoads; } }

        /// <summary>
        /// The scheduled loads: enabled input files ordered by the start of their window (minutes
        /// from midnight), shown as "hh:mm - hh:mm".
        /// </summary>
        internal void ListLoads()
        {
            lvLoads.BeginUpdate();
            lvLoads.Items.Clear();
            foreach (var file in Types.DataSuppliers.GetContentFiles().Where(f => f.IsEnabled).OrderBy(f => f.StartTime).ThenBy(f => f.Name))
            {
                var content = Types.DataSuppliers.FindContent(file.ContentId);
                lvLoads.Items.Add(new ListViewItem(new[] { file.Name, file.Code, Window(file.StartTime, file.EndTime), file.DeliveryCal, content?.Name }) { Tag = file });
            }
            lvLoads.EndUpdate();
        }

        internal static string Window(int start, int end)
        {
            return TimeSpan.FromMinutes(start).ToString(@"hh\:mm") + " - " + TimeSpan.FromMinutes(end).ToString(@"hh\:mm");
        }
    }
}
