using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    /// <summary>The type picker the manager opens for a quick list (ShowSelectType).</summary>
    public class PickerTests
    {
        [Fact]
        public void TheCategoryPickerListsTheCategoriesOfTheLoadedCurves()
        {
            // The manager as it stands once its curve definitions are loaded (no server here).
            var manager = (GcbManager)FormatterServices.GetUninitializedObject(typeof(GcbManager));
            typeof(GcbManager).GetField("_CurveDefinitions", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, new CurveDefinitionInfos
            {
                new CurveDefinitionInfo { Category = "Power", Code = "DE", Name = "DE" },
                new CurveDefinitionInfo { Category = "Gas", Code = "TTF", Name = "TTF" },
                new CurveDefinitionInfo { Category = "Power", Code = "FR", Name = "FR" },
            });

            using (var picker = new frmTypePkr(manager, QuickType.Categories, null))
            {
                // What the picker's Shown does first.
                typeof(frmTypePkr).GetMethod("PopulateQuickTypes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { false });

                Assert.Equal(new[] { "Gas", "Power" }, picker.lvSelect.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                picker.lvSelect.Items[0].Selected = true;
                Assert.True(picker.btnOK.Enabled);
            }
        }
    }
}
