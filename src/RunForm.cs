#define D
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyNamespace
{
  public class RunForm : Form
  {
    private System.Windows.Forms.MenuStrip menuStripRun;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItemFile;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.RichTextBox richTextIn;
    private System.Windows.Forms.RichTextBox richTextOut;
    private System.Windows.Forms.Button buttonQuit;
    private System.Windows.Forms.Button buttonClearInput;
    private System.Windows.Forms.Button buttonClearOutput;
    private System.Windows.Forms.Button buttonCalculate;
    private System.Windows.Forms.Label labelF10;
    private System.Windows.Forms.Label labelF11;
    private System.Windows.Forms.Label labelF8;
    private System.Windows.Forms.Label labelF2;
    private System.Windows.Forms.ToolStripMenuItem helpF1ToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menuItemHelpForm;
    private System.Windows.Forms.ToolStripMenuItem menuItemAbout;
    private System.Windows.Forms.Button buttonClearLogFile;
    private System.Windows.Forms.Button buttonLog;
    private System.Windows.Forms.Label labelCtrlF9;
    private System.Windows.Forms.Label labelF9;
    private System.ComponentModel.Container components;

    private static bool tQuitFlag;
    public static bool startupQuitFlag=false;
    public static int helpHeight = 520,helpWidth = 690;
    public static int runHeight = 564,runWidth = 674;

    public RunForm()
    {
      try
      {
        InitializeComponent();
        Global.runTextOut = richTextOut;
        Global.runTextOut.Clear();

        Global.runTextIn = richTextIn;
        Global.runTextIn.Clear();

        Width = runWidth;
        Height = runHeight;
        CenterToScreen();
      }
      catch
      {
        base.Dispose(true);
        throw;
      }

    } // RunForm constructor


    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          runWidth = Width;
          runHeight = Height;
          if (components != null)
            components.Dispose();
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
        base.Dispose(disposing);
    } // Dispose


    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RunForm));
      this.menuStripRun = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpF1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemHelpForm = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.richTextIn = new System.Windows.Forms.RichTextBox();
      this.richTextOut = new System.Windows.Forms.RichTextBox();
      this.buttonQuit = new System.Windows.Forms.Button();
      this.buttonClearInput = new System.Windows.Forms.Button();
      this.buttonClearOutput = new System.Windows.Forms.Button();
      this.buttonCalculate = new System.Windows.Forms.Button();
      this.labelF10 = new System.Windows.Forms.Label();
      this.labelF11 = new System.Windows.Forms.Label();
      this.labelF8 = new System.Windows.Forms.Label();
      this.labelF2 = new System.Windows.Forms.Label();
      this.buttonClearLogFile = new System.Windows.Forms.Button();
      this.buttonLog = new System.Windows.Forms.Button();
      this.labelCtrlF9 = new System.Windows.Forms.Label();
      this.labelF9 = new System.Windows.Forms.Label();
      this.menuStripRun.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStripRun
      // 
      this.menuStripRun.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.menuStripRun.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItemFile,
            this.helpF1ToolStripMenuItem});
      this.menuStripRun.Location = new System.Drawing.Point(0, 0);
      this.menuStripRun.Name = "menuStripRun";
      this.menuStripRun.Size = new System.Drawing.Size(666, 24);
      this.menuStripRun.TabIndex = 0;
      this.menuStripRun.Text = "menuStripRun";
      // 
      // fileToolStripMenuItemFile
      // 
      this.fileToolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItemFile.Name = "fileToolStripMenuItemFile";
      this.fileToolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
      this.fileToolStripMenuItemFile.Text = "&File";
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
      this.exitToolStripMenuItem.Text = "E&xit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // helpF1ToolStripMenuItem
      // 
      this.helpF1ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpForm,
            this.menuItemAbout});
      this.helpF1ToolStripMenuItem.Name = "helpF1ToolStripMenuItem";
      this.helpF1ToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
      this.helpF1ToolStripMenuItem.Text = "&Help F1";
      // 
      // menuItemHelpForm
      // 
      this.menuItemHelpForm.Name = "menuItemHelpForm";
      this.menuItemHelpForm.Size = new System.Drawing.Size(158, 22);
      this.menuItemHelpForm.Text = "&Help Form        F1";
      this.menuItemHelpForm.Click += new System.EventHandler(this.menuItemHelpForm_Click);
      // 
      // menuItemAbout
      // 
      this.menuItemAbout.Name = "menuItemAbout";
      this.menuItemAbout.Size = new System.Drawing.Size(158, 22);
      this.menuItemAbout.Text = "&About...";
      this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
      // 
      // richTextIn
      // 
      this.richTextIn.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.richTextIn.Location = new System.Drawing.Point(0, 110);
      this.richTextIn.Name = "richTextIn";
      this.richTextIn.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
      this.richTextIn.Size = new System.Drawing.Size(664, 100);
      this.richTextIn.TabIndex = 1;
      this.richTextIn.Text = "";
      this.richTextIn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextIn_KeyDown);
      this.richTextIn.TextChanged += new System.EventHandler(this.richTextIn_TextChanged);
      // 
      // richTextOut
      // 
      this.richTextOut.BackColor = System.Drawing.SystemColors.Window;
      this.richTextOut.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.richTextOut.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold);
      this.richTextOut.ForeColor = System.Drawing.SystemColors.WindowText;
      this.richTextOut.Location = new System.Drawing.Point(0, 210);
      this.richTextOut.Name = "richTextOut";
      this.richTextOut.ReadOnly = true;
      this.richTextOut.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
      this.richTextOut.Size = new System.Drawing.Size(664, 320);
      this.richTextOut.TabIndex = 2;
      this.richTextOut.Text = "";
      this.richTextOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
      // 
      // buttonQuit
      // 
      this.buttonQuit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.buttonQuit.Location = new System.Drawing.Point(592, 72);
      this.buttonQuit.Name = "buttonQuit";
      this.buttonQuit.Size = new System.Drawing.Size(48, 23);
      this.buttonQuit.TabIndex = 3;
      this.buttonQuit.Text = "Quit";
      this.buttonQuit.UseVisualStyleBackColor = true;
      this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
      // 
      // buttonClearInput
      // 
      this.buttonClearInput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.buttonClearInput.Location = new System.Drawing.Point(304, 32);
      this.buttonClearInput.Name = "buttonClearInput";
      this.buttonClearInput.Size = new System.Drawing.Size(88, 23);
      this.buttonClearInput.TabIndex = 4;
      this.buttonClearInput.Text = "Clear Input";
      this.buttonClearInput.UseVisualStyleBackColor = true;
      this.buttonClearInput.Click += new System.EventHandler(this.buttonClearInput_Click);
      // 
      // buttonClearOutput
      // 
      this.buttonClearOutput.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.buttonClearOutput.Location = new System.Drawing.Point(400, 32);
      this.buttonClearOutput.Name = "buttonClearOutput";
      this.buttonClearOutput.Size = new System.Drawing.Size(88, 23);
      this.buttonClearOutput.TabIndex = 5;
      this.buttonClearOutput.Text = "Clear Output";
      this.buttonClearOutput.UseVisualStyleBackColor = true;
      this.buttonClearOutput.Click += new System.EventHandler(this.buttonClearOutput_Click);
      // 
      // buttonCalculate
      // 
      this.buttonCalculate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.buttonCalculate.Location = new System.Drawing.Point(400, 72);
      this.buttonCalculate.Name = "buttonCalculate";
      this.buttonCalculate.Size = new System.Drawing.Size(88, 23);
      this.buttonCalculate.TabIndex = 6;
      this.buttonCalculate.Text = "Calculate";
      this.buttonCalculate.UseVisualStyleBackColor = true;
      this.buttonCalculate.Click += new System.EventHandler(this.buttonCalculate_Click);
      // 
      // labelF10
      // 
      this.labelF10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.labelF10.Location = new System.Drawing.Point(336, 56);
      this.labelF10.Name = "labelF10";
      this.labelF10.Size = new System.Drawing.Size(29, 14);
      this.labelF10.TabIndex = 7;
      this.labelF10.Text = "F10";
      // 
      // labelF11
      // 
      this.labelF11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.labelF11.Location = new System.Drawing.Point(432, 56);
      this.labelF11.Name = "labelF11";
      this.labelF11.Size = new System.Drawing.Size(34, 14);
      this.labelF11.TabIndex = 8;
      this.labelF11.Text = "F11";
      // 
      // labelF8
      // 
      this.labelF8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.labelF8.Location = new System.Drawing.Point(432, 96);
      this.labelF8.Name = "labelF8";
      this.labelF8.Size = new System.Drawing.Size(24, 14);
      this.labelF8.TabIndex = 9;
      this.labelF8.Text = "F8";
      // 
      // labelF2
      // 
      this.labelF2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.labelF2.Location = new System.Drawing.Point(607, 96);
      this.labelF2.Name = "labelF2";
      this.labelF2.Size = new System.Drawing.Size(22, 14);
      this.labelF2.TabIndex = 10;
      this.labelF2.Text = "F2";
      // 
      // buttonClearLogFile
      // 
      this.buttonClearLogFile.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
      this.buttonClearLogFile.Location = new System.Drawing.Point(16, 32);
      this.buttonClearLogFile.Name = "buttonClearLogFile";
      this.buttonClearLogFile.Size = new System.Drawing.Size(88, 23);
      this.buttonClearLogFile.TabIndex = 4;
      this.buttonClearLogFile.Text = "Clear Log File";
      this.buttonClearLogFile.UseVisualStyleBackColor = true;
      this.buttonClearLogFile.Click += new System.EventHandler(this.buttonClearLogFile_Click);
      // 
      // buttonLog
      // 
      this.buttonLog.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonLog.Location = new System.Drawing.Point(112, 32);
      this.buttonLog.Name = "buttonLog";
      this.buttonLog.Size = new System.Drawing.Size(88, 23);
      this.buttonLog.TabIndex = 5;
      this.buttonLog.Text = "Logging Is Off";
      this.buttonLog.UseVisualStyleBackColor = true;
      this.buttonLog.Click += new System.EventHandler(this.buttonLog_Click);
      // 
      // labelCtrlF9
      // 
      this.labelCtrlF9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.labelCtrlF9.Location = new System.Drawing.Point(40, 56);
      this.labelCtrlF9.Name = "labelCtrlF9";
      this.labelCtrlF9.Size = new System.Drawing.Size(40, 16);
      this.labelCtrlF9.TabIndex = 26;
      this.labelCtrlF9.Text = "Ctrl+F9";
      // 
      // labelF9
      // 
      this.labelF9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.labelF9.Location = new System.Drawing.Point(144, 56);
      this.labelF9.Name = "labelF9";
      this.labelF9.Size = new System.Drawing.Size(24, 16);
      this.labelF9.TabIndex = 17;
      this.labelF9.Text = "F9";
      // 
      // RunForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.ClientSize = new System.Drawing.Size(666, 530);
      this.Controls.Add(this.labelF9);
      this.Controls.Add(this.labelCtrlF9);
      this.Controls.Add(this.buttonLog);
      this.Controls.Add(this.buttonClearLogFile);
      this.Controls.Add(this.richTextOut);
      this.Controls.Add(this.labelF2);
      this.Controls.Add(this.labelF8);
      this.Controls.Add(this.labelF11);
      this.Controls.Add(this.labelF10);
      this.Controls.Add(this.buttonCalculate);
      this.Controls.Add(this.buttonClearOutput);
      this.Controls.Add(this.buttonClearInput);
      this.Controls.Add(this.buttonQuit);
      this.Controls.Add(this.richTextIn);
      this.Controls.Add(this.menuStripRun);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "RunForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "<App.Title> - Run";
      this.Resize += new System.EventHandler(this.RunForm_Resize);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RunForm_FormClosing);
      this.menuStripRun.ResumeLayout(false);
      this.menuStripRun.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    } // InitializeComponent

    #endregion

    public void Run(int it)
    {

      if (Global.runFormUp)
        Dispose();
      else
      {
        Global.tExitFlag = false;
        tQuitFlag = true;
        Global.runFormUp = true;

        Global.programURL = "http://www.downloads.example/download.html";


        Text = Global.title + " - Run";  // <<<<<<<<<<<<<<< Program Title in Run Form Caption >>>>>>>>>>>>>>>>

#if (D)

        Global.homeDir = System.Environment.CurrentDirectory;
#endif

        Global.outS = Global.runTextOut;
        Global.inS = Global.runTextIn; 

        Global.runTextOut.Clear();
        Global.runTextIn.Clear();
        Global.runTextIn.Text="InputText: ";
        Global.runTextIn.SelectionStart = Global.runTextIn.Text.Length;
        ClearOutput();

        Module1.Algo358F(it);  // <<<<<<<<<<<<<<< Main Calculation >>>>>>>>>>>>>>>

        Global.runTextIn.Focus();
      } 
    } // Run


    private void buttonCalculate_Click()
    {
      Global.runTextIn.Focus();
      string str=Global.runTextIn.Text;
      str = str.Trim();
      ClearInput();

      if (str != "")
        Calculate(str);

    } // buttonCalculate_Click


    private void buttonCalculate_Click(object sender, EventArgs e)
    {
      buttonCalculate_Click();
    } // buttonCalculate_Click


    public void Calculate(string st)
    {
      int it,i;
 
      i = st.IndexOf(":");
      if (i >= 0)
        st = st.Remove(0, i + 1);

      st=st.Trim();
      
      if (Global.IsInt32(st)) 
      {
        it = Convert.ToInt32(st);

        if ((it > 0) && (it <= 2))
         Module1.Algo358F(it);  // <<<<<<<<<<<<<<< Main Calculation >>>>>>>>>>>>>>>
      }

      Global.runTextIn.Focus();

    } // Calculate


    public static void FocusBothUs()
    {
      Global.runTextOut.Select(Global.runTextOut.Text.Length, 0);
      Global.runTextOut.Focus();
      Global.runTextIn.Focus();
    } // FocusBothUs


    private void buttonClearLogFile_Click(object sender, EventArgs e)
    {
      Global.ClearLog();
      SetLogCaption();

      FocusBothUs();
    } // buttonClearLogFile_Click


    private void buttonClearInput_Click(object sender, EventArgs e)
    {
      ClearInput();
    } // buttonClearInput_Click


    private void buttonClearOutput_Click(object sender, EventArgs e)
    {
      ClearOutput();
    } // buttonClearOutput_Click


    public static void ClearInput()
    {
      Global.runTextIn.Text = "";
      Global.runTextIn.Focus();
    } // ClearInput


    public static void ClearOutput()
    {
      Global.runTextOut.Text = "";
      Global.runTextIn.Focus();
    } // ClearOutput



    private void buttonQuit_Click(object sender, EventArgs e)
    {
      tQuitFlag = false;
      Close();

    } // buttonQuit_Click


    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      tQuitFlag = true;
      Close();
    } // exitToolStripMenuItem_Click


    private void richTextIn_TextChanged(object sender, EventArgs e)
    {
      string s;
      s = richTextIn.Text.TrimStart(' ');
      int n = s.Length;

      if ((n > 0) && (s[n - 1] == '\n'))
      {
        if (n > 1)
        {
          if ((s[n - 2] == '-') || (s[n - 2] == '+')) 
           { }
          else   
            buttonCalculate_Click(); 
        }
        else  
          buttonCalculate_Click(); 
       }         
     
    } // richTextIn_TextChanged


    private void RunForm_Resize(object sender, EventArgs e)
    {
      int top = buttonQuit.Top + buttonQuit.Height + 18;

      richTextIn.SetBounds(1, top, ClientRectangle.Width -2, 98);
      richTextOut.SetBounds(1, top+100, ClientRectangle.Width -2, ClientRectangle.Height -101 - top);
    } // RunForm_Resize


    public void SetLogCaption()
    {
      if (Global.logg)
      {
        if (buttonLog.Text != "Logging Is On")
          buttonLog.Text = "Logging Is On";
      }
      else
      {
        if (buttonLog.Text != "Logging Is Off")
          buttonLog.Text = "Logging Is Off";
      }
    } // SetLogCaption


    private void FunctionKeys(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F1)
        HelpForm();// <<<<<<<<<<<<<<< Help Form Call >>>>>>>>>>>>>>>
      else if (e.KeyCode == Keys.F2)
        TotalQuit();
      else if (e.KeyCode == Keys.F8)
        buttonCalculate_Click();      
      else if (e.KeyCode == Keys.F9)
      {
        if (Control.ModifierKeys == Keys.Control)
          buttonClearLogFile_Click(sender, e);
        else
          buttonLog_Click(sender, e);
      }
      else if (e.KeyCode == Keys.F10)
        buttonClearInput_Click(sender, e);
      else if (e.KeyCode == Keys.F11)
        buttonClearOutput_Click(sender, e);
      else if(e.KeyCode == Keys.Escape)
        ClearInput();
      

    } // FunctionKeys


    private void richTextIn_KeyDown(object sender, KeyEventArgs e)
    {
      FunctionKeys(sender,e);
    } // richTextIn_KeyDown


    private void richTextOut_KeyDown(object sender, KeyEventArgs e)
    {
      FunctionKeys(sender, e);
    } // richTextOut_KeyDown


    private void menuItemHelpForm_Click(object sender, EventArgs e)
    {
      HelpForm();
    } // menuItemHelpForm_Click


    private static void HelpForm()
    {
      if (Global.helpUp < 3)
      {
        Global.newHelp = true;
        Global.runTextIn.Focus();
      }
    } // HelpForm


    public void TotalQuit()
    {
      if (Global.tExitFlag)
      {
        tQuitFlag = true;
        Close();
      }
      else
      {
        if (MessageBox.Show(("Do you wish to totally Quit " + Global.pName +
                              "?     \n\n" + "To Quit select OK or Hit Enter\n\n" +
                              "To Cancel Quit select Cancel or\n" + "      Hit the ESC key\n"),
                               Global.title, MessageBoxButtons.OKCancel,
                               MessageBoxIcon.Asterisk) == DialogResult.OK)
        {
          tQuitFlag = true;
          Close();
        }

        Global.runTextIn.Focus();
      }
    } // TotalQuit


    private void RunForm_FormClosing(object sender, FormClosingEventArgs e)
    {

      if (Global.logg)
      {
        string st;
        DateTimePicker d = new DateTimePicker();
        st = d.Value.ToString();
        d.Dispose();

        Global.DoubleSpace();
        Global.WriteLn("Log file " + Global.logFile + " Closed " + st);
        Global.WriteLn(Global.nullB, Global.outL);
        Global.outL.Close();
        Global.logg = false;
      }

      Hide();

      Global.runFormUp = false;
      if (tQuitFlag)
      {
       Dispose();
       startupQuitFlag = true;
      }

    } // RunForm_FormClosing


    private  void menuItemAbout_Click(object sender, EventArgs e)
    {
      AboutForm f = new AboutForm();
      f.ShowDialog();

      if (f.DialogResult == DialogResult.Cancel)
        f.Dispose();

    } // menuItemAbout_Click


    private void buttonLog_Click(object sender, EventArgs e)
    {
      Global.ToggleLogg();

      FocusBothUs();
    } // buttonLog_Click


  } // RunForm class

} // namespace MyNamespace
