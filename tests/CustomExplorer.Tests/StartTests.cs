/*
 * Both tests start the application through the test harness and drive it by control names. One
 * clicks each navigation button and checks which tab page it selects. The other opens the settings
 * screen and checks that every settings link leaves exactly one matching page visible.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CustomExplorer.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsStartTimeAndEveryPage()
        {
            using (App app = new App())
            {
                // Polls until the status label shows the start-time text, so the navigation steps
                // below only run once start-up has finished.
                Assert.True(App.WaitFor(() => app.Get<Label>("Status").Text.StartsWith("Время запуска")));
                TabControl tabs = app.Get<TabControl>("tabControl1");
                // Each pair is a button name and the Name of the tab page that clicking it must
                // select.
                foreach (var (button, page) in new[] { ("button5", "Find"), ("button10", "Explorer"), ("button33", "Perfomance"), ("button4", "Settings"), ("button1", "Groups") })
                {
                    app.Click(button);
                    Assert.Equal(page, tabs.SelectedTab.Name);
                }
            }
        }

        [Fact]
        public void EachSettingsLinkShowsOnlyItsPage()
        {
            using (App app = new App())
            {
                app.Click("button4");
                Control.ControlCollection pages = app.Get<FlowLayoutPanel>("flowLayoutPanel2").Controls;
                var links = app.Get<FlowLayoutPanel>("flowLayoutPanel1").Controls.OfType<LinkLabel>().Concat(app.Get<FlowLayoutPanel>("flowLayoutPanel5").Controls.OfType<LinkLabel>());
                // The query is evaluated lazily, so each use re-reads both panels; linkLabel5 is
                // left out of the clicks.
                foreach (LinkLabel link in links.Where(l => l != app.Get<LinkLabel>("linkLabel5")))
                {
                    // OnLinkClicked is protected, so reflection is used to raise the LinkClicked
                    // event with the label's first link, as a real mouse click would.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    Assert.Equal(new[] { link.Text }, pages.Cast<Control>().Where(c => c.Visible).Select(c => c.Text));
                }
                // links still includes the skipped linkLabel5, so subtracting one asserts that
                // exactly nine links were clicked and checked.
                Assert.Equal(9, links.Count() - 1);
            }
        }
    }
}
