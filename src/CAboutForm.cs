/*
 * Modal about box with a fixed name label and an OK button whose DialogResult closes it; Enter
 * also presses OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MotorEditor
{
	// バージョン情報ダイアログ
	public class CAboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Button btnOK;

		public CAboutForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(200, 40);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "MotorEditor\nMotor sound table editor";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(75, 60);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// CAboutForm
			// 
			this.AcceptButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(224, 96);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblName,
																		  this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CAboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About MotorEditor";
			this.ResumeLayout(false);
		}
	}
}
