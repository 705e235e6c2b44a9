/*
 * Tests the Help Form after a run of test case 1. It must show the help file from its start, and
 * its Find buttons must step down and up through matches of the search text. OpenHelp does the
 * run, then shows the form and fills it.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MyNamespace.Tests
{
  public class HelpTests : ProgramTest
  {
    private HelpForm OpenHelp()
    {
      StartRun(1);
      HelpForm help = new HelpForm();
      help.Show();
      help.Help();
      return help;
    }

    [Fact]
    public void HelpShowsTheHelpFileFromItsTop()
    {
      HelpForm help = OpenHelp();
      RichTextBox box = Find<RichTextBox>(help, "richTextOut");
      Assert.Equal(Global.title + " - Help", help.Text);
      Assert.Equal(File.ReadAllText("Algo358FHelp.txt"), box.Text);
      Assert.Equal(0, box.SelectionStart);
    }

    [Fact]
    public void FindGoesDownAndUpBetweenMatchesAndEmptyTextFindsNothing()
    {
      HelpForm help = OpenHelp();
      RichTextBox box = Find<RichTextBox>(help, "richTextOut");
      Button down = Find<Button>(help, "buttonFind"), up = Find<Button>(help, "buttonFindUp");
      // These are the first three places where matrix occurs, so the help file must contain it at
      // least three times.
      int first = box.Text.IndexOf("matrix"), second = box.Text.IndexOf("matrix", first + 1);
      int third = box.Text.IndexOf("matrix", second + 1);

      Find<TextBox>(help, "textBoxFind").Text = "matrix";
      down.PerformClick();
      Assert.Equal(first, box.SelectionStart);
      Assert.Equal("matrix", box.SelectedText);
      // Two more downward finds go from the first match to the third, and one upward find goes
      // back to the second.
      down.PerformClick();
      down.PerformClick();
      Assert.Equal(third, box.SelectionStart);
      up.PerformClick();
      Assert.Equal(second, box.SelectionStart);

      // An empty search text moves nothing: the selection stays on the second match at its full
      // length.
      Find<TextBox>(help, "textBoxFind").Text = "";
      down.PerformClick();
      up.PerformClick();
      Assert.Equal(second, box.SelectionStart);
      Assert.Equal("matrix".Length, box.SelectionLength);
    }
  }
}
