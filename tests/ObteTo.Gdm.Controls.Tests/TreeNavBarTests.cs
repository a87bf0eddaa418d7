/*
 * Clicks TreeNavBar buttons through PerformClick on a shown form and records the button from each
 * ButtonClick event. Enabled buttons must be reported in click order, while a disabled one raises
 * nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class TreeNavBarTests
    {
        [Fact]
        public void EachButtonReportsItselfAndADisabledOneNothing()
        {
            var form = new Form();
            var bar = new TreeNavBar { Dock = DockStyle.Top };
            form.Controls.Add(bar);
            form.Show();
            var clicked = new List<TreeNavBarButton>();
            bar.ButtonClick += (s, e) => clicked.Add(e.Button);

            bar.PerformClick(TreeNavBarButton.Back);
            bar.PerformClick(TreeNavBarButton.LevelUp);
            bar.PerformClick(TreeNavBarButton.FindNext);
            // Forward is disabled before its click, so that click adds nothing to the list.
            bar.SetEnableState(TreeNavBarButton.Forward, false);
            bar.PerformClick(TreeNavBarButton.Forward);

            Assert.Equal(new[] { TreeNavBarButton.Back, TreeNavBarButton.LevelUp, TreeNavBarButton.FindNext }, clicked.ToArray());
            Assert.False(bar.GetEnableState(TreeNavBarButton.Forward));
            // Closes the form the test opened.
            form.Close();
        }
    }
}
