namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    partial class frmReports
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnDataLoad = new GaltaVan.DRAVOVIKButton();
            this.comboBoxZapfpunkt = new System.Windows.Forms.ComboBox();
            this.lblZapfpunkte = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblStarDate = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnGenerateReport = new GaltaVan.DRAVOVIKButton();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDataLoad
            // 
            this.btnDataLoad.BorderStyle = GaltaVan.BorderStates.einfach;
            this.btnDataLoad.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnDataLoad.EnableClick = true;
            this.btnDataLoad.EnableEnabled = true;
            this.btnDataLoad.EnableHover = true;
            this.btnDataLoad.EventManager = null;
            this.btnDataLoad.ImageAppearance = GaltaVan.ImageAppearanceStates.gestreckt;
            this.btnDataLoad.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnDataLoad.Location = new System.Drawing.Point(372, 37);
            this.btnDataLoad.Name = "btnDataLoad";
            this.btnDataLoad.NotificationColor = System.Drawing.Color.Transparent;
            this.btnDataLoad.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnDataLoad.Size = new System.Drawing.Size(150, 25);
            this.btnDataLoad.TabIndex = 0;
            this.btnDataLoad.Text = "Daten laden";
            this.btnDataLoad.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDataLoad.Click += new System.EventHandler(this.btnDataLoad_Click);
            // 
            // comboBoxZapfpunkt
            // 
            this.comboBoxZapfpunkt.FormattingEnabled = true;
            this.comboBoxZapfpunkt.Location = new System.Drawing.Point(12, 40);
            this.comboBoxZapfpunkt.Name = "comboBoxZapfpunkt";
            this.comboBoxZapfpunkt.Size = new System.Drawing.Size(100, 21);
            this.comboBoxZapfpunkt.TabIndex = 1;
            // 
            // lblZapfpunkte
            // 
            this.lblZapfpunkte.AutoSize = true;
            this.lblZapfpunkte.Location = new System.Drawing.Point(12, 20);
            this.lblZapfpunkte.Name = "lblZapfpunkte";
            this.lblZapfpunkte.Size = new System.Drawing.Size(54, 13);
            this.lblZapfpunkte.TabIndex = 7;
            this.lblZapfpunkte.Text = "Zapfsäule";
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(252, 23);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(55, 13);
            this.lblEndDate.TabIndex = 10;
            this.lblEndDate.Text = "Enddatum";
            // 
            // lblStarDate
            // 
            this.lblStarDate.AutoSize = true;
            this.lblStarDate.Location = new System.Drawing.Point(132, 23);
            this.lblStarDate.Name = "lblStarDate";
            this.lblStarDate.Size = new System.Drawing.Size(58, 13);
            this.lblStarDate.TabIndex = 11;
            this.lblStarDate.Text = "Startdatum";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 74);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(677, 330);
            this.dataGridView1.TabIndex = 12;
            // 
            // btnGenerateReport
            // 
            this.btnGenerateReport.BorderStyle = GaltaVan.BorderStates.einfach;
            this.btnGenerateReport.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnGenerateReport.EnableClick = true;
            this.btnGenerateReport.EnableEnabled = true;
            this.btnGenerateReport.EnableHover = true;
            this.btnGenerateReport.EventManager = null;
            this.btnGenerateReport.ImageAppearance = GaltaVan.ImageAppearanceStates.gestreckt;
            this.btnGenerateReport.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnGenerateReport.Location = new System.Drawing.Point(542, 37);
            this.btnGenerateReport.Name = "btnGenerateReport";
            this.btnGenerateReport.NotificationColor = System.Drawing.Color.Transparent;
            this.btnGenerateReport.PrimärElement = GaltaVan.PrimärElementStates.Text;
            this.btnGenerateReport.Size = new System.Drawing.Size(120, 25);
            this.btnGenerateReport.TabIndex = 13;
            this.btnGenerateReport.Text = "Bericht erstellen";
            this.btnGenerateReport.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(132, 40);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(100, 20);
            this.dtpStartDate.TabIndex = 14;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEndDate.Location = new System.Drawing.Point(252, 40);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(100, 20);
            this.dtpEndDate.TabIndex = 15;
            // 
            // frmReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(701, 416);
            this.ControlBox = false;
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.btnGenerateReport);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lblStarDate);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.lblZapfpunkte);
            this.Controls.Add(this.comboBoxZapfpunkt);
            this.Controls.Add(this.btnDataLoad);
            this.Name = "frmReports";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReports_FormClosed);
            this.Load += new System.EventHandler(this.frmReports_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GaltaVan.DRAVOVIKButton btnDataLoad;
        private System.Windows.Forms.ComboBox comboBoxZapfpunkt;
        private System.Windows.Forms.Label lblZapfpunkte;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblStarDate;
        private System.Windows.Forms.DataGridView dataGridView1;
        private GaltaVan.DRAVOVIKButton btnGenerateReport;
        private System.Windows.Forms.DateTimePicker dtpStartDate;
        private System.Windows.Forms.DateTimePicker dtpEndDate;
    }
}
