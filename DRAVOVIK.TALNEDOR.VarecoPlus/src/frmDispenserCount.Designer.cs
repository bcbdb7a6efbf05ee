using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
	partial class frmDispenserCount
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new GaltaVan.DRAVOVIKButton();
            this.btnCancel = new GaltaVan.DRAVOVIKButton();
            this.txtDispenserCount = new GaltaVan.DRAVOVIKTextBox();
            this.lblDispenserCount = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClose.BorderStyle = GaltaVan.BorderStates.abgesenkt;
            this.btnClose.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnClose.EnableClick = true;
            this.btnClose.EnableEnabled = true;
            this.btnClose.EnableHover = true;
            this.btnClose.EventManager = null;
            this.btnClose.ImageAppearance = GaltaVan.ImageAppearanceStates.einfach;
            this.btnClose.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnClose.Location = new System.Drawing.Point(93, 98);
            this.btnClose.Name = "btnClose";
            this.btnClose.NotificationColor = System.Drawing.Color.Transparent;
            this.btnClose.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "OK";
            this.btnClose.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BorderStyle = GaltaVan.BorderStates.abgesenkt;
            this.btnCancel.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnCancel.EnableClick = true;
            this.btnCancel.EnableEnabled = true;
            this.btnCancel.EnableHover = true;
            this.btnCancel.EventManager = null;
            this.btnCancel.ImageAppearance = GaltaVan.ImageAppearanceStates.einfach;
            this.btnCancel.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancel.Location = new System.Drawing.Point(213, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NotificationColor = System.Drawing.Color.Transparent;
            this.btnCancel.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtDispenserCount
            // 
            this.txtDispenserCount.AcceptsTab = true;
            this.txtDispenserCount.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtDispenserCount.AutoMarkieren = true;
            this.txtDispenserCount.BackColor = System.Drawing.SystemColors.Window;
            this.txtDispenserCount.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txtDispenserCount.EventManager = null;
            this.txtDispenserCount.Location = new System.Drawing.Point(213, 57);
            this.txtDispenserCount.Name = "txtDispenserCount";
            this.txtDispenserCount.Size = new System.Drawing.Size(100, 20);
            this.txtDispenserCount.TabIndex = 0;
            this.txtDispenserCount.Validation = GaltaVan.ValidationStates.Integer_positiv;
            // 
            // lblDispenserCount
            // 
            this.lblDispenserCount.BackColor = System.Drawing.SystemColors.Menu;
            this.lblDispenserCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblDispenserCount.Location = new System.Drawing.Point(10, 10);
            this.lblDispenserCount.Multiline = true;
            this.lblDispenserCount.Name = "lblDispenserCount";
            this.lblDispenserCount.ReadOnly = true;
            this.lblDispenserCount.Size = new System.Drawing.Size(303, 45);
            this.lblDispenserCount.TabIndex = 5;
            this.lblDispenserCount.Text = "Geben Sie bitte die Anzahll der vorhandenen Zapfpunkte ein:";
            // 
            // frmDispenserCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 131);
            this.Controls.Add(this.lblDispenserCount);
            this.Controls.Add(this.txtDispenserCount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.KeyPreview = true;
            this.Name = "frmDispenserCount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmDispenserCount";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDispenserCount_FormClosed);
            this.Load += new System.EventHandler(this.frmDispenserCount_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDispenserCount_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private GaltaVan.DRAVOVIKButton btnClose;
        private GaltaVan.DRAVOVIKButton btnCancel;
        private GaltaVan.DRAVOVIKTextBox txtDispenserCount;
		private System.Windows.Forms.TextBox lblDispenserCount;
	}
}
