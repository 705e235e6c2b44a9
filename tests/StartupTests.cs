/*
 * Tests how the Startup Form handles the test case. A command-line value of 1 or 2 runs at once
 * when the form is built. Any other value is only shown in the text box, with Run disabled. Run is
 * enabled only for 1 or 2, and Default restores 1.
 */
using System.Windows.Forms;
using Xunit;

namespace MyNamespace.Tests
{
  public class StartupTests : ProgramTest
  {
    [Fact]
    public void CommandLineTestCaseRunsAtOnceOtherwiseWaits()
    {
      Global.command = "2";
      new StartupForm();
      Assert.NotNull(StartupForm.objRunForm);
      Assert.Contains("Test Case 2:", Global.runTextOut.Text);

      // Resetting Global and the run form makes the second construction start like a fresh
      // program.
      new Global();
      StartupForm.objRunForm = null;
      Global.command = "7";
      StartupForm startup = new StartupForm();
      Assert.Null(StartupForm.objRunForm);
      Assert.Equal("7", Find<TextBox>(startup, "textBoxTestCase").Text);
      Assert.False(Find<Button>(startup, "buttonRun").Enabled);
    }

    [Fact]
    public void RunIsEnabledForTestCaseOneOrTwoAndDefaultRestoresOne()
    {
      StartupForm startup = new StartupForm();
      startup.Show();
      TextBox box = Find<TextBox>(startup, "textBoxTestCase");
      Button run = Find<Button>(startup, "buttonRun");
      // Each pair is the typed text and whether Run must then be enabled.
      foreach (var c in new[] { ("2", true), ("3", false), ("x", false), ("1", true), ("", false) })
      {
        box.Text = c.Item1;
        Assert.Equal(c.Item2, run.Enabled);
      }
      Find<Button>(startup, "buttonDefault").PerformClick();
      Assert.Equal("1", box.Text);
      Assert.True(run.Enabled);
    }
  }
}
