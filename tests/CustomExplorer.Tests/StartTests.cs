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
                Assert.True(App.WaitFor(() => app.Get<Label>("Status").Text.StartsWith("Время запуска")));
                TabControl tabs = app.Get<TabControl>("tabControl1");
                foreach (var (button, page) in new[] { ("button5", "Find"), ("button10", "Explorer"), ("button33", "Perfomance"), ("button4", "Settings"), ("button1", "Groups") })
                {
                    app.Click(button);
                    Assert.Equal(page, tabs.SelectedTab.Name);
                }
            }
        }
    }
}
