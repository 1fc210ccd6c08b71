/*
 * Dialog that takes a start and an end value for the selected speed range and turns them into a
 * straight line, value = Slope × speed + Intercept, for either pitch or volume. The caller sets
 * the range with SetSpeed before showing it, and reads Pen, Slope and Intercept after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MotorEditor
{
	// 選択範囲に直線を引くための値を入力するダイアログ
	public class CLineDrawForm : System.Windows.Forms.Form
	{
		private float	_lower;
		private float	_upper;
		private float	_slope;
		private float	_intercept;

		private System.Windows.Forms.RadioButton rbPitch;
		private System.Windows.Forms.RadioButton rbVolume;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Label lblEnd;
		private System.Windows.Forms.TextBox txtStart;
		private System.Windows.Forms.TextBox txtEnd;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public CLineDrawForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.rbPitch = new System.Windows.Forms.RadioButton();
			this.rbVolume = new System.Windows.Forms.RadioButton();
			this.lblStart = new System.Windows.Forms.Label();
			this.lblEnd = new System.Windows.Forms.Label();
			this.txtStart = new System.Windows.Forms.TextBox();
			this.txtEnd = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rbPitch
			// 
			this.rbPitch.Checked = true;
			this.rbPitch.Location = new System.Drawing.Point(12, 8);
			this.rbPitch.Name = "rbPitch";
			this.rbPitch.Size = new System.Drawing.Size(80, 24);
			this.rbPitch.TabIndex = 0;
			this.rbPitch.Text = "&Pitch";
			// 
			// rbVolume
			// 
			this.rbVolume.Location = new System.Drawing.Point(100, 8);
			this.rbVolume.Name = "rbVolume";
			this.rbVolume.Size = new System.Drawing.Size(80, 24);
			this.rbVolume.TabIndex = 1;
			this.rbVolume.Text = "&Volume";
			// 
			// lblStart
			// 
			this.lblStart.Location = new System.Drawing.Point(12, 43);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(100, 20);
			this.lblStart.TabIndex = 2;
			// 
			// txtStart
			// 
			this.txtStart.Location = new System.Drawing.Point(120, 40);
			this.txtStart.Name = "txtStart";
			this.txtStart.Size = new System.Drawing.Size(80, 20);
			this.txtStart.TabIndex = 3;
			this.txtStart.Text = "0";
			// 
			// lblEnd
			// 
			this.lblEnd.Location = new System.Drawing.Point(12, 73);
			this.lblEnd.Name = "lblEnd";
			this.lblEnd.Size = new System.Drawing.Size(100, 20);
			this.lblEnd.TabIndex = 4;
			// 
			// txtEnd
			// 
			this.txtEnd.Location = new System.Drawing.Point(120, 70);
			this.txtEnd.Name = "txtEnd";
			this.txtEnd.Size = new System.Drawing.Size(80, 20);
			this.txtEnd.TabIndex = 5;
			this.txtEnd.Text = "0";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(44, 106);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(125, 106);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// CLineDrawForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(212, 142);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.rbPitch,
																		  this.rbVolume,
																		  this.lblStart,
																		  this.txtStart,
																		  this.lblEnd,
																		  this.txtEnd,
																		  this.btnOK,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CLineDrawForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Draw Line";
			this.ResumeLayout(false);
		}

		// 選択範囲の開始/終了速度(km/h)の設定
		public void SetSpeed(float lower, float upper)
		{
			_lower = lower;
			_upper = upper;
			lblStart.Text = lower.ToString() + " km/h";
			lblEnd.Text = upper.ToString() + " km/h";
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			float	start;
			float	end;
			// float.TryParse follows the current culture. On bad input the dialog stays open,
			// because btnOK has no DialogResult of its own.
			if (!float.TryParse(txtStart.Text, out start) || !float.TryParse(txtEnd.Text, out end))
			{
				MessageBox.Show(this, "Enter a number for each value.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The line passes through (start speed, start value) and (end speed, end value).
			_slope = (end - start) / (_upper - _lower);
			_intercept = start - _slope * _lower;
			this.DialogResult = DialogResult.OK;
		}

		// 1: 音量, それ以外: ピッチ
		public int Pen
		{
			get{return rbVolume.Checked ? 1 : 0;}
		}

		public float Slope
		{
			get{return _slope;}
		}

		public float Intercept
		{
			get{return _intercept;}
		}
	}
}
