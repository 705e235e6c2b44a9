/*
 * Tests Global's log and file helpers. Logging is switched from the Run Form's Log button and must
 * record only what was written while it was on. ClearLog empties the log file and keeps logging on
 * or off as it was. WriteT wraps text, and OpenRead falls back to homeDir. Log reads the log file
 * from the test's own directory.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace MyNamespace.Tests
{
  public class GlobalTests : ProgramTest
  {
    private string Log()
    {
      return File.ReadAllText(Path.Combine(dir, "Algo358F.Log"));
    }

    [Fact]
    public void LoggingRecordsWhatTheRunFormShowsOnce()
    {
      StartupForm startup = new StartupForm();
      startup.Show();
      Find<Button>(startup, "buttonRun").PerformClick();
      RunForm run = StartupForm.objRunForm;
      Button logButton = Find<Button>(run, "buttonLog");

      // The run started from the Startup Form came before this click, so test case 1 must stay out
      // of the log; the run of test case 2 falls between the two clicks.
      logButton.PerformClick();
      Assert.True(Global.logg);
      Assert.Contains("Log file Algo358F.Log Opened for Append", Global.runTextOut.Text);
      run.Calculate("2");
      logButton.PerformClick();
      Assert.False(Global.logg);

      string log = Log();
      // Opening the log writes a header with the title and version.
      Assert.Contains(Global.title + ", " + Global.version, log);
      Assert.DoesNotContain("Test Case 1:", log);
      Assert.Single(Regex.Matches(log, "Test Case 2:"));
      Assert.Single(Regex.Matches(log, "Largest"));

      // Closing the run form with logging on closes the log.
      logButton.PerformClick();
      // Closing with logging on must close the log, leaving the Closed line and a blank line at
      // its end.
      run.Close();
      Assert.False(Global.logg);
      Assert.Matches("Log file Algo358F.Log Closed [^\n]*\n\n$", Log());
    }

    [Fact]
    public void ClearLogEmptiesTheLogAndKeepsLoggingOnOrOff()
    {
      Global.outS = new RichTextBox();
      // With logging off, ClearLog must replace this earlier content with just the header.
      File.WriteAllText("Algo358F.Log", "old run\n");
      Global.ClearLog();
      Assert.False(Global.logg);
      Assert.DoesNotContain("old run", Log());
      Assert.Contains(Global.title + ", " + Global.version, Log());

      // With logging on, lines written before the clear are dropped, and logging stays on for
      // writes after it.
      Global.ToggleLogg();
      Global.WriteLn("before clear");
      Global.ClearLog();
      Assert.True(Global.logg);
      Global.WriteLn("after clear");
      Global.ToggleLogg();
      Assert.DoesNotContain("before clear", Log());
      Assert.Contains("after clear", Log());
    }

    [Fact]
    public void WriteTWrapsAtTheWidth()
    {
      RichTextBox box = new RichTextBox();
      // The expected text breaks after four characters on the first line and after ten on the
      // next.
      Global.WriteT(box, Global.nullF, "abcdefghijklmno", 6, 10);
      Assert.Equal("abcd\nefghijklmn\no", box.Text);
    }

    [Fact]
    public void OpenReadLooksInHomeDirAfterTheCurrentDirectory()
    {
      Global.outS = new RichTextBox();
      // The file exists only in homeDir, not in the current directory.
      Global.homeDir = Directory.CreateDirectory(Path.Combine(dir, "home")).FullName;
      File.WriteAllText(Path.Combine(Global.homeDir, "data.txt"), "in home");
      StreamReader inF = null;

      Assert.True(Global.OpenRead(ref inF, "data.txt", ""));
      Assert.Equal("in home", inF.ReadToEnd());
      inF.Close();
      // Looking in homeDir must leave the current directory as it was.
      Assert.Equal(dir, Directory.GetCurrentDirectory());

      // A file found in neither place returns false and writes a message to outS.
      Assert.False(Global.OpenRead(ref inF, "missing.txt", ""));
      Assert.Contains("Cannot open file missing.txt for input", Global.outS.Text);
    }
  }
}
