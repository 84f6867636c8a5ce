/*
 * Tests FSetup through the main window: the starting checks and labels in the tag list, saving
 * changed checks into the main window's frequent item list, and cancelling with nothing changed.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace edinet2csv.Tests
{
	public class SetupTests : TestBase
	{
		private static ListView showsetup(FMain in_main)
		{
			click(in_main, "setupbutton");
			return find<ListView>(openform<FSetup>(), "taglistview");
		}

		[Fact]
		public void CheckedTagsAreTheFrequentItemsAfterSaving()
		{
			FMain main = showmain();
			ListView tags = showsetup(main);
			Assert.False(main.Visible);
			// In the test database, the first four tags start out as frequent items.
			Assert.Equal(new[] { true, true, true, true, false, false }, tags.Items.Cast<ListViewItem>().Select(item => item.Checked));
			Assert.Equal("資産", tags.Items[4].Text);
			Assert.Equal("jpfr-t-cte:Assets", tags.Items[4].SubItems[1].Text);

			tags.Items[4].Checked = true;
			tags.Items[0].Checked = false;
			click(openform<FSetup>(), "savebutton");

			Assert.True(main.Visible);
			// 売上高 was unchecked and 資産 checked, so the reloaded list drops the first and adds the
			// second.
			Assert.Equal(new[] { "営業利益", "経常利益", "当期純利益", "資産" }, items(main, "FrequentFieldListBox"));
		}

		[Fact]
		public void CancelChangesNothing()
		{
			FMain main = showmain();
			ListView tags = showsetup(main);
			tags.Items[4].Checked = true;
			tags.Items[0].Checked = false;
			click(openform<FSetup>(), "cancelbutton");

			Assert.True(main.Visible);
			// The same check changes are discarded, so the original four remain.
			Assert.Equal(new[] { "売上高", "営業利益", "経常利益", "当期純利益" }, items(main, "FrequentFieldListBox"));
		}
	}
}
