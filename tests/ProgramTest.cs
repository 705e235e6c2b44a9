/*
 * Disabling parallel tests is needed because every test here changes Global's static state and the
 * process-wide current directory. The base class builds that state before each test and undoes it
 * in Dispose, and StartRun and Find are the helpers the derived tests share.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyNamespace.Tests
{
  // Each test starts as the program does, Global constructed, in a directory of its own that holds
  // the help file; its forms are closed afterwards.
  public abstract class ProgramTest : IDisposable
  {
    /// <summary>
    /// The GUID makes the directory name unique for each test instance.
    /// </summary>
    protected readonly string dir = Path.Combine(Path.GetTempPath(), "algo358f-" + Guid.NewGuid().ToString("N"));
    private readonly string oldDir = Environment.CurrentDirectory;

    protected ProgramTest()
    {
      Directory.CreateDirectory(dir);
      File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Algo358FHelp.txt"),
                Path.Combine(dir, "Algo358FHelp.txt"));
      Environment.CurrentDirectory = dir;
      new Global();
      // A bare file name puts the log in the current directory, which is the test's directory.
      Global.logFileB = "Algo358F.Log";
      // The run form is held in a static field, so one left by an earlier test is cleared.
      StartupForm.objRunForm = null;
    }

    protected static RunForm StartRun(int it)
    {
      RunForm run = new RunForm();
      run.Show();
      run.Run(it);
      return run;
    }

    protected static T Find<T>(Control form, string name) where T : Control
    {
      return (T)form.Controls.Find(name, true)[0];
    }

    public void Dispose()
    {
      // A log left open would keep its file in use when the directory is deleted.
      if (Global.logg) Global.outL.Close();
      // The open forms are copied to a list first, since disposing a form changes
      // Application.OpenForms.
      foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
      // The old directory is restored first, so that dir is no longer current when it is deleted.
      Environment.CurrentDirectory = oldDir;
      Directory.Delete(dir, true);
    }
  }
}
