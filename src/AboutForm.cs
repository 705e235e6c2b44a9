/*
 * Shows the About dialog, filling its title, text label and link from the static strings that the
 * Global constructor sets. Clicking the link opens programURL through the shell. The OK button's
 * DialogResult closes the form when it is shown modally.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace MyNamespace
{
	/// <summary>
	/// Description of AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxAbout;
		private System.Windows.Forms.Label labelAbout;
		private System.Windows.Forms.LinkLabel linkLabelAbout;
		private System.Windows.Forms.Button buttonAboutOK;
		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			this.Text = Global.title + " - About";
			linkLabelAbout.Text = Global.programURL;
			// Null strings join as empty text, so any attribute that is absent just leaves a blank
			// line.
			labelAbout.Text = Global.name1 + "\n" + Global.name2 + "\n" + Global.version + "\n" + Global.author + "\n" + Global.address;
		} // End of AboutForm::AboutForm(void)

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);

		} // End of AboutForm::Dispose(bool)

		#region Windows Forms Designer-generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.pictureBoxAbout = new System.Windows.Forms.PictureBox();
			this.labelAbout = new System.Windows.Forms.Label();
			this.linkLabelAbout = new System.Windows.Forms.LinkLabel();
			this.buttonAboutOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAbout)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxAbout
			// 
			this.pictureBoxAbout.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAbout.Image")));
			this.pictureBoxAbout.Location = new System.Drawing.Point(8, 16);
			this.pictureBoxAbout.Name = "pictureBoxAbout";
			this.pictureBoxAbout.Size = new System.Drawing.Size(192, 240);
			this.pictureBoxAbout.TabIndex = 0;
			this.pictureBoxAbout.TabStop = false;
			// 
			// labelAbout
			// 
			this.labelAbout.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.labelAbout.Location = new System.Drawing.Point(208, 32);
			this.labelAbout.Name = "labelAbout";
			this.labelAbout.Size = new System.Drawing.Size(488, 144);
			this.labelAbout.TabIndex = 1;
			this.labelAbout.Text = "name1 + name2 + version + author + address";
			// 
			// linkLabelAbout
			// 
			this.linkLabelAbout.LinkArea = new System.Windows.Forms.LinkArea(0, 47);
			this.linkLabelAbout.Location = new System.Drawing.Point(280, 184);
			this.linkLabelAbout.Name = "linkLabelAbout";
			this.linkLabelAbout.Size = new System.Drawing.Size(416, 48);
			this.linkLabelAbout.TabIndex = 2;
			this.linkLabelAbout.TabStop = true;
			this.linkLabelAbout.Text = "http://www.program-author.example/download.html";
			this.linkLabelAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbout_LinkClicked);
			// 
			// buttonAboutOK
			// 
			this.buttonAboutOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAboutOK.Location = new System.Drawing.Point(360, 296);
			this.buttonAboutOK.Name = "buttonAboutOK";
			this.buttonAboutOK.Size = new System.Drawing.Size(75, 23);
			this.buttonAboutOK.TabIndex = 0;
			this.buttonAboutOK.Text = "OK";
			this.buttonAboutOK.UseVisualStyleBackColor = false;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(720, 334);
			this.Controls.Add(this.buttonAboutOK);
			this.Controls.Add(this.linkLabelAbout);
			this.Controls.Add(this.labelAbout);
			this.Controls.Add(this.pictureBoxAbout);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "<App.Title> - About";
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxAbout)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		private void linkLabelAbout_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Mark the link as visited.
			this.linkLabelAbout.LinkVisited = true;
			
			// Process.Start passes the URL to the shell, which opens it with the default handler.
			System.Diagnostics.Process.Start(Global.programURL);
		} // End of AboutForm::linkLabelAbout_LinkClicked(...)

	} // End of AboutForm
} // End of MyNamespace namespace
