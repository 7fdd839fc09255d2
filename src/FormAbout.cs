/*
 * Shows a fixed-size About box centred on its parent, with the program name and the version of the
 * assembly that holds FormAbout; OK or Enter closes it.
 */
using System;
using System.Windows.Forms;

namespace FAQBuilder
{
	/// <summary>
	/// Окно "О FAQ-Builder...": название программы и версия сборки.
	/// </summary>
	public class FormAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Button btnOK;

		public FormAbout()
		{
			InitializeComponent();
			// This runs after InitializeComponent because labelVersion only exists once that call
			// has created it.
			labelVersion.Text = "Версия " + typeof(FormAbout).Assembly.GetName().Version;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.labelName.Location = new System.Drawing.Point(8, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(264, 24);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "FAQ-Builder";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(8, 40);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(264, 16);
			this.labelVersion.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(197, 64);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// FormAbout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(280, 96);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnOK,
																		  this.labelVersion,
																		  this.labelName});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "О FAQ-Builder";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
