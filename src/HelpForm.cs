/*
 * Shows a read-only help window that loads a text file line by line into a rich text box and lets
 * the user search it forward or backward. Help() must be called after construction: it checks and
 * raises the shared Global.helpUp counter, builds the file name, fills the box through ReadHelp,
 * PLn and Prn, and applies the size kept in RunForm.helpWidth and helpHeight, which Dispose writes
 * back when the window closes. The Find buttons, F2, F3 and Enter all go through FindMyText or
 * FindMyTextUp and then SelectFound, which highlights the match using the length of the stored
 * findSt.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using System.IO;
using System.Runtime.InteropServices;
using System.Media;

public unsafe static partial class Module1
{
  /// <summary>
  /// The file name is passed as a raw pointer to a null-terminated UTF-16 string, so the caller
  /// must keep that buffer fixed in memory for the call.
  /// </summary>
  [DllImport("winmm.dll")]
  static public extern bool PlaySoundW(char * pszSound, uint hmod, uint fdwSound);
}

namespace MyNamespace
{
//Start of HelpForm class
//METHOD: Help
//METHOD: Prn
//METHOD: PLn
//METHOD: ReadHelp
//HANDLERS are exitToolStripMenuItem_Click, HelpForm_Resize, buttonFind_Click, buttonFindUp_Click, richTextOut_KeyDown.
//OTHER CODE is SelectFound, FindMyText, FindMyTextUp, Play.

public partial class HelpForm : Form
{
#region Fields
  private System.Windows.Forms.MenuStrip menuStripHelp;
  private System.Windows.Forms.Label labelTitle;
  private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
  private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
  private System.Windows.Forms.RichTextBox richTextOut;
  private System.Windows.Forms.Button buttonFind;
  private System.Windows.Forms.Button buttonFindUp;
  private System.Windows.Forms.TextBox textBoxFind;

  private System.ComponentModel.Container components;
  /// <summary>
  /// Static copy of richTextOut set in the constructor, so Prn always writes into the text box of
  /// the most recently constructed HelpForm.
  /// </summary>
  private static RichTextBox helpTextOut;
  private static string HelpFile;
  /// <summary>
  /// Last search text; SelectFound uses its length as the length of the selection.
  /// </summary>
  private static string findSt;
#endregion
///<summary>
///Class constructor HelpForm.
///</summary>

  public HelpForm()
  {
    try
    {
      this.InitializeComponent();
      helpTextOut = this.richTextOut;
      helpTextOut.Clear();
      findSt = "";
    }
    catch
    {
      // If building the controls throws, the partly built form is released before the exception is
      // rethrown.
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

        #region Free other state (managed objects).
        //START CUSTOM CODE.
    RunForm.helpWidth = this.Width;
    // Saving the size here lets the next Help call open at the same width and height.
    RunForm.helpHeight = this.Height;

        //END CUSTOM CODE.
        #endregion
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
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
    this.menuStripHelp = new System.Windows.Forms.MenuStrip();
    this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.labelTitle = new System.Windows.Forms.Label();
    this.richTextOut = new System.Windows.Forms.RichTextBox();
    this.buttonFind = new System.Windows.Forms.Button();
    this.buttonFindUp = new System.Windows.Forms.Button();
    this.textBoxFind = new System.Windows.Forms.TextBox();
    this.menuStripHelp.SuspendLayout();
    this.SuspendLayout();
    // 
    // menuStripHelp
    // 
    this.menuStripHelp.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.menuStripHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
    this.menuStripHelp.Location = new System.Drawing.Point(0, 0);
    this.menuStripHelp.Name = "menuStripHelp";
    this.menuStripHelp.Size = new System.Drawing.Size(682, 24);
    this.menuStripHelp.TabIndex = 0;
    this.menuStripHelp.Text = "menuStripHelp";
    // 
    // fileToolStripMenuItem
    // 
    this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
    this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
    this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
    this.fileToolStripMenuItem.Text = "&File";
    // 
    // exitToolStripMenuItem
    // 
    this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
    this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
    this.exitToolStripMenuItem.Text = "E&xit";
    this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
    // 
    // labelTitle
    // 
    this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
    this.labelTitle.Location = new System.Drawing.Point(24, 32);
    this.labelTitle.Name = "labelTitle";
    this.labelTitle.Size = new System.Drawing.Size(416, 23);
    this.labelTitle.TabIndex = 1;
    this.labelTitle.Text = "<App.Title> Help Form";
    // 
    // richTextOut
    // 
    this.richTextOut.BackColor = System.Drawing.SystemColors.Window;
    this.richTextOut.Font = new System.Drawing.Font("Courier New", 9.5F, System.Drawing.FontStyle.Bold);
    this.richTextOut.Location = new System.Drawing.Point(0, 59);
    this.richTextOut.Name = "richTextOut";
    this.richTextOut.ReadOnly = true;
    this.richTextOut.Size = new System.Drawing.Size(680, 428);
    this.richTextOut.TabIndex = 0;
    this.richTextOut.Text = "";
    this.richTextOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
    // 
    // buttonFind
    // 
    this.buttonFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.buttonFind.Location = new System.Drawing.Point(440, 32);
    this.buttonFind.Name = "buttonFind";
    this.buttonFind.Size = new System.Drawing.Size(56, 24);
    this.buttonFind.TabIndex = 4;
    this.buttonFind.Text = "F3 Find:";
    this.buttonFind.UseVisualStyleBackColor = true;
    this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
    // 
    // buttonFindUp
    // 
    this.buttonFindUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.buttonFindUp.Location = new System.Drawing.Point(608, 32);
    this.buttonFindUp.Name = "buttonFindUp";
    this.buttonFindUp.Size = new System.Drawing.Size(48, 24);
    this.buttonFindUp.TabIndex = 5;
    this.buttonFindUp.Text = "F2 Up";
    this.buttonFindUp.UseVisualStyleBackColor = true;
    this.buttonFindUp.Click += new System.EventHandler(this.buttonFindUp_Click);
    // 
    // textBoxFind
    // 
    this.textBoxFind.Location = new System.Drawing.Point(504, 32);
    this.textBoxFind.Name = "textBoxFind";
    this.textBoxFind.Size = new System.Drawing.Size(100, 20);
    this.textBoxFind.TabIndex = 2;
    // 
    // HelpForm
    // 
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
    this.ClientSize = new System.Drawing.Size(682, 456);
    this.Controls.Add(this.textBoxFind);
    this.Controls.Add(this.buttonFindUp);
    this.Controls.Add(this.buttonFind);
    this.Controls.Add(this.richTextOut);
    this.Controls.Add(this.labelTitle);
    this.Controls.Add(this.menuStripHelp);
    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
    this.MainMenuStrip = this.menuStripHelp;
    this.Name = "HelpForm";
    this.Text = "<App.Title> - Help";
    this.Resize += new System.EventHandler(this.HelpForm_Resize);
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HelpForm_FormClosing);
    this.menuStripHelp.ResumeLayout(false);
    this.menuStripHelp.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }

  public void Help( )
  {
    // At most three help windows may be open; a fourth is disposed at once, before the counter is
    // raised.
    if( Global.helpUp >= 3 )
    {
      this.Dispose( );
      return;
    }
    Global.helpUp++;
    this.Cursor = Cursors.Arrow;
    this.Text = Global.title + " - Help";
    labelTitle.Text = Global.title + " Help";
    // For example, a pName of "Demo" gives "DemoHelp.txt", looked up under Global.homeDir.
    HelpFile = Global.pName + "Help.txt";
    ReadHelp();
    RunForm.FocusBothUs();
    // Putting the caret at offset 0 makes the first forward search start at the top of the text.
    helpTextOut.Select( 0, 0 );
    helpTextOut.Focus();
    this.Width = RunForm.helpWidth;
    this.Height = RunForm.helpHeight;
  }

  private void ReadHelp( )
  {
    StreamReader inF = null;
    string st;
    // If Global.OpenRead fails, the method returns and the box stays empty.
    if( !Global.OpenRead( ref inF, HelpFile, Global.homeDir ) ) return;
    while( ( st = inF.ReadLine() ) != null )
    {
      this.PLn( st );
    }
    inF.Close();
  }

  private void Prn( string st )
  {
    helpTextOut.AppendText( st );
  }

  private void PLn( string st )
  {
    this.Prn( st + "\n" );
  }

  private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
  {
    Global.helpUp--;
    this.Dispose();
  }

  private void HelpForm_Resize(object sender, System.EventArgs e)
  {
// The text box starts 5 pixels below the title label and fills the rest of the client area,
// leaving a 1 pixel margin on each side.
int top = labelTitle.Height + labelTitle.Top + 5;
richTextOut.SetBounds( 1, top, this.ClientRectangle.Width -2, 
  this.ClientRectangle.Height - top -1 );

  }

  private void richTextOut_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
  {
    //Escape key:
    if( e.KeyCode==Keys.Escape )
    {
      Global.helpUp--;
      this.Dispose( );
    }
    //KeyDown F2:
    if( e.KeyCode==Keys.F2 )
    {
      this.buttonFindUp_Click( sender, e );
    }
    //KeyDown F3, Enter:
    if( e.KeyCode==Keys.F3 || e.KeyCode==Keys.Return )
    {
      this.buttonFind_Click( sender, e );
    }
    //KeyDown CTRL+F:
    if( e.KeyCode==Keys.F && e.Control )
    {
      // Ctrl+F copies the selection into the single-line search box, keeping only its first line.
      string st = richTextOut.SelectedText;
      int i = st.IndexOf( "\n" );
      if( i>=0 ) st = st.Substring( 0, i );  //Shorten before first return.
      textBoxFind.Text = st;
      textBoxFind.Select( 0, st.Length );
      textBoxFind.Focus();
    }
  }

  private void buttonFind_Click(object sender, System.EventArgs e)
  {
    findSt = textBoxFind.Text;
    // The search starts just past the current selection, so repeated finds step to the next match;
    // an end of -1 searches to the end of the text.
    this.SelectFound( this.FindMyText( findSt, richTextOut.SelectionStart + richTextOut.SelectionLength, -1 ) );
  }

  private void buttonFindUp_Click(object sender, System.EventArgs e)
  {
    findSt = textBoxFind.Text;
    // Searches backward over the range from 0 to the selection start; with the caret at 0 the
    // range is empty and FindMyTextUp returns -1.
    this.SelectFound( this.FindMyTextUp( findSt, 0, richTextOut.SelectionStart ) );
  }

  //Mono's Find does not select what it finds; no match leaves the selection as it is.
  private void SelectFound( int index )
  {
    if( index < 0 ) return;
    // Because the search does not match case, a match is as long as the search text, so
    // findSt.Length covers exactly the matched text.
    richTextOut.Select( index, findSt.Length );
    richTextOut.ScrollToCaret();
    richTextOut.Focus();
  }

  public int FindMyText(string searchText, int searchStart, int searchEnd)
  {
    int index, returnValue = -1;
    // An empty search text, a negative start, or an end not past the start (other than -1) returns
    // -1 without calling Find.
    if(searchText.Length > 0 && searchStart >=0)
    {
      if(searchEnd > searchStart || searchEnd == -1)
      {
        index = richTextOut.Find(searchText, searchStart, searchEnd, RichTextBoxFinds.None);
        if(index >= 0) returnValue = index;
      }
    }
    return returnValue;
  }

  public int FindMyTextUp(string searchText, int searchStart, int searchEnd)
  {
    int index, returnValue = -1;
    if(searchText.Length > 0 && searchStart >=0)
    {
      if(searchEnd > searchStart || searchEnd == -1)
      {
        index = richTextOut.Find(searchText, searchStart, searchEnd, RichTextBoxFinds.Reverse );
        if(index >= 0) returnValue = index;
      }
    }
    return returnValue;
  }

  private unsafe void Play( char* fileName )
  {
    uint SND_FILENAME = 0x00020000u;
    uint SND_ASYNC = 0x00000001u;
    Module1.PlaySoundW( fileName, 0, SND_FILENAME|SND_ASYNC );
  }

  private void HelpForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
  {
    // Closing the window lowers the open-window count that Help checks.
    Global.helpUp--;
  }

#endregion
}//End of HelpForm class partial definition.
//End of source file.
}//End of namespace.
