/*
 * Checks that FMain keeps the export field list, its order and both path boxes across a restart,
 * and that chosen fields are left out of the frequent list.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace edinet2csv.Tests
{
	public class FieldListTests : TestBase
	{
		[Fact]
		public void ChosenFieldsTheirOrderAndThePathsComeBackAtTheNextStart()
		{
			FMain main = showmain();
			ListBox exportlist = find<ListBox>(main, "ExportFieldListBox");
			// Three add clicks take the first three frequent items in order.
			click(main, "addbutton");
			click(main, "addbutton");
			click(main, "addbutton");
			Assert.Equal(new[] { "売上高", "営業利益", "経常利益" }, items(main, "ExportFieldListBox"));

			// 経常利益 at index 2 goes up twice to index 0, then down once to index 1.
			exportlist.SelectedIndex = 2;
			click(main, "upbutton");
			click(main, "upbutton");
			click(main, "downbutton");
			Assert.Equal(new[] { "売上高", "経常利益", "営業利益" }, items(main, "ExportFieldListBox"));
			exportlist.SelectedIndex = 0;
			// Removes 売上高, the item now at index 0.
			click(main, "removebutton");
			find<TextBox>(main, "csvtextbox").Text = "/tmp/out.csv";
			find<TextBox>(main, "edinettextbox").Text = "/tmp/edinet";

			// 終了 saves the same way before it quits.
			typeof(FMain).GetMethod("saveexportfields", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
			main.Dispose();
			main = showmain();

			Assert.Equal(new[] { "経常利益", "営業利益" }, items(main, "ExportFieldListBox"));
			// Of the four frequent items, the two still chosen are left out, leaving 売上高 and
			// 当期純利益.
			Assert.Equal(new[] { "売上高", "当期純利益" }, items(main, "FrequentFieldListBox"));
			Assert.Equal("/tmp/out.csv", find<TextBox>(main, "csvtextbox").Text);
			Assert.Equal("/tmp/edinet", find<TextBox>(main, "edinettextbox").Text);
		}
	}
}
