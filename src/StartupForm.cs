/*
 * Runs the startup window. It prints an introduction and keeps a test-case box that accepts only 1
 * or 2. On Run it creates a RunForm, starts it with the chosen case and hides itself. When
 * Global.command is set at construction, that value is checked and, if valid, run at once. A timer
 * then polls shared flags: it disposes the form once RunForm.startupQuitFlag is set, stays hidden
 * while Global.runFormUp holds, and on request opens a HelpForm or calls SetLogCaption on the
 * stored RunForm; otherwise it shows itself again.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

#endregion

namespace MyNamespace
{
//Start of StartupForm class
//METHOD: SetDefault.
//HANDLERS: buttonDefault_Click, buttonExit_Click, buttonRun_Click, richTextIntro_TextChanged, timerStartup_Tick,
//textBoxTestCase_TextChanged.

//This is the Algo358F Startup Form.

public class StartupForm : Form
{
#region Fields

  private System.Windows.Forms.RichTextBox richTextIntro;
  private System.Windows.Forms.Label labelTestCase;
  private System.Windows.Forms.TextBox textBoxTestCase;
  private System.Windows.Forms.Button buttonDefault;
  private System.Windows.Forms.Button buttonRun;
  private System.Windows.Forms.Button buttonExit;
  private System.Windows.Forms.Timer timerStartup;

  private System.ComponentModel.IContainer components;
  private static int startupTicks = 0;
  private static bool bTc;  //textBoxTestCase.Text is int [1,2].
  private static int defaultTestCase;
  private Font boldFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold    );
  private Font regularFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular );
  /// <summary>
  /// Static so the timer handler can reach the running form to update its log caption.
  /// </summary>
  public static RunForm objRunForm;
#endregion

///<summary>
///Class constructor StartupForm.
///</summary>

  public StartupForm()
  {
    try
    {
      this.InitializeComponent();
      // Cleared before the timer first ticks, since a set flag makes the next tick dispose this
      // form.
      RunForm.startupQuitFlag = false;
      Global.logFileB = "Algo358F.Log";
      startupTicks = 1;
      defaultTestCase = 1;
      this.SetDefault();

      this.Text = Global.title + " - Startup";
      this.Pr( "" );
      this.Pr( "   " + Global.name1 );
      this.Pr( "   " + Global.name2 );
      this.Pr( "   " + Global.version );
      this.Pr( "   " + Global.author );
      this.Pr( "   " + Global.address );
      this.Pr( "" );
      this.Pr( "Algo358F is a program with the following features:" );
      this.Pr( "" );
      this.Pr( "     Tests the CSVD routine, ACM Algorithm 358 in C++." );
      this.Pr( "" );
      this.Pr( "     Computes the Singular Value Decomposition of an m by n" );
      this.Pr( "     complex matrix a, which gives u as an m by m matrix, s an" );
      this.Pr( "     n by n diagonal matrix and u an n by n matrix, such that" );
      this.Pr( "     a = u * s * Conj(Tran(v))." );
      this.Pr( "" );
      this.Pr( "     See: http://www.library.cornell.edu/nr/bookcpdf/c2-6.pdf" );
      this.Pr( "     Numerical Recipes Books On-Line." );
      this.Pr( "" );
      this.Pr( "     See:" );
      this.Pr( "http://www.people.example/f77_src/toms358/toms358.f" );
      this.Pr( "http://www.people.example/f77_src/toms358/toms358_prb.f" );
      this.Pr( "     for the FORTRAN code." );
      this.Pr( "     " );
      if( Global.command != "" )
      {
        textBoxTestCase.Text = Global.command;
        textBoxTestCase_TextChanged();
        // An invalid command-line case leaves the form waiting for input instead of starting a
        // run.
        if( !bTc ) return;
        buttonRun_Click();
        return;
      }
      // Assigning the text raises TextChanged, which checks the value and sets the box font and
      // the Run button.
      textBoxTestCase.Text = "1";
    }
    catch
    {
      base.Dispose( true );
      throw;
    }
  }


#region Methods


  protected override void Dispose( bool disposing )
  {
    try
    {
      if( disposing )
      {
        if( components != null ) components.Dispose();
      }
    }
    finally
    {
      base.Dispose( disposing );
    }
  }
  private void InitializeComponent()
  {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));
      this.richTextIntro = new System.Windows.Forms.RichTextBox();
      this.labelTestCase = new System.Windows.Forms.Label();
      this.textBoxTestCase = new System.Windows.Forms.TextBox();
      this.buttonDefault = new System.Windows.Forms.Button();
      this.buttonRun = new System.Windows.Forms.Button();
      this.buttonExit = new System.Windows.Forms.Button();
      this.timerStartup = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      //
      //richTextIntro
      //
      this.richTextIntro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(244)))), ((int)(((byte)(255)))));
      this.richTextIntro.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.richTextIntro.ForeColor = System.Drawing.Color.Blue;
      this.richTextIntro.Location = new System.Drawing.Point(0, 0);
      this.richTextIntro.Name = "richTextIntro";
      this.richTextIntro.ReadOnly = true;
      this.richTextIntro.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
      this.richTextIntro.Size = new System.Drawing.Size(464, 472);
      this.richTextIntro.TabIndex = 7;
      this.richTextIntro.Text = "";
      this.richTextIntro.TextChanged += new System.EventHandler(this.richTextIntro_TextChanged);
      //
      //labelTestCase
      //
      this.labelTestCase.Location = new System.Drawing.Point(488, 189);
      this.labelTestCase.Name = "labelTestCase";
      this.labelTestCase.Size = new System.Drawing.Size(100, 16);
      this.labelTestCase.TabIndex = 3;
      this.labelTestCase.Text = "Test Case Number";
      //
      //textBoxTestCase
      //
      this.textBoxTestCase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBoxTestCase.Location = new System.Drawing.Point(496, 208);
      this.textBoxTestCase.Name = "textBoxTestCase";
      this.textBoxTestCase.Size = new System.Drawing.Size(72, 20);
      this.textBoxTestCase.TabIndex = 5;
      this.textBoxTestCase.Text = "1";
      this.textBoxTestCase.TextChanged += new System.EventHandler(this.textBoxTestCase_TextChanged);
      //
      //buttonDefault
      //
      this.buttonDefault.Location = new System.Drawing.Point(480, 280);
      this.buttonDefault.Name = "buttonDefault";
      this.buttonDefault.Size = new System.Drawing.Size(104, 24);
      this.buttonDefault.TabIndex = 6;
      this.buttonDefault.Text = "Default Settings";
      this.buttonDefault.UseVisualStyleBackColor = true;
      this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
      //
      //buttonRun
      //
      this.buttonRun.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.buttonRun.Location = new System.Drawing.Point(480, 432);
      this.buttonRun.Name = "buttonRun";
      this.buttonRun.Size = new System.Drawing.Size(40, 24);
      this.buttonRun.TabIndex = 0;
      this.buttonRun.Text = "Run";
      this.buttonRun.UseVisualStyleBackColor = true;
      this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
      //
      //buttonExit
      //
      this.buttonExit.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.buttonExit.Location = new System.Drawing.Point(536, 432);
      this.buttonExit.Name = "buttonExit";
      this.buttonExit.Size = new System.Drawing.Size(40, 23);
      this.buttonExit.TabIndex = 1;
      this.buttonExit.Text = "Exit";
      this.buttonExit.UseVisualStyleBackColor = true;
      this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
      //
      //timerStartup
      //
      this.timerStartup.Enabled = true;
      this.timerStartup.Tick += new System.EventHandler(this.timerStartup_Tick);
      //
      //StartupForm
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size(600, 470);
      this.Controls.Add(this.buttonExit);
      this.Controls.Add(this.buttonRun);
      this.Controls.Add(this.buttonDefault);
      this.Controls.Add(this.textBoxTestCase);
      this.Controls.Add(this.labelTestCase);
      this.Controls.Add(this.richTextIntro);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "StartupForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "<App.Title> - Startup";
      this.ResumeLayout(false);
      this.PerformLayout();
  }

  private void Pr( string st )
  {
    // Each line gets three extra leading spaces, so "   x" is shown indented by six.
    this.richTextIntro.Text = this.richTextIntro.Text + "   " + st + "\n";
  }

  private void richTextIntro_TextChanged(object sender, System.EventArgs e)
  {
  }

  private void buttonExit_Click(object sender, System.EventArgs e)
  {
    this.Dispose();
  }

  private void textBoxTestCase_TextChanged()
  {
    string st;
    char [] c;
    int n;

    c = new char[1]{' '};
    st = textBoxTestCase.Text.TrimStart( c );
    textBoxTestCase.Text = st;
    // For example, " 2" is trimmed to "2" and sets bTc to true, while "3" or "x" sets it to false.
    bTc = ( (Global.IsInt32( st )) && ((Convert.ToInt32( st )==1 )||(Convert.ToInt32( st )==2 )));
    n = st.Length;
    // Trailing spaces are removed and the caret is moved to the end so typing continues after the
    // digits.
    if( n>0 && st[n-1]==' ' )
    {
      st = st.TrimEnd( c );
      textBoxTestCase.Text = st;
      textBoxTestCase.SelectionStart = st.Length;
    }
    SetFonts( );
  }

  private void textBoxTestCase_TextChanged(object sender, System.EventArgs e)
  {
    textBoxTestCase_TextChanged( );
  }

  private void buttonDefault_Click(object sender, System.EventArgs e)
  {
    SetDefault( );
  }

  private void SetDefault( )
  {
    textBoxTestCase.Text = "1";
    bTc = true;
    // Run can be enabled directly because "1" is always a valid case.
    buttonRun.Enabled = bTc;

  }

  private void buttonRun_Click()
  {
    int testCase;

    // The conversion relies on Run being enabled only for a valid case, or on bTc having been
    // checked on the command-line path.
    testCase = Convert.ToInt32( textBoxTestCase.Text );
    objRunForm = new RunForm();
    objRunForm.Show();
    objRunForm.Run( testCase );
    // The form is hidden rather than disposed, so its timer keeps watching the shared flags.
    this.Hide();

  }

  private void buttonRun_Click(object sender, System.EventArgs e)
  {
    this.buttonRun_Click( );
  }

  private void SetFonts( )
  {
    if( bTc ) textBoxTestCase.Font    = boldFont;
    else      textBoxTestCase.Font    = regularFont;

    buttonRun.Enabled = bTc;
  }

  private void timerStartup_Tick(object sender, System.EventArgs e)
  {
    if( RunForm.startupQuitFlag )
    {
      this.Dispose( );
      return;
    }
    //Hide if RunForm up.
    if( Global.runFormUp )
    {
      this.Hide( );
      // The flag is cleared before the window is created, so each request opens only one HelpForm.
      if( Global.newHelp )
      {
        Global.newHelp = false;
        HelpForm helpForm = new HelpForm();
        helpForm.Show();
        helpForm.Help( );
      }
      if( Global.newSetLogCaption )
      {
        Global.newSetLogCaption = false;
        objRunForm.SetLogCaption();
      }
      return;
    }
    // When no run form is up, the startup window shows itself again, for example after the run
    // form closes.
    this.Show();
  }

#endregion
}//End of StartupForm class partial definition.
//End of source file.
}//End of namespace.
