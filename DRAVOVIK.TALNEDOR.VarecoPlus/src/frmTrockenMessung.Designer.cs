using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    public partial class frmTrockenMessung : Form
    {
        #region Windows Form-Designer generated code

        /// <summary>
        /// Designer regenerates this; layout stays suspended until every control on both tabs is
        /// set.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabSeiten = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxKFaktorA = new System.Windows.Forms.GroupBox();
            this.btnSaveKFaktorA = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblMFA = new System.Windows.Forms.Label();
            this.txt_mf_a_k_dry = new GaltaVan.DRAVOVIKTextBox();
            this.lblFCA = new System.Windows.Forms.Label();
            this.txt_fc_a_k = new GaltaVan.DRAVOVIKTextBox();
            this.grpMessung_A = new System.Windows.Forms.GroupBox();
            this.lblKFaktorPercent_A = new System.Windows.Forms.Label();
            this.txtKFaktor_A = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblK_Faktor_A = new System.Windows.Forms.Label();
            this.lblMeasureTime_A = new System.Windows.Forms.Label();
            this.cbMeasureTime_A = new System.Windows.Forms.ComboBox();
            this.lblFlowRateResult_A = new System.Windows.Forms.Label();
            this.cbFlowRate_A = new System.Windows.Forms.ComboBox();
            this.btnStartA = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblMessage_A = new System.Windows.Forms.Label();
            this.grpEinmessen_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.cbFlowrateEnd_A = new System.Windows.Forms.ComboBox();
            this.cbFlowrateStart_A = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lblIstwert_A = new System.Windows.Forms.Label();
            this.lblStatusEinmessenIstwert_Value_A = new System.Windows.Forms.Label();
            this.lblSollwert_A = new System.Windows.Forms.Label();
            this.lblStatusEinmessenSollwert_Value_A = new System.Windows.Forms.Label();
            this.lblStatusEinmessen_A = new System.Windows.Forms.Label();
            this.lblStatusEinmessen_Value_A = new System.Windows.Forms.Label();
            this.btnStartEinmessen_A = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.grpTempPressureA = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblPressureValueA = new System.Windows.Forms.Label();
            this.lblTempValueA = new System.Windows.Forms.Label();
            this.lblTempA = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblPressureA = new System.Windows.Forms.Label();
            this.grpRefMessung_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblRefVolumeDiffText_A = new System.Windows.Forms.Label();
            this.lblVolumeDiffRef_A = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblFlowRateRefGasText_A = new System.Windows.Forms.Label();
            this.lblRefImpule_A = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblRefGasMengeText_A = new System.Windows.Forms.Label();
            this.lblRefMenge_A = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.grpBenzin_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblBenzinMengeText_A = new System.Windows.Forms.Label();
            this.lblFlowRateBenzin_A = new System.Windows.Forms.Label();
            this.lblBenzinImpule_A = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblBenzinMenge_A = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.grpGas_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblVolumeDiffGas_A = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblVolumeDiffGasText_A = new System.Windows.Forms.Label();
            this.lblFlowRateVFSText_A = new System.Windows.Forms.Label();
            this.lblGasImpule_A = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblGasMengeText_A = new System.Windows.Forms.Label();
            this.lblGasMenge_A = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.grpStart_A = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.lblLeistung_A = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBoxKFaktorB = new System.Windows.Forms.GroupBox();
            this.btnSaveKFaktorB = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblMFB = new System.Windows.Forms.Label();
            this.txt_mf_b_k_dry = new GaltaVan.DRAVOVIKTextBox();
            this.lblFCB = new System.Windows.Forms.Label();
            this.txt_fc_b_k = new GaltaVan.DRAVOVIKTextBox();
            this.grpMessung_B = new System.Windows.Forms.GroupBox();
            this.lblKFaktorPercent_B = new System.Windows.Forms.Label();
            this.txtKFaktor_B = new DRAVOVIK.Controls.Texte.DRAVOVIKTextBox();
            this.lblK_Faktor_B = new System.Windows.Forms.Label();
            this.lblMeasureTime_B = new System.Windows.Forms.Label();
            this.cbMeasureTime_B = new System.Windows.Forms.ComboBox();
            this.lblFlowRateResult_B = new System.Windows.Forms.Label();
            this.cbFlowRate_B = new System.Windows.Forms.ComboBox();
            this.btnStartB = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.grpEinmessen_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.cbFlowrateEnd_B = new System.Windows.Forms.ComboBox();
            this.cbFlowrateStart_B = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lblIstwert_B = new System.Windows.Forms.Label();
            this.lblStatusEinmessenIstwert_Value_B = new System.Windows.Forms.Label();
            this.lblSollwert_B = new System.Windows.Forms.Label();
            this.lblStatusEinmessenSollwert_Value_B = new System.Windows.Forms.Label();
            this.lblStatusEinmessen_B = new System.Windows.Forms.Label();
            this.lblStatusEinmessen_Value_B = new System.Windows.Forms.Label();
            this.btnStartEinmessen_B = new DRAVOVIK.Controls.Buttons.DRAVOVIKButton();
            this.lblMessage_B = new System.Windows.Forms.Label();
            this.grpTempPressureB = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblPressureValueB = new System.Windows.Forms.Label();
            this.lblTempValueB = new System.Windows.Forms.Label();
            this.lblTempB = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblPressureB = new System.Windows.Forms.Label();
            this.grpRefMessung_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblRefVolumeDiffText_B = new System.Windows.Forms.Label();
            this.lblRefVolumeDiff_B = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFlowRateRefGasText_B = new System.Windows.Forms.Label();
            this.lblRefImpule_B = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.lblRefGasMengeText_B = new System.Windows.Forms.Label();
            this.lblRefMenge_B = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.grpStart_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.lblLeistung_B = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.grpGas_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblVolumeDiffGasText_B = new System.Windows.Forms.Label();
            this.lblVolumeDiffGas_B = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblFlowRateGasText_B = new System.Windows.Forms.Label();
            this.lblGasImpule_B = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.lblGasMengeText_B = new System.Windows.Forms.Label();
            this.lblGasMenge_B = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.grpBenzin_B = new DRAVOVIK.Controls.Containers.DRAVOVIKGroupBox();
            this.lblBenzinMengeText_B = new System.Windows.Forms.Label();
            this.lblFlowRateBenzinText_B = new System.Windows.Forms.Label();
            this.lblBenzinImpule_B = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.lblBenzinMenge_B = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tabSeiten.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxKFaktorA.SuspendLayout();
            this.grpMessung_A.SuspendLayout();
            this.grpEinmessen_A.SuspendLayout();
            this.grpTempPressureA.SuspendLayout();
            this.grpRefMessung_A.SuspendLayout();
            this.grpBenzin_A.SuspendLayout();
            this.grpGas_A.SuspendLayout();
            this.grpStart_A.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxKFaktorB.SuspendLayout();
            this.grpMessung_B.SuspendLayout();
            this.grpEinmessen_B.SuspendLayout();
            this.grpTempPressureB.SuspendLayout();
            this.grpRefMessung_B.SuspendLayout();
            this.grpStart_B.SuspendLayout();
            this.grpGas_B.SuspendLayout();
            this.grpBenzin_B.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSeiten
            // 
            this.tabSeiten.Controls.Add(this.tabPage1);
            this.tabSeiten.Controls.Add(this.tabPage2);
            this.tabSeiten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSeiten.Font = new System.Drawing.Font("Arial", 11.25F);
            this.tabSeiten.Location = new System.Drawing.Point(0, 0);
            this.tabSeiten.Name = "tabSeiten";
            this.tabSeiten.SelectedIndex = 0;
            this.tabSeiten.Size = new System.Drawing.Size(654, 564);
            this.tabSeiten.TabIndex = 0;
            this.tabSeiten.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabSeiten_Selecting);
            this.tabSeiten.Click += new System.EventHandler(this.tabSeiten_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBoxKFaktorA);
            this.tabPage1.Controls.Add(this.grpMessung_A);
            this.tabPage1.Controls.Add(this.lblMessage_A);
            this.tabPage1.Controls.Add(this.grpEinmessen_A);
            this.tabPage1.Controls.Add(this.grpTempPressureA);
            this.tabPage1.Controls.Add(this.grpRefMessung_A);
            this.tabPage1.Controls.Add(this.grpBenzin_A);
            this.tabPage1.Controls.Add(this.grpGas_A);
            this.tabPage1.Controls.Add(this.grpStart_A);
            this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPage1.Location = new System.Drawing.Point(4, 26);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(646, 534);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Seite A";
            // 
            // groupBoxKFaktorA
            // 
            this.groupBoxKFaktorA.Controls.Add(this.btnSaveKFaktorA);
            this.groupBoxKFaktorA.Controls.Add(this.lblMFA);
            this.groupBoxKFaktorA.Controls.Add(this.txt_mf_a_k_dry);
            this.groupBoxKFaktorA.Controls.Add(this.lblFCA);
            this.groupBoxKFaktorA.Controls.Add(this.txt_fc_a_k);
            this.groupBoxKFaktorA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBoxKFaktorA.Location = new System.Drawing.Point(8, 293);
            this.groupBoxKFaktorA.Name = "groupBoxKFaktorA";
            this.groupBoxKFaktorA.Size = new System.Drawing.Size(350, 100);
            this.groupBoxKFaktorA.TabIndex = 46;
            this.groupBoxKFaktorA.TabStop = false;
            this.groupBoxKFaktorA.Text = "K-Faktor";
            // 
            // btnSaveKFaktorA
            // 
            this.btnSaveKFaktorA.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnSaveKFaktorA.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnSaveKFaktorA.EnableClick = true;
            this.btnSaveKFaktorA.EnableEnabled = true;
            this.btnSaveKFaktorA.EnableHover = true;
            this.btnSaveKFaktorA.EventManager = null;
            this.btnSaveKFaktorA.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnSaveKFaktorA.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnSaveKFaktorA.Location = new System.Drawing.Point(270, 68);
            this.btnSaveKFaktorA.Name = "btnSaveKFaktorA";
            this.btnSaveKFaktorA.NotificationColor = System.Drawing.Color.Transparent;
            this.btnSaveKFaktorA.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnSaveKFaktorA.Size = new System.Drawing.Size(75, 23);
            this.btnSaveKFaktorA.TabIndex = 61;
            this.btnSaveKFaktorA.Text = "Save";
            this.btnSaveKFaktorA.TextPosition = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaveKFaktorA.Click += new System.EventHandler(this.btnSaveKFaktorA_Click);
            // 
            // lblMFA
            // 
            this.lblMFA.Location = new System.Drawing.Point(10, 20);
            this.lblMFA.Name = "lblMFA";
            this.lblMFA.Size = new System.Drawing.Size(255, 13);
            this.lblMFA.TabIndex = 23;
            this.lblMFA.Text = "K-Faktor VFS-Sensor (%):";
            // 
            // txt_mf_a_k_dry
            // 
            this.txt_mf_a_k_dry.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_mf_a_k_dry.AutoMarkieren = true;
            this.txt_mf_a_k_dry.BackColor = System.Drawing.SystemColors.Window;
            this.txt_mf_a_k_dry.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_mf_a_k_dry.EventManager = null;
            this.txt_mf_a_k_dry.Location = new System.Drawing.Point(270, 17);
            this.txt_mf_a_k_dry.Name = "txt_mf_a_k_dry";
            this.txt_mf_a_k_dry.Size = new System.Drawing.Size(75, 20);
            this.txt_mf_a_k_dry.TabIndex = 25;
            this.txt_mf_a_k_dry.Text = "0";
            this.txt_mf_a_k_dry.Validation = GaltaVan.ValidationStates.Zahl_positiv;
            this.txt_mf_a_k_dry.TextChanged += new System.EventHandler(this.txt_mf_a_k_dry_TextChanged);
            this.txt_mf_a_k_dry.Leave += new System.EventHandler(this.txt_mf_a_k_dry_Leave);
            this.txt_mf_a_k_dry.MouseHover += new System.EventHandler(this.txt_mf_a_k_dry_MouseHover);
            // 
            // lblFCA
            // 
            this.lblFCA.Location = new System.Drawing.Point(10, 47);
            this.lblFCA.Name = "lblFCA";
            this.lblFCA.Size = new System.Drawing.Size(255, 14);
            this.lblFCA.TabIndex = 27;
            this.lblFCA.Text = "K-Faktor Frequenzpumpe (%):";
            // 
            // txt_fc_a_k
            // 
            this.txt_fc_a_k.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_fc_a_k.AutoMarkieren = true;
            this.txt_fc_a_k.BackColor = System.Drawing.SystemColors.Window;
            this.txt_fc_a_k.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_fc_a_k.EventManager = null;
            this.txt_fc_a_k.Location = new System.Drawing.Point(270, 44);
            this.txt_fc_a_k.Name = "txt_fc_a_k";
            this.txt_fc_a_k.Size = new System.Drawing.Size(75, 20);
            this.txt_fc_a_k.TabIndex = 29;
            this.txt_fc_a_k.Text = "0";
            this.txt_fc_a_k.Validation = GaltaVan.ValidationStates.Zahl_positiv;
            this.txt_fc_a_k.TextChanged += new System.EventHandler(this.txt_fc_a_k_TextChanged);
            this.txt_fc_a_k.Leave += new System.EventHandler(this.txt_fc_a_k_Leave);
            this.txt_fc_a_k.MouseHover += new System.EventHandler(this.txt_fc_a_k_MouseHover);
            // 
            // grpMessung_A
            // 
            this.grpMessung_A.Controls.Add(this.lblKFaktorPercent_A);
            this.grpMessung_A.Controls.Add(this.txtKFaktor_A);
            this.grpMessung_A.Controls.Add(this.lblK_Faktor_A);
            this.grpMessung_A.Controls.Add(this.lblMeasureTime_A);
            this.grpMessung_A.Controls.Add(this.cbMeasureTime_A);
            this.grpMessung_A.Controls.Add(this.lblFlowRateResult_A);
            this.grpMessung_A.Controls.Add(this.cbFlowRate_A);
            this.grpMessung_A.Controls.Add(this.btnStartA);
            this.grpMessung_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMessung_A.Location = new System.Drawing.Point(8, 400);
            this.grpMessung_A.Name = "grpMessung_A";
            this.grpMessung_A.Size = new System.Drawing.Size(350, 80);
            this.grpMessung_A.TabIndex = 43;
            this.grpMessung_A.TabStop = false;
            this.grpMessung_A.Text = "Messung";
            // 
            // lblKFaktorPercent_A
            // 
            this.lblKFaktorPercent_A.AutoSize = true;
            this.lblKFaktorPercent_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblKFaktorPercent_A.Location = new System.Drawing.Point(329, 22);
            this.lblKFaktorPercent_A.Name = "lblKFaktorPercent_A";
            this.lblKFaktorPercent_A.Size = new System.Drawing.Size(15, 13);
            this.lblKFaktorPercent_A.TabIndex = 55;
            this.lblKFaktorPercent_A.Text = "%";
            this.lblKFaktorPercent_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtKFaktor_A
            // 
            this.txtKFaktor_A.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtKFaktor_A.AutoMarkieren = true;
            this.txtKFaktor_A.BackColor = System.Drawing.SystemColors.Window;
            this.txtKFaktor_A.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtKFaktor_A.EventManager = null;
            this.txtKFaktor_A.Location = new System.Drawing.Point(277, 18);
            this.txtKFaktor_A.Name = "txtKFaktor_A";
            this.txtKFaktor_A.Size = new System.Drawing.Size(46, 20);
            this.txtKFaktor_A.TabIndex = 56;
            this.txtKFaktor_A.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer_positiv;
            this.txtKFaktor_A.Leave += new System.EventHandler(this.txtKFaktor_A_Leave);
            // 
            // lblK_Faktor_A
            // 
            this.lblK_Faktor_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblK_Faktor_A.Location = new System.Drawing.Point(175, 18);
            this.lblK_Faktor_A.Name = "lblK_Faktor_A";
            this.lblK_Faktor_A.Size = new System.Drawing.Size(96, 20);
            this.lblK_Faktor_A.TabIndex = 54;
            this.lblK_Faktor_A.Text = "Korrekturfaktor:";
            this.lblK_Faktor_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMeasureTime_A
            // 
            this.lblMeasureTime_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeasureTime_A.Location = new System.Drawing.Point(6, 50);
            this.lblMeasureTime_A.Name = "lblMeasureTime_A";
            this.lblMeasureTime_A.Size = new System.Drawing.Size(96, 20);
            this.lblMeasureTime_A.TabIndex = 44;
            this.lblMeasureTime_A.Text = "Messdauer:";
            this.lblMeasureTime_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbMeasureTime_A
            // 
            this.cbMeasureTime_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMeasureTime_A.FormattingEnabled = true;
            this.cbMeasureTime_A.Items.AddRange(new object[] {
            "30",
            "60",
            "90",
            "120",
            "240",
            "300"});
            this.cbMeasureTime_A.Location = new System.Drawing.Point(111, 50);
            this.cbMeasureTime_A.Name = "cbMeasureTime_A";
            this.cbMeasureTime_A.Size = new System.Drawing.Size(55, 21);
            this.cbMeasureTime_A.TabIndex = 43;
            this.cbMeasureTime_A.SelectedIndexChanged += new System.EventHandler(this.cbMeasureTime_A_SelectedIndexChanged);
            // 
            // lblFlowRateResult_A
            // 
            this.lblFlowRateResult_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlowRateResult_A.Location = new System.Drawing.Point(6, 18);
            this.lblFlowRateResult_A.Name = "lblFlowRateResult_A";
            this.lblFlowRateResult_A.Size = new System.Drawing.Size(80, 20);
            this.lblFlowRateResult_A.TabIndex = 39;
            this.lblFlowRateResult_A.Text = "Durchflussrate:";
            this.lblFlowRateResult_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFlowRate_A
            // 
            this.cbFlowRate_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFlowRate_A.FormattingEnabled = true;
            this.cbFlowRate_A.Items.AddRange(new object[] {
            "19",
            "20",
            "25",
            "28,5",
            "30",
            "35",
            "38",
            "40",
            "45"});
            this.cbFlowRate_A.Location = new System.Drawing.Point(111, 18);
            this.cbFlowRate_A.Name = "cbFlowRate_A";
            this.cbFlowRate_A.Size = new System.Drawing.Size(55, 21);
            this.cbFlowRate_A.TabIndex = 40;
            this.cbFlowRate_A.SelectedIndexChanged += new System.EventHandler(this.cbFlowRate_A_SelectedIndexChanged);
            // 
            // btnStartA
            // 
            this.btnStartA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.btnStartA.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnStartA.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnStartA.EnableClick = true;
            this.btnStartA.EnableEnabled = false;
            this.btnStartA.EnableHover = false;
            this.btnStartA.EventManager = null;
            this.btnStartA.Font = new System.Drawing.Font("Arial", 12F);
            this.btnStartA.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnStartA.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnStartA.Location = new System.Drawing.Point(244, 45);
            this.btnStartA.Name = "btnStartA";
            this.btnStartA.NotificationColor = System.Drawing.Color.Transparent;
            this.btnStartA.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnStartA.Size = new System.Drawing.Size(90, 30);
            this.btnStartA.TabIndex = 19;
            this.btnStartA.Text = "Start";
            this.btnStartA.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartA.Click += new System.EventHandler(this.btnStartA_Click);
            // 
            // lblMessage_A
            // 
            this.lblMessage_A.AutoSize = true;
            this.lblMessage_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_A.ForeColor = System.Drawing.Color.Red;
            this.lblMessage_A.Location = new System.Drawing.Point(8, 485);
            this.lblMessage_A.Name = "lblMessage_A";
            this.lblMessage_A.Size = new System.Drawing.Size(41, 13);
            this.lblMessage_A.TabIndex = 42;
            this.lblMessage_A.Text = "label27";
            // 
            // grpEinmessen_A
            // 
            this.grpEinmessen_A.AllowDrop = true;
            this.grpEinmessen_A.Controls.Add(this.label42);
            this.grpEinmessen_A.Controls.Add(this.label31);
            this.grpEinmessen_A.Controls.Add(this.label29);
            this.grpEinmessen_A.Controls.Add(this.cbFlowrateEnd_A);
            this.grpEinmessen_A.Controls.Add(this.cbFlowrateStart_A);
            this.grpEinmessen_A.Controls.Add(this.label39);
            this.grpEinmessen_A.Controls.Add(this.label40);
            this.grpEinmessen_A.Controls.Add(this.lblIstwert_A);
            this.grpEinmessen_A.Controls.Add(this.lblStatusEinmessenIstwert_Value_A);
            this.grpEinmessen_A.Controls.Add(this.lblSollwert_A);
            this.grpEinmessen_A.Controls.Add(this.lblStatusEinmessenSollwert_Value_A);
            this.grpEinmessen_A.Controls.Add(this.lblStatusEinmessen_A);
            this.grpEinmessen_A.Controls.Add(this.lblStatusEinmessen_Value_A);
            this.grpEinmessen_A.Controls.Add(this.btnStartEinmessen_A);
            this.grpEinmessen_A.EventManager = null;
            this.grpEinmessen_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpEinmessen_A.Location = new System.Drawing.Point(365, 227);
            this.grpEinmessen_A.Name = "grpEinmessen_A";
            this.grpEinmessen_A.Size = new System.Drawing.Size(265, 166);
            this.grpEinmessen_A.TabIndex = 41;
            this.grpEinmessen_A.TabStop = false;
            this.grpEinmessen_A.Text = "Kalibrierung";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(70, 43);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(19, 13);
            this.label42.TabIndex = 54;
            this.label42.Text = ">=";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(92, 23);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(29, 13);
            this.label31.TabIndex = 53;
            this.label31.Text = "End:";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(6, 23);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(32, 13);
            this.label29.TabIndex = 52;
            this.label29.Text = "Start:";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFlowrateEnd_A
            // 
            this.cbFlowrateEnd_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFlowrateEnd_A.FormattingEnabled = true;
            this.cbFlowrateEnd_A.Items.AddRange(new object[] {
            "15",
            "19",
            "22",
            "25",
            "28",
            "31",
            "35",
            "40",
            "45"});
            this.cbFlowrateEnd_A.Location = new System.Drawing.Point(9, 39);
            this.cbFlowrateEnd_A.Name = "cbFlowrateEnd_A";
            this.cbFlowrateEnd_A.Size = new System.Drawing.Size(55, 21);
            this.cbFlowrateEnd_A.TabIndex = 51;
            this.cbFlowrateEnd_A.SelectedIndexChanged += new System.EventHandler(this.cbFlowrateEnd_A_SelectedIndexChanged);
            // 
            // cbFlowrateStart_A
            // 
            this.cbFlowrateStart_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFlowrateStart_A.FormattingEnabled = true;
            this.cbFlowrateStart_A.Items.AddRange(new object[] {
            "15",
            "19",
            "22",
            "25",
            "28",
            "31",
            "35",
            "40",
            "45"});
            this.cbFlowrateStart_A.Location = new System.Drawing.Point(95, 39);
            this.cbFlowrateStart_A.Name = "cbFlowrateStart_A";
            this.cbFlowrateStart_A.Size = new System.Drawing.Size(55, 21);
            this.cbFlowrateStart_A.TabIndex = 50;
            this.cbFlowrateStart_A.SelectedIndexChanged += new System.EventHandler(this.cbFlowrateStart_A_SelectedIndexChanged);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label39.Location = new System.Drawing.Point(150, 120);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(36, 13);
            this.label39.TabIndex = 49;
            this.label39.Text = "l / min";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label40.Location = new System.Drawing.Point(150, 100);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(36, 13);
            this.label40.TabIndex = 48;
            this.label40.Text = "l / min";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIstwert_A
            // 
            this.lblIstwert_A.AutoSize = true;
            this.lblIstwert_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblIstwert_A.Location = new System.Drawing.Point(6, 120);
            this.lblIstwert_A.Name = "lblIstwert_A";
            this.lblIstwert_A.Size = new System.Drawing.Size(41, 13);
            this.lblIstwert_A.TabIndex = 46;
            this.lblIstwert_A.Text = "Istwert:";
            this.lblIstwert_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessenIstwert_Value_A
            // 
            this.lblStatusEinmessenIstwert_Value_A.AutoSize = true;
            this.lblStatusEinmessenIstwert_Value_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessenIstwert_Value_A.Location = new System.Drawing.Point(90, 120);
            this.lblStatusEinmessenIstwert_Value_A.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblStatusEinmessenIstwert_Value_A.Name = "lblStatusEinmessenIstwert_Value_A";
            this.lblStatusEinmessenIstwert_Value_A.Size = new System.Drawing.Size(50, 13);
            this.lblStatusEinmessenIstwert_Value_A.TabIndex = 47;
            this.lblStatusEinmessenIstwert_Value_A.Text = "0,0";
            this.lblStatusEinmessenIstwert_Value_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSollwert_A
            // 
            this.lblSollwert_A.AutoSize = true;
            this.lblSollwert_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblSollwert_A.Location = new System.Drawing.Point(6, 100);
            this.lblSollwert_A.Name = "lblSollwert_A";
            this.lblSollwert_A.Size = new System.Drawing.Size(47, 13);
            this.lblSollwert_A.TabIndex = 44;
            this.lblSollwert_A.Text = "Sollwert:";
            this.lblSollwert_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessenSollwert_Value_A
            // 
            this.lblStatusEinmessenSollwert_Value_A.AutoSize = true;
            this.lblStatusEinmessenSollwert_Value_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessenSollwert_Value_A.Location = new System.Drawing.Point(90, 100);
            this.lblStatusEinmessenSollwert_Value_A.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblStatusEinmessenSollwert_Value_A.Name = "lblStatusEinmessenSollwert_Value_A";
            this.lblStatusEinmessenSollwert_Value_A.Size = new System.Drawing.Size(50, 13);
            this.lblStatusEinmessenSollwert_Value_A.TabIndex = 45;
            this.lblStatusEinmessenSollwert_Value_A.Text = "0,0";
            this.lblStatusEinmessenSollwert_Value_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessen_A
            // 
            this.lblStatusEinmessen_A.AutoSize = true;
            this.lblStatusEinmessen_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessen_A.Location = new System.Drawing.Point(6, 80);
            this.lblStatusEinmessen_A.Name = "lblStatusEinmessen_A";
            this.lblStatusEinmessen_A.Size = new System.Drawing.Size(40, 13);
            this.lblStatusEinmessen_A.TabIndex = 32;
            this.lblStatusEinmessen_A.Text = "Status:";
            this.lblStatusEinmessen_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessen_Value_A
            // 
            this.lblStatusEinmessen_Value_A.AutoSize = true;
            this.lblStatusEinmessen_Value_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessen_Value_A.Location = new System.Drawing.Point(90, 80);
            this.lblStatusEinmessen_Value_A.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblStatusEinmessen_Value_A.Name = "lblStatusEinmessen_Value_A";
            this.lblStatusEinmessen_Value_A.Size = new System.Drawing.Size(100, 13);
            this.lblStatusEinmessen_Value_A.TabIndex = 33;
            this.lblStatusEinmessen_Value_A.Text = "-";
            this.lblStatusEinmessen_Value_A.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnStartEinmessen_A
            // 
            this.btnStartEinmessen_A.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.btnStartEinmessen_A.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnStartEinmessen_A.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnStartEinmessen_A.EnableClick = true;
            this.btnStartEinmessen_A.Enabled = false;
            this.btnStartEinmessen_A.EnableEnabled = false;
            this.btnStartEinmessen_A.EnableHover = false;
            this.btnStartEinmessen_A.EventManager = null;
            this.btnStartEinmessen_A.Font = new System.Drawing.Font("Arial", 12F);
            this.btnStartEinmessen_A.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnStartEinmessen_A.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnStartEinmessen_A.Location = new System.Drawing.Point(165, 34);
            this.btnStartEinmessen_A.Name = "btnStartEinmessen_A";
            this.btnStartEinmessen_A.NotificationColor = System.Drawing.Color.Transparent;
            this.btnStartEinmessen_A.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnStartEinmessen_A.Size = new System.Drawing.Size(90, 30);
            this.btnStartEinmessen_A.TabIndex = 19;
            this.btnStartEinmessen_A.Text = "Start";
            this.btnStartEinmessen_A.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartEinmessen_A.Click += new System.EventHandler(this.btnStartEinmessen_A_Click);
            // 
            // grpTempPressureA
            // 
            this.grpTempPressureA.AllowDrop = true;
            this.grpTempPressureA.Controls.Add(this.lblPressureValueA);
            this.grpTempPressureA.Controls.Add(this.lblTempValueA);
            this.grpTempPressureA.Controls.Add(this.lblTempA);
            this.grpTempPressureA.Controls.Add(this.label1);
            this.grpTempPressureA.Controls.Add(this.label2);
            this.grpTempPressureA.Controls.Add(this.label11);
            this.grpTempPressureA.Controls.Add(this.label12);
            this.grpTempPressureA.Controls.Add(this.lblPressureA);
            this.grpTempPressureA.EventManager = null;
            this.grpTempPressureA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpTempPressureA.Location = new System.Drawing.Point(365, 131);
            this.grpTempPressureA.Name = "grpTempPressureA";
            this.grpTempPressureA.Size = new System.Drawing.Size(265, 90);
            this.grpTempPressureA.TabIndex = 40;
            this.grpTempPressureA.TabStop = false;
            this.grpTempPressureA.Text = "Temperatur / Druck";
            // 
            // lblPressureValueA
            // 
            this.lblPressureValueA.Location = new System.Drawing.Point(140, 53);
            this.lblPressureValueA.Name = "lblPressureValueA";
            this.lblPressureValueA.Size = new System.Drawing.Size(73, 20);
            this.lblPressureValueA.TabIndex = 13;
            this.lblPressureValueA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTempValueA
            // 
            this.lblTempValueA.Location = new System.Drawing.Point(140, 23);
            this.lblTempValueA.Name = "lblTempValueA";
            this.lblTempValueA.Size = new System.Drawing.Size(73, 20);
            this.lblTempValueA.TabIndex = 12;
            this.lblTempValueA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTempA
            // 
            this.lblTempA.Location = new System.Drawing.Point(6, 23);
            this.lblTempA.Name = "lblTempA";
            this.lblTempA.Size = new System.Drawing.Size(130, 20);
            this.lblTempA.TabIndex = 3;
            this.lblTempA.Text = "Temperatur:";
            this.lblTempA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(143, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 20);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(222, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "°C";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(143, 53);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(73, 20);
            this.label11.TabIndex = 5;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(222, 53);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 20);
            this.label12.TabIndex = 9;
            this.label12.Text = "mbar";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPressureA
            // 
            this.lblPressureA.Location = new System.Drawing.Point(6, 53);
            this.lblPressureA.Name = "lblPressureA";
            this.lblPressureA.Size = new System.Drawing.Size(130, 20);
            this.lblPressureA.TabIndex = 1;
            this.lblPressureA.Text = "Druck:";
            this.lblPressureA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpRefMessung_A
            // 
            this.grpRefMessung_A.AllowDrop = true;
            this.grpRefMessung_A.Controls.Add(this.lblRefVolumeDiffText_A);
            this.grpRefMessung_A.Controls.Add(this.lblVolumeDiffRef_A);
            this.grpRefMessung_A.Controls.Add(this.label6);
            this.grpRefMessung_A.Controls.Add(this.lblFlowRateRefGasText_A);
            this.grpRefMessung_A.Controls.Add(this.lblRefImpule_A);
            this.grpRefMessung_A.Controls.Add(this.label8);
            this.grpRefMessung_A.Controls.Add(this.lblRefGasMengeText_A);
            this.grpRefMessung_A.Controls.Add(this.lblRefMenge_A);
            this.grpRefMessung_A.Controls.Add(this.label17);
            this.grpRefMessung_A.EventManager = null;
            this.grpRefMessung_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpRefMessung_A.Location = new System.Drawing.Point(8, 10);
            this.grpRefMessung_A.Name = "grpRefMessung_A";
            this.grpRefMessung_A.Size = new System.Drawing.Size(270, 115);
            this.grpRefMessung_A.TabIndex = 38;
            this.grpRefMessung_A.TabStop = false;
            this.grpRefMessung_A.Text = "Gasreferenzmessung";
            // 
            // lblRefVolumeDiffText_A
            // 
            this.lblRefVolumeDiffText_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefVolumeDiffText_A.Location = new System.Drawing.Point(2, 83);
            this.lblRefVolumeDiffText_A.Name = "lblRefVolumeDiffText_A";
            this.lblRefVolumeDiffText_A.Size = new System.Drawing.Size(130, 20);
            this.lblRefVolumeDiffText_A.TabIndex = 32;
            this.lblRefVolumeDiffText_A.Text = "Volumendifferenz:";
            this.lblRefVolumeDiffText_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVolumeDiffRef_A
            // 
            this.lblVolumeDiffRef_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblVolumeDiffRef_A.Location = new System.Drawing.Point(140, 83);
            this.lblVolumeDiffRef_A.Name = "lblVolumeDiffRef_A";
            this.lblVolumeDiffRef_A.Size = new System.Drawing.Size(75, 20);
            this.lblVolumeDiffRef_A.TabIndex = 33;
            this.lblVolumeDiffRef_A.Text = "0";
            this.lblVolumeDiffRef_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label6.Location = new System.Drawing.Point(222, 83);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 20);
            this.label6.TabIndex = 34;
            this.label6.Text = "%";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFlowRateRefGasText_A
            // 
            this.lblFlowRateRefGasText_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFlowRateRefGasText_A.Location = new System.Drawing.Point(2, 53);
            this.lblFlowRateRefGasText_A.Name = "lblFlowRateRefGasText_A";
            this.lblFlowRateRefGasText_A.Size = new System.Drawing.Size(130, 20);
            this.lblFlowRateRefGasText_A.TabIndex = 23;
            this.lblFlowRateRefGasText_A.Text = "Durchflussrate:";
            this.lblFlowRateRefGasText_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRefImpule_A
            // 
            this.lblRefImpule_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefImpule_A.Location = new System.Drawing.Point(140, 53);
            this.lblRefImpule_A.Name = "lblRefImpule_A";
            this.lblRefImpule_A.Size = new System.Drawing.Size(75, 20);
            this.lblRefImpule_A.TabIndex = 24;
            this.lblRefImpule_A.Text = "0";
            this.lblRefImpule_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new System.Drawing.Point(222, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 20);
            this.label8.TabIndex = 25;
            this.label8.Text = "l / min";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRefGasMengeText_A
            // 
            this.lblRefGasMengeText_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefGasMengeText_A.Location = new System.Drawing.Point(2, 23);
            this.lblRefGasMengeText_A.Name = "lblRefGasMengeText_A";
            this.lblRefGasMengeText_A.Size = new System.Drawing.Size(130, 20);
            this.lblRefGasMengeText_A.TabIndex = 29;
            this.lblRefGasMengeText_A.Text = "Gasmenge:";
            this.lblRefGasMengeText_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRefMenge_A
            // 
            this.lblRefMenge_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefMenge_A.Location = new System.Drawing.Point(140, 23);
            this.lblRefMenge_A.Name = "lblRefMenge_A";
            this.lblRefMenge_A.Size = new System.Drawing.Size(75, 20);
            this.lblRefMenge_A.TabIndex = 30;
            this.lblRefMenge_A.Text = "0";
            this.lblRefMenge_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label17.Location = new System.Drawing.Point(222, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 20);
            this.label17.TabIndex = 31;
            this.label17.Text = "l";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBenzin_A
            // 
            this.grpBenzin_A.AllowDrop = true;
            this.grpBenzin_A.Controls.Add(this.lblBenzinMengeText_A);
            this.grpBenzin_A.Controls.Add(this.lblFlowRateBenzin_A);
            this.grpBenzin_A.Controls.Add(this.lblBenzinImpule_A);
            this.grpBenzin_A.Controls.Add(this.label3);
            this.grpBenzin_A.Controls.Add(this.lblBenzinMenge_A);
            this.grpBenzin_A.Controls.Add(this.label10);
            this.grpBenzin_A.EventManager = null;
            this.grpBenzin_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpBenzin_A.Location = new System.Drawing.Point(8, 131);
            this.grpBenzin_A.Name = "grpBenzin_A";
            this.grpBenzin_A.Size = new System.Drawing.Size(270, 90);
            this.grpBenzin_A.TabIndex = 37;
            this.grpBenzin_A.TabStop = false;
            this.grpBenzin_A.Text = "Kraftstoffmessung";
            // 
            // lblBenzinMengeText_A
            // 
            this.lblBenzinMengeText_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBenzinMengeText_A.Location = new System.Drawing.Point(2, 23);
            this.lblBenzinMengeText_A.Name = "lblBenzinMengeText_A";
            this.lblBenzinMengeText_A.Size = new System.Drawing.Size(130, 20);
            this.lblBenzinMengeText_A.TabIndex = 26;
            this.lblBenzinMengeText_A.Text = "Benzinmenge:";
            this.lblBenzinMengeText_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFlowRateBenzin_A
            // 
            this.lblFlowRateBenzin_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFlowRateBenzin_A.Location = new System.Drawing.Point(2, 53);
            this.lblFlowRateBenzin_A.Name = "lblFlowRateBenzin_A";
            this.lblFlowRateBenzin_A.Size = new System.Drawing.Size(130, 20);
            this.lblFlowRateBenzin_A.TabIndex = 20;
            this.lblFlowRateBenzin_A.Text = "Durchflussrate:";
            this.lblFlowRateBenzin_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBenzinImpule_A
            // 
            this.lblBenzinImpule_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBenzinImpule_A.Location = new System.Drawing.Point(140, 53);
            this.lblBenzinImpule_A.Name = "lblBenzinImpule_A";
            this.lblBenzinImpule_A.Size = new System.Drawing.Size(75, 20);
            this.lblBenzinImpule_A.TabIndex = 21;
            this.lblBenzinImpule_A.Text = "0";
            this.lblBenzinImpule_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(222, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 20);
            this.label3.TabIndex = 22;
            this.label3.Text = "l / min";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBenzinMenge_A
            // 
            this.lblBenzinMenge_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBenzinMenge_A.Location = new System.Drawing.Point(140, 23);
            this.lblBenzinMenge_A.Name = "lblBenzinMenge_A";
            this.lblBenzinMenge_A.Size = new System.Drawing.Size(75, 20);
            this.lblBenzinMenge_A.TabIndex = 27;
            this.lblBenzinMenge_A.Text = "0";
            this.lblBenzinMenge_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.Location = new System.Drawing.Point(222, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 20);
            this.label10.TabIndex = 28;
            this.label10.Text = "l ";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpGas_A
            // 
            this.grpGas_A.AllowDrop = true;
            this.grpGas_A.Controls.Add(this.lblVolumeDiffGas_A);
            this.grpGas_A.Controls.Add(this.label23);
            this.grpGas_A.Controls.Add(this.lblVolumeDiffGasText_A);
            this.grpGas_A.Controls.Add(this.lblFlowRateVFSText_A);
            this.grpGas_A.Controls.Add(this.lblGasImpule_A);
            this.grpGas_A.Controls.Add(this.label4);
            this.grpGas_A.Controls.Add(this.lblGasMengeText_A);
            this.grpGas_A.Controls.Add(this.lblGasMenge_A);
            this.grpGas_A.Controls.Add(this.label7);
            this.grpGas_A.EventManager = null;
            this.grpGas_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpGas_A.Location = new System.Drawing.Point(365, 10);
            this.grpGas_A.Name = "grpGas_A";
            this.grpGas_A.Size = new System.Drawing.Size(265, 115);
            this.grpGas_A.TabIndex = 36;
            this.grpGas_A.TabStop = false;
            this.grpGas_A.Text = "VFS Gasmessung";
            // 
            // lblVolumeDiffGas_A
            // 
            this.lblVolumeDiffGas_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblVolumeDiffGas_A.Location = new System.Drawing.Point(140, 83);
            this.lblVolumeDiffGas_A.Name = "lblVolumeDiffGas_A";
            this.lblVolumeDiffGas_A.Size = new System.Drawing.Size(75, 20);
            this.lblVolumeDiffGas_A.TabIndex = 33;
            this.lblVolumeDiffGas_A.Text = "0";
            this.lblVolumeDiffGas_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label23.Location = new System.Drawing.Point(222, 83);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(40, 20);
            this.label23.TabIndex = 34;
            this.label23.Text = "%";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVolumeDiffGasText_A
            // 
            this.lblVolumeDiffGasText_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblVolumeDiffGasText_A.Location = new System.Drawing.Point(2, 83);
            this.lblVolumeDiffGasText_A.Name = "lblVolumeDiffGasText_A";
            this.lblVolumeDiffGasText_A.Size = new System.Drawing.Size(130, 20);
            this.lblVolumeDiffGasText_A.TabIndex = 32;
            this.lblVolumeDiffGasText_A.Text = "Volumendifferenz:";
            this.lblVolumeDiffGasText_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFlowRateVFSText_A
            // 
            this.lblFlowRateVFSText_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFlowRateVFSText_A.Location = new System.Drawing.Point(2, 53);
            this.lblFlowRateVFSText_A.Name = "lblFlowRateVFSText_A";
            this.lblFlowRateVFSText_A.Size = new System.Drawing.Size(130, 20);
            this.lblFlowRateVFSText_A.TabIndex = 23;
            this.lblFlowRateVFSText_A.Text = "Durchflussrate:";
            this.lblFlowRateVFSText_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGasImpule_A
            // 
            this.lblGasImpule_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblGasImpule_A.Location = new System.Drawing.Point(140, 53);
            this.lblGasImpule_A.Name = "lblGasImpule_A";
            this.lblGasImpule_A.Size = new System.Drawing.Size(75, 20);
            this.lblGasImpule_A.TabIndex = 24;
            this.lblGasImpule_A.Text = "0";
            this.lblGasImpule_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(222, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 20);
            this.label4.TabIndex = 25;
            this.label4.Text = "l / min";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGasMengeText_A
            // 
            this.lblGasMengeText_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblGasMengeText_A.Location = new System.Drawing.Point(2, 23);
            this.lblGasMengeText_A.Name = "lblGasMengeText_A";
            this.lblGasMengeText_A.Size = new System.Drawing.Size(130, 20);
            this.lblGasMengeText_A.TabIndex = 29;
            this.lblGasMengeText_A.Text = "Gasmenge:";
            this.lblGasMengeText_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGasMenge_A
            // 
            this.lblGasMenge_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblGasMenge_A.Location = new System.Drawing.Point(140, 23);
            this.lblGasMenge_A.Name = "lblGasMenge_A";
            this.lblGasMenge_A.Size = new System.Drawing.Size(75, 20);
            this.lblGasMenge_A.TabIndex = 30;
            this.lblGasMenge_A.Text = "0";
            this.lblGasMenge_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label7.Location = new System.Drawing.Point(222, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 20);
            this.label7.TabIndex = 31;
            this.label7.Text = "l";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpStart_A
            // 
            this.grpStart_A.AllowDrop = true;
            this.grpStart_A.Controls.Add(this.label15);
            this.grpStart_A.Controls.Add(this.lblLeistung_A);
            this.grpStart_A.Controls.Add(this.label13);
            this.grpStart_A.EventManager = null;
            this.grpStart_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpStart_A.Location = new System.Drawing.Point(8, 227);
            this.grpStart_A.Name = "grpStart_A";
            this.grpStart_A.Size = new System.Drawing.Size(270, 60);
            this.grpStart_A.TabIndex = 35;
            this.grpStart_A.TabStop = false;
            this.grpStart_A.Text = "Ergebnis";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label15.Location = new System.Drawing.Point(6, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(93, 13);
            this.label15.TabIndex = 32;
            this.label15.Text = "Leistung der GRF:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLeistung_A
            // 
            this.lblLeistung_A.AutoSize = true;
            this.lblLeistung_A.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblLeistung_A.Location = new System.Drawing.Point(202, 27);
            this.lblLeistung_A.Name = "lblLeistung_A";
            this.lblLeistung_A.Size = new System.Drawing.Size(13, 13);
            this.lblLeistung_A.TabIndex = 33;
            this.lblLeistung_A.Text = "0";
            this.lblLeistung_A.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label13.Location = new System.Drawing.Point(235, 27);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 13);
            this.label13.TabIndex = 34;
            this.label13.Text = "%";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.groupBoxKFaktorB);
            this.tabPage2.Controls.Add(this.grpMessung_B);
            this.tabPage2.Controls.Add(this.grpEinmessen_B);
            this.tabPage2.Controls.Add(this.lblMessage_B);
            this.tabPage2.Controls.Add(this.grpTempPressureB);
            this.tabPage2.Controls.Add(this.grpRefMessung_B);
            this.tabPage2.Controls.Add(this.grpStart_B);
            this.tabPage2.Controls.Add(this.grpGas_B);
            this.tabPage2.Controls.Add(this.grpBenzin_B);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(646, 534);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Seite B";
            // 
            // groupBoxKFaktorB
            //
            this.groupBoxKFaktorB.Controls.Add(this.btnSaveKFaktorB);
            this.groupBoxKFaktorB.Controls.Add(this.lblMFB);
            this.groupBoxKFaktorB.Controls.Add(this.txt_mf_b_k_dry);
            this.groupBoxKFaktorB.Controls.Add(this.lblFCB);
            this.groupBoxKFaktorB.Controls.Add(this.txt_fc_b_k);
            this.groupBoxKFaktorB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.groupBoxKFaktorB.Location = new System.Drawing.Point(8, 293);
            this.groupBoxKFaktorB.Name = "groupBoxKFaktorB";
            this.groupBoxKFaktorB.Size = new System.Drawing.Size(350, 100);
            this.groupBoxKFaktorB.TabIndex = 55;
            this.groupBoxKFaktorB.TabStop = false;
            this.groupBoxKFaktorB.Text = "K-Faktor";
            // 
            // btnSaveKFaktorB
            // 
            this.btnSaveKFaktorB.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnSaveKFaktorB.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnSaveKFaktorB.EnableClick = true;
            this.btnSaveKFaktorB.EnableEnabled = true;
            this.btnSaveKFaktorB.EnableHover = true;
            this.btnSaveKFaktorB.EventManager = null;
            this.btnSaveKFaktorB.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnSaveKFaktorB.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnSaveKFaktorB.Location = new System.Drawing.Point(270, 68);
            this.btnSaveKFaktorB.Name = "btnSaveKFaktorB";
            this.btnSaveKFaktorB.NotificationColor = System.Drawing.Color.Transparent;
            this.btnSaveKFaktorB.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnSaveKFaktorB.Size = new System.Drawing.Size(75, 23);
            this.btnSaveKFaktorB.TabIndex = 61;
            this.btnSaveKFaktorB.Text = "Save";
            this.btnSaveKFaktorB.TextPosition = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaveKFaktorB.Click += new System.EventHandler(this.btnSaveKFaktorB_Click);
            // 
            // lblMFB
            // 
            this.lblMFB.Location = new System.Drawing.Point(10, 20);
            this.lblMFB.Name = "lblMFB";
            this.lblMFB.Size = new System.Drawing.Size(255, 13);
            this.lblMFB.TabIndex = 23;
            this.lblMFB.Text = "K-Faktor VFS-Sensor (%):";
            // 
            // txt_mf_b_k_dry
            // 
            this.txt_mf_b_k_dry.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_mf_b_k_dry.AutoMarkieren = true;
            this.txt_mf_b_k_dry.BackColor = System.Drawing.SystemColors.Window;
            this.txt_mf_b_k_dry.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_mf_b_k_dry.EventManager = null;
            this.txt_mf_b_k_dry.Location = new System.Drawing.Point(270, 17);
            this.txt_mf_b_k_dry.Name = "txt_mf_b_k_dry";
            this.txt_mf_b_k_dry.Size = new System.Drawing.Size(75, 20);
            this.txt_mf_b_k_dry.TabIndex = 25;
            this.txt_mf_b_k_dry.Text = "0";
            this.txt_mf_b_k_dry.Validation = GaltaVan.ValidationStates.Zahl_positiv;
            this.txt_mf_b_k_dry.TextChanged += new System.EventHandler(this.txt_mf_b_k_dry_TextChanged);
            this.txt_mf_b_k_dry.Leave += new System.EventHandler(this.txt_mf_b_k_dry_Leave);
            this.txt_mf_b_k_dry.MouseHover += new System.EventHandler(this.txt_mf_b_k_dry_MouseHover);
            // 
            // lblFCB
            // 
            this.lblFCB.Location = new System.Drawing.Point(10, 47);
            this.lblFCB.Name = "lblFCB";
            this.lblFCB.Size = new System.Drawing.Size(255, 14);
            this.lblFCB.TabIndex = 27;
            this.lblFCB.Text = "K-Faktor Frequenzpumpe (%):";
            // 
            // txt_fc_b_k
            // 
            this.txt_fc_b_k.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txt_fc_b_k.AutoMarkieren = true;
            this.txt_fc_b_k.BackColor = System.Drawing.SystemColors.Window;
            this.txt_fc_b_k.DezimalZeichen = GaltaVan.DezimalZeichenStates.Komma;
            this.txt_fc_b_k.EventManager = null;
            this.txt_fc_b_k.Location = new System.Drawing.Point(270, 44);
            this.txt_fc_b_k.Name = "txt_fc_b_k";
            this.txt_fc_b_k.Size = new System.Drawing.Size(75, 20);
            this.txt_fc_b_k.TabIndex = 29;
            this.txt_fc_b_k.Text = "0";
            this.txt_fc_b_k.Validation = GaltaVan.ValidationStates.Zahl_positiv;
            this.txt_fc_b_k.TextChanged += new System.EventHandler(this.txt_fc_b_k_TextChanged);
            this.txt_fc_b_k.Leave += new System.EventHandler(this.txt_fc_b_k_Leave);
            this.txt_fc_b_k.MouseHover += new System.EventHandler(this.txt_fc_b_k_MouseHover);
            // 
            // grpMessung_B
            // 
            this.grpMessung_B.Controls.Add(this.lblKFaktorPercent_B);
            this.grpMessung_B.Controls.Add(this.txtKFaktor_B);
            this.grpMessung_B.Controls.Add(this.lblK_Faktor_B);
            this.grpMessung_B.Controls.Add(this.lblMeasureTime_B);
            this.grpMessung_B.Controls.Add(this.cbMeasureTime_B);
            this.grpMessung_B.Controls.Add(this.lblFlowRateResult_B);
            this.grpMessung_B.Controls.Add(this.cbFlowRate_B);
            this.grpMessung_B.Controls.Add(this.btnStartB);
            this.grpMessung_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpMessung_B.Location = new System.Drawing.Point(8, 400);
            this.grpMessung_B.Name = "grpMessung_B";
            this.grpMessung_B.Size = new System.Drawing.Size(350, 80);
            this.grpMessung_B.TabIndex = 53;
            this.grpMessung_B.TabStop = false;
            this.grpMessung_B.Text = "Messung";
            // 
            // lblKFaktorPercent_B
            // 
            this.lblKFaktorPercent_B.AutoSize = true;
            this.lblKFaktorPercent_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblKFaktorPercent_B.Location = new System.Drawing.Point(329, 21);
            this.lblKFaktorPercent_B.Name = "lblKFaktorPercent_B";
            this.lblKFaktorPercent_B.Size = new System.Drawing.Size(15, 13);
            this.lblKFaktorPercent_B.TabIndex = 57;
            this.lblKFaktorPercent_B.Text = "%";
            this.lblKFaktorPercent_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtKFaktor_B
            // 
            this.txtKFaktor_B.ActiveBackgroundColor = System.Drawing.Color.LightYellow;
            this.txtKFaktor_B.AutoMarkieren = true;
            this.txtKFaktor_B.BackColor = System.Drawing.SystemColors.Window;
            this.txtKFaktor_B.DezimalZeichen = DRAVOVIK.Controls.Texte.DezimalZeichenStates.Komma;
            this.txtKFaktor_B.EventManager = null;
            this.txtKFaktor_B.Location = new System.Drawing.Point(277, 17);
            this.txtKFaktor_B.Name = "txtKFaktor_B";
            this.txtKFaktor_B.Size = new System.Drawing.Size(46, 20);
            this.txtKFaktor_B.TabIndex = 55;
            this.txtKFaktor_B.Validation = DRAVOVIK.Controls.Texte.ValidationStates.Integer_positiv;
            this.txtKFaktor_B.Leave += new System.EventHandler(this.txtKFaktor_B_Leave);
            // 
            // lblK_Faktor_B
            // 
            this.lblK_Faktor_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblK_Faktor_B.Location = new System.Drawing.Point(175, 17);
            this.lblK_Faktor_B.Name = "lblK_Faktor_B";
            this.lblK_Faktor_B.Size = new System.Drawing.Size(96, 20);
            this.lblK_Faktor_B.TabIndex = 56;
            this.lblK_Faktor_B.Text = "Korrekturfaktor:";
            this.lblK_Faktor_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMeasureTime_B
            // 
            this.lblMeasureTime_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMeasureTime_B.Location = new System.Drawing.Point(6, 50);
            this.lblMeasureTime_B.Name = "lblMeasureTime_B";
            this.lblMeasureTime_B.Size = new System.Drawing.Size(80, 20);
            this.lblMeasureTime_B.TabIndex = 53;
            this.lblMeasureTime_B.Text = "Messdauer:";
            this.lblMeasureTime_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbMeasureTime_B
            // 
            this.cbMeasureTime_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMeasureTime_B.FormattingEnabled = true;
            this.cbMeasureTime_B.Items.AddRange(new object[] {
            "30",
            "60",
            "90",
            "120",
            "240",
            "300"});
            this.cbMeasureTime_B.Location = new System.Drawing.Point(111, 50);
            this.cbMeasureTime_B.Name = "cbMeasureTime_B";
            this.cbMeasureTime_B.Size = new System.Drawing.Size(55, 21);
            this.cbMeasureTime_B.TabIndex = 52;
            this.cbMeasureTime_B.SelectedIndexChanged += new System.EventHandler(this.cbMeasureTime_B_SelectedIndexChanged);
            // 
            // lblFlowRateResult_B
            // 
            this.lblFlowRateResult_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlowRateResult_B.Location = new System.Drawing.Point(6, 18);
            this.lblFlowRateResult_B.Name = "lblFlowRateResult_B";
            this.lblFlowRateResult_B.Size = new System.Drawing.Size(80, 20);
            this.lblFlowRateResult_B.TabIndex = 45;
            this.lblFlowRateResult_B.Text = "Durchflussrate:";
            this.lblFlowRateResult_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFlowRate_B
            // 
            this.cbFlowRate_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFlowRate_B.FormattingEnabled = true;
            this.cbFlowRate_B.Items.AddRange(new object[] {
            "19",
            "20",
            "25",
            "28,5",
            "30",
            "35",
            "38",
            "40",
            "45"});
            this.cbFlowRate_B.Location = new System.Drawing.Point(111, 18);
            this.cbFlowRate_B.Name = "cbFlowRate_B";
            this.cbFlowRate_B.Size = new System.Drawing.Size(55, 21);
            this.cbFlowRate_B.TabIndex = 46;
            this.cbFlowRate_B.SelectedIndexChanged += new System.EventHandler(this.cbFlowRate_B_SelectedIndexChanged);
            // 
            // btnStartB
            // 
            this.btnStartB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(254)))), ((int)(((byte)(186)))));
            this.btnStartB.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnStartB.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnStartB.EnableClick = true;
            this.btnStartB.EnableEnabled = false;
            this.btnStartB.EnableHover = false;
            this.btnStartB.EventManager = null;
            this.btnStartB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartB.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnStartB.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnStartB.Location = new System.Drawing.Point(244, 45);
            this.btnStartB.Name = "btnStartB";
            this.btnStartB.NotificationColor = System.Drawing.Color.Transparent;
            this.btnStartB.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnStartB.Size = new System.Drawing.Size(90, 30);
            this.btnStartB.TabIndex = 9;
            this.btnStartB.Text = "Start";
            this.btnStartB.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartB.Click += new System.EventHandler(this.btnStartB_Click);
            // 
            // grpEinmessen_B
            // 
            this.grpEinmessen_B.AllowDrop = true;
            this.grpEinmessen_B.Controls.Add(this.label41);
            this.grpEinmessen_B.Controls.Add(this.label27);
            this.grpEinmessen_B.Controls.Add(this.label36);
            this.grpEinmessen_B.Controls.Add(this.cbFlowrateEnd_B);
            this.grpEinmessen_B.Controls.Add(this.cbFlowrateStart_B);
            this.grpEinmessen_B.Controls.Add(this.label38);
            this.grpEinmessen_B.Controls.Add(this.label37);
            this.grpEinmessen_B.Controls.Add(this.lblIstwert_B);
            this.grpEinmessen_B.Controls.Add(this.lblStatusEinmessenIstwert_Value_B);
            this.grpEinmessen_B.Controls.Add(this.lblSollwert_B);
            this.grpEinmessen_B.Controls.Add(this.lblStatusEinmessenSollwert_Value_B);
            this.grpEinmessen_B.Controls.Add(this.lblStatusEinmessen_B);
            this.grpEinmessen_B.Controls.Add(this.lblStatusEinmessen_Value_B);
            this.grpEinmessen_B.Controls.Add(this.btnStartEinmessen_B);
            this.grpEinmessen_B.EventManager = null;
            this.grpEinmessen_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpEinmessen_B.Location = new System.Drawing.Point(365, 227);
            this.grpEinmessen_B.Name = "grpEinmessen_B";
            this.grpEinmessen_B.Size = new System.Drawing.Size(265, 166);
            this.grpEinmessen_B.TabIndex = 52;
            this.grpEinmessen_B.TabStop = false;
            this.grpEinmessen_B.Text = "Kalibrierung";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(70, 43);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(19, 13);
            this.label41.TabIndex = 58;
            this.label41.Text = ">=";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(92, 23);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(29, 13);
            this.label27.TabIndex = 57;
            this.label27.Text = "End:";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(6, 23);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(32, 13);
            this.label36.TabIndex = 56;
            this.label36.Text = "Start:";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFlowrateEnd_B
            // 
            this.cbFlowrateEnd_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFlowrateEnd_B.FormattingEnabled = true;
            this.cbFlowrateEnd_B.Items.AddRange(new object[] {
            "15",
            "19",
            "22",
            "25",
            "28",
            "31",
            "35",
            "40",
            "45"});
            this.cbFlowrateEnd_B.Location = new System.Drawing.Point(9, 39);
            this.cbFlowrateEnd_B.Name = "cbFlowrateEnd_B";
            this.cbFlowrateEnd_B.Size = new System.Drawing.Size(55, 21);
            this.cbFlowrateEnd_B.TabIndex = 55;
            this.cbFlowrateEnd_B.SelectedIndexChanged += new System.EventHandler(this.cbFlowrateEnd_B_SelectedIndexChanged);
            // 
            // cbFlowrateStart_B
            // 
            this.cbFlowrateStart_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFlowrateStart_B.FormattingEnabled = true;
            this.cbFlowrateStart_B.Items.AddRange(new object[] {
            "15",
            "19",
            "22",
            "25",
            "28",
            "31",
            "35",
            "40",
            "45"});
            this.cbFlowrateStart_B.Location = new System.Drawing.Point(95, 39);
            this.cbFlowrateStart_B.Name = "cbFlowrateStart_B";
            this.cbFlowrateStart_B.Size = new System.Drawing.Size(55, 21);
            this.cbFlowrateStart_B.TabIndex = 54;
            this.cbFlowrateStart_B.SelectedIndexChanged += new System.EventHandler(this.cbFlowrateStart_B_SelectedIndexChanged);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label38.Location = new System.Drawing.Point(150, 120);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(36, 13);
            this.label38.TabIndex = 45;
            this.label38.Text = "l / min";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label37.Location = new System.Drawing.Point(150, 100);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(36, 13);
            this.label37.TabIndex = 44;
            this.label37.Text = "l / min";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIstwert_B
            // 
            this.lblIstwert_B.AutoSize = true;
            this.lblIstwert_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblIstwert_B.Location = new System.Drawing.Point(6, 120);
            this.lblIstwert_B.Name = "lblIstwert_B";
            this.lblIstwert_B.Size = new System.Drawing.Size(41, 13);
            this.lblIstwert_B.TabIndex = 42;
            this.lblIstwert_B.Text = "Istwert:";
            this.lblIstwert_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessenIstwert_Value_B
            // 
            this.lblStatusEinmessenIstwert_Value_B.AutoSize = true;
            this.lblStatusEinmessenIstwert_Value_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessenIstwert_Value_B.Location = new System.Drawing.Point(90, 120);
            this.lblStatusEinmessenIstwert_Value_B.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblStatusEinmessenIstwert_Value_B.Name = "lblStatusEinmessenIstwert_Value_B";
            this.lblStatusEinmessenIstwert_Value_B.Size = new System.Drawing.Size(50, 13);
            this.lblStatusEinmessenIstwert_Value_B.TabIndex = 43;
            this.lblStatusEinmessenIstwert_Value_B.Text = "0,0";
            this.lblStatusEinmessenIstwert_Value_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSollwert_B
            // 
            this.lblSollwert_B.AutoSize = true;
            this.lblSollwert_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblSollwert_B.Location = new System.Drawing.Point(6, 100);
            this.lblSollwert_B.Name = "lblSollwert_B";
            this.lblSollwert_B.Size = new System.Drawing.Size(47, 13);
            this.lblSollwert_B.TabIndex = 40;
            this.lblSollwert_B.Text = "Sollwert:";
            this.lblSollwert_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessenSollwert_Value_B
            // 
            this.lblStatusEinmessenSollwert_Value_B.AutoSize = true;
            this.lblStatusEinmessenSollwert_Value_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessenSollwert_Value_B.Location = new System.Drawing.Point(90, 100);
            this.lblStatusEinmessenSollwert_Value_B.MinimumSize = new System.Drawing.Size(50, 0);
            this.lblStatusEinmessenSollwert_Value_B.Name = "lblStatusEinmessenSollwert_Value_B";
            this.lblStatusEinmessenSollwert_Value_B.Size = new System.Drawing.Size(50, 13);
            this.lblStatusEinmessenSollwert_Value_B.TabIndex = 41;
            this.lblStatusEinmessenSollwert_Value_B.Text = "0,0";
            this.lblStatusEinmessenSollwert_Value_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessen_B
            // 
            this.lblStatusEinmessen_B.AutoSize = true;
            this.lblStatusEinmessen_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessen_B.Location = new System.Drawing.Point(6, 80);
            this.lblStatusEinmessen_B.Name = "lblStatusEinmessen_B";
            this.lblStatusEinmessen_B.Size = new System.Drawing.Size(40, 13);
            this.lblStatusEinmessen_B.TabIndex = 32;
            this.lblStatusEinmessen_B.Text = "Status:";
            this.lblStatusEinmessen_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusEinmessen_Value_B
            // 
            this.lblStatusEinmessen_Value_B.AutoSize = true;
            this.lblStatusEinmessen_Value_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblStatusEinmessen_Value_B.Location = new System.Drawing.Point(90, 80);
            this.lblStatusEinmessen_Value_B.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblStatusEinmessen_Value_B.Name = "lblStatusEinmessen_Value_B";
            this.lblStatusEinmessen_Value_B.Size = new System.Drawing.Size(100, 13);
            this.lblStatusEinmessen_Value_B.TabIndex = 33;
            this.lblStatusEinmessen_Value_B.Text = "-";
            this.lblStatusEinmessen_Value_B.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnStartEinmessen_B
            // 
            this.btnStartEinmessen_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.btnStartEinmessen_B.BorderStyle = DRAVOVIK.Controls.Buttons.BorderStates.einfach;
            this.btnStartEinmessen_B.Direction = System.Windows.Forms.DockStyle.Top;
            this.btnStartEinmessen_B.EnableClick = true;
            this.btnStartEinmessen_B.Enabled = false;
            this.btnStartEinmessen_B.EnableEnabled = false;
            this.btnStartEinmessen_B.EnableHover = false;
            this.btnStartEinmessen_B.EventManager = null;
            this.btnStartEinmessen_B.Font = new System.Drawing.Font("Arial", 12F);
            this.btnStartEinmessen_B.ImageAppearance = DRAVOVIK.Controls.Buttons.ImageAppearanceStates.einfach;
            this.btnStartEinmessen_B.ImagePosition = System.Drawing.ContentAlignment.TopCenter;
            this.btnStartEinmessen_B.Location = new System.Drawing.Point(165, 34);
            this.btnStartEinmessen_B.Name = "btnStartEinmessen_B";
            this.btnStartEinmessen_B.NotificationColor = System.Drawing.Color.Transparent;
            this.btnStartEinmessen_B.PrimärElement = DRAVOVIK.Controls.Buttons.PrimärElementStates.Text;
            this.btnStartEinmessen_B.Size = new System.Drawing.Size(90, 30);
            this.btnStartEinmessen_B.TabIndex = 19;
            this.btnStartEinmessen_B.Text = "Start";
            this.btnStartEinmessen_B.TextPosition = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnStartEinmessen_B.Click += new System.EventHandler(this.btnStartEinmessen_B_Click);
            // 
            // lblMessage_B
            // 
            this.lblMessage_B.AutoSize = true;
            this.lblMessage_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage_B.ForeColor = System.Drawing.Color.Red;
            this.lblMessage_B.Location = new System.Drawing.Point(8, 485);
            this.lblMessage_B.Name = "lblMessage_B";
            this.lblMessage_B.Size = new System.Drawing.Size(41, 13);
            this.lblMessage_B.TabIndex = 51;
            this.lblMessage_B.Text = "label27";
            // 
            // grpTempPressureB
            // 
            this.grpTempPressureB.AllowDrop = true;
            this.grpTempPressureB.Controls.Add(this.lblPressureValueB);
            this.grpTempPressureB.Controls.Add(this.lblTempValueB);
            this.grpTempPressureB.Controls.Add(this.lblTempB);
            this.grpTempPressureB.Controls.Add(this.label14);
            this.grpTempPressureB.Controls.Add(this.label20);
            this.grpTempPressureB.Controls.Add(this.label21);
            this.grpTempPressureB.Controls.Add(this.label24);
            this.grpTempPressureB.Controls.Add(this.lblPressureB);
            this.grpTempPressureB.EventManager = null;
            this.grpTempPressureB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpTempPressureB.Location = new System.Drawing.Point(365, 131);
            this.grpTempPressureB.Name = "grpTempPressureB";
            this.grpTempPressureB.Size = new System.Drawing.Size(265, 90);
            this.grpTempPressureB.TabIndex = 49;
            this.grpTempPressureB.TabStop = false;
            this.grpTempPressureB.Text = "Temperatur / Druck";
            // 
            // lblPressureValueB
            // 
            this.lblPressureValueB.Location = new System.Drawing.Point(140, 53);
            this.lblPressureValueB.Name = "lblPressureValueB";
            this.lblPressureValueB.Size = new System.Drawing.Size(73, 20);
            this.lblPressureValueB.TabIndex = 11;
            this.lblPressureValueB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTempValueB
            // 
            this.lblTempValueB.Location = new System.Drawing.Point(140, 23);
            this.lblTempValueB.Name = "lblTempValueB";
            this.lblTempValueB.Size = new System.Drawing.Size(73, 20);
            this.lblTempValueB.TabIndex = 10;
            this.lblTempValueB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTempB
            // 
            this.lblTempB.Location = new System.Drawing.Point(6, 23);
            this.lblTempB.Name = "lblTempB";
            this.lblTempB.Size = new System.Drawing.Size(130, 20);
            this.lblTempB.TabIndex = 3;
            this.lblTempB.Text = "Temperatur:";
            this.lblTempB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.SystemColors.Control;
            this.label14.Location = new System.Drawing.Point(143, 23);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(73, 20);
            this.label14.TabIndex = 0;
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(222, 23);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(33, 20);
            this.label20.TabIndex = 5;
            this.label20.Text = "°C";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(143, 53);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(73, 20);
            this.label21.TabIndex = 5;
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(222, 53);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 20);
            this.label24.TabIndex = 9;
            this.label24.Text = "mbar";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPressureB
            // 
            this.lblPressureB.Location = new System.Drawing.Point(6, 53);
            this.lblPressureB.Name = "lblPressureB";
            this.lblPressureB.Size = new System.Drawing.Size(130, 20);
            this.lblPressureB.TabIndex = 1;
            this.lblPressureB.Text = "Druck:";
            this.lblPressureB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpRefMessung_B
            // 
            this.grpRefMessung_B.AllowDrop = true;
            this.grpRefMessung_B.Controls.Add(this.lblRefVolumeDiffText_B);
            this.grpRefMessung_B.Controls.Add(this.lblRefVolumeDiff_B);
            this.grpRefMessung_B.Controls.Add(this.label5);
            this.grpRefMessung_B.Controls.Add(this.lblFlowRateRefGasText_B);
            this.grpRefMessung_B.Controls.Add(this.lblRefImpule_B);
            this.grpRefMessung_B.Controls.Add(this.label26);
            this.grpRefMessung_B.Controls.Add(this.lblRefGasMengeText_B);
            this.grpRefMessung_B.Controls.Add(this.lblRefMenge_B);
            this.grpRefMessung_B.Controls.Add(this.label32);
            this.grpRefMessung_B.EventManager = null;
            this.grpRefMessung_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpRefMessung_B.Location = new System.Drawing.Point(8, 10);
            this.grpRefMessung_B.Name = "grpRefMessung_B";
            this.grpRefMessung_B.Size = new System.Drawing.Size(270, 115);
            this.grpRefMessung_B.TabIndex = 47;
            this.grpRefMessung_B.TabStop = false;
            this.grpRefMessung_B.Text = "Gasreferenzmessung";
            // 
            // lblRefVolumeDiffText_B
            // 
            this.lblRefVolumeDiffText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefVolumeDiffText_B.Location = new System.Drawing.Point(2, 83);
            this.lblRefVolumeDiffText_B.Name = "lblRefVolumeDiffText_B";
            this.lblRefVolumeDiffText_B.Size = new System.Drawing.Size(130, 20);
            this.lblRefVolumeDiffText_B.TabIndex = 42;
            this.lblRefVolumeDiffText_B.Text = "Volumendifferenz:";
            this.lblRefVolumeDiffText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRefVolumeDiff_B
            // 
            this.lblRefVolumeDiff_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefVolumeDiff_B.Location = new System.Drawing.Point(140, 83);
            this.lblRefVolumeDiff_B.Name = "lblRefVolumeDiff_B";
            this.lblRefVolumeDiff_B.Size = new System.Drawing.Size(75, 20);
            this.lblRefVolumeDiff_B.TabIndex = 43;
            this.lblRefVolumeDiff_B.Text = "0";
            this.lblRefVolumeDiff_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label5.Location = new System.Drawing.Point(222, 83);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.TabIndex = 44;
            this.label5.Text = "%";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFlowRateRefGasText_B
            // 
            this.lblFlowRateRefGasText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFlowRateRefGasText_B.Location = new System.Drawing.Point(2, 53);
            this.lblFlowRateRefGasText_B.Name = "lblFlowRateRefGasText_B";
            this.lblFlowRateRefGasText_B.Size = new System.Drawing.Size(130, 20);
            this.lblFlowRateRefGasText_B.TabIndex = 33;
            this.lblFlowRateRefGasText_B.Text = "Durchflussrate:";
            this.lblFlowRateRefGasText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRefImpule_B
            // 
            this.lblRefImpule_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefImpule_B.Location = new System.Drawing.Point(140, 53);
            this.lblRefImpule_B.Name = "lblRefImpule_B";
            this.lblRefImpule_B.Size = new System.Drawing.Size(75, 20);
            this.lblRefImpule_B.TabIndex = 34;
            this.lblRefImpule_B.Text = "0";
            this.lblRefImpule_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label26.Location = new System.Drawing.Point(222, 53);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 20);
            this.label26.TabIndex = 35;
            this.label26.Text = "l / min";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRefGasMengeText_B
            // 
            this.lblRefGasMengeText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefGasMengeText_B.Location = new System.Drawing.Point(2, 23);
            this.lblRefGasMengeText_B.Name = "lblRefGasMengeText_B";
            this.lblRefGasMengeText_B.Size = new System.Drawing.Size(130, 20);
            this.lblRefGasMengeText_B.TabIndex = 39;
            this.lblRefGasMengeText_B.Text = "Gasmenge:";
            this.lblRefGasMengeText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRefMenge_B
            // 
            this.lblRefMenge_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRefMenge_B.Location = new System.Drawing.Point(140, 23);
            this.lblRefMenge_B.Name = "lblRefMenge_B";
            this.lblRefMenge_B.Size = new System.Drawing.Size(75, 20);
            this.lblRefMenge_B.TabIndex = 40;
            this.lblRefMenge_B.Text = "0";
            this.lblRefMenge_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label32.Location = new System.Drawing.Point(222, 23);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(40, 20);
            this.label32.TabIndex = 41;
            this.label32.Text = "l";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpStart_B
            // 
            this.grpStart_B.AllowDrop = true;
            this.grpStart_B.Controls.Add(this.label18);
            this.grpStart_B.Controls.Add(this.lblLeistung_B);
            this.grpStart_B.Controls.Add(this.label16);
            this.grpStart_B.EventManager = null;
            this.grpStart_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpStart_B.Location = new System.Drawing.Point(8, 227);
            this.grpStart_B.Name = "grpStart_B";
            this.grpStart_B.Size = new System.Drawing.Size(270, 60);
            this.grpStart_B.TabIndex = 47;
            this.grpStart_B.TabStop = false;
            this.grpStart_B.Text = "Ergebnis";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label18.Location = new System.Drawing.Point(6, 27);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(93, 13);
            this.label18.TabIndex = 42;
            this.label18.Text = "Leistung der GRF:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLeistung_B
            // 
            this.lblLeistung_B.AutoSize = true;
            this.lblLeistung_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblLeistung_B.Location = new System.Drawing.Point(202, 27);
            this.lblLeistung_B.Name = "lblLeistung_B";
            this.lblLeistung_B.Size = new System.Drawing.Size(13, 13);
            this.lblLeistung_B.TabIndex = 43;
            this.lblLeistung_B.Text = "0";
            this.lblLeistung_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label16.Location = new System.Drawing.Point(235, 27);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 13);
            this.label16.TabIndex = 44;
            this.label16.Text = "%";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpGas_B
            // 
            this.grpGas_B.AllowDrop = true;
            this.grpGas_B.Controls.Add(this.lblVolumeDiffGasText_B);
            this.grpGas_B.Controls.Add(this.lblVolumeDiffGas_B);
            this.grpGas_B.Controls.Add(this.label9);
            this.grpGas_B.Controls.Add(this.lblFlowRateGasText_B);
            this.grpGas_B.Controls.Add(this.lblGasImpule_B);
            this.grpGas_B.Controls.Add(this.label25);
            this.grpGas_B.Controls.Add(this.lblGasMengeText_B);
            this.grpGas_B.Controls.Add(this.lblGasMenge_B);
            this.grpGas_B.Controls.Add(this.label19);
            this.grpGas_B.EventManager = null;
            this.grpGas_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpGas_B.Location = new System.Drawing.Point(365, 10);
            this.grpGas_B.Name = "grpGas_B";
            this.grpGas_B.Size = new System.Drawing.Size(265, 115);
            this.grpGas_B.TabIndex = 46;
            this.grpGas_B.TabStop = false;
            this.grpGas_B.Text = "VFS Gasmessung";
            // 
            // lblVolumeDiffGasText_B
            // 
            this.lblVolumeDiffGasText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblVolumeDiffGasText_B.Location = new System.Drawing.Point(2, 83);
            this.lblVolumeDiffGasText_B.Name = "lblVolumeDiffGasText_B";
            this.lblVolumeDiffGasText_B.Size = new System.Drawing.Size(130, 20);
            this.lblVolumeDiffGasText_B.TabIndex = 42;
            this.lblVolumeDiffGasText_B.Text = "Volumendifferenz:";
            this.lblVolumeDiffGasText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVolumeDiffGas_B
            // 
            this.lblVolumeDiffGas_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblVolumeDiffGas_B.Location = new System.Drawing.Point(140, 83);
            this.lblVolumeDiffGas_B.Name = "lblVolumeDiffGas_B";
            this.lblVolumeDiffGas_B.Size = new System.Drawing.Size(75, 20);
            this.lblVolumeDiffGas_B.TabIndex = 43;
            this.lblVolumeDiffGas_B.Text = "0";
            this.lblVolumeDiffGas_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label9.Location = new System.Drawing.Point(222, 83);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 20);
            this.label9.TabIndex = 44;
            this.label9.Text = "%";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFlowRateGasText_B
            // 
            this.lblFlowRateGasText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFlowRateGasText_B.Location = new System.Drawing.Point(2, 53);
            this.lblFlowRateGasText_B.Name = "lblFlowRateGasText_B";
            this.lblFlowRateGasText_B.Size = new System.Drawing.Size(130, 20);
            this.lblFlowRateGasText_B.TabIndex = 33;
            this.lblFlowRateGasText_B.Text = "Durchflussrate:";
            this.lblFlowRateGasText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGasImpule_B
            // 
            this.lblGasImpule_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblGasImpule_B.Location = new System.Drawing.Point(140, 53);
            this.lblGasImpule_B.Name = "lblGasImpule_B";
            this.lblGasImpule_B.Size = new System.Drawing.Size(75, 20);
            this.lblGasImpule_B.TabIndex = 34;
            this.lblGasImpule_B.Text = "0";
            this.lblGasImpule_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label25.Location = new System.Drawing.Point(222, 53);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(40, 20);
            this.label25.TabIndex = 35;
            this.label25.Text = "l / min";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGasMengeText_B
            // 
            this.lblGasMengeText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblGasMengeText_B.Location = new System.Drawing.Point(2, 23);
            this.lblGasMengeText_B.Name = "lblGasMengeText_B";
            this.lblGasMengeText_B.Size = new System.Drawing.Size(130, 20);
            this.lblGasMengeText_B.TabIndex = 39;
            this.lblGasMengeText_B.Text = "Gasmenge:";
            this.lblGasMengeText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGasMenge_B
            // 
            this.lblGasMenge_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblGasMenge_B.Location = new System.Drawing.Point(140, 23);
            this.lblGasMenge_B.Name = "lblGasMenge_B";
            this.lblGasMenge_B.Size = new System.Drawing.Size(75, 20);
            this.lblGasMenge_B.TabIndex = 40;
            this.lblGasMenge_B.Text = "0";
            this.lblGasMenge_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label19.Location = new System.Drawing.Point(222, 23);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(40, 20);
            this.label19.TabIndex = 41;
            this.label19.Text = "l";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBenzin_B
            // 
            this.grpBenzin_B.AllowDrop = true;
            this.grpBenzin_B.Controls.Add(this.lblBenzinMengeText_B);
            this.grpBenzin_B.Controls.Add(this.lblFlowRateBenzinText_B);
            this.grpBenzin_B.Controls.Add(this.lblBenzinImpule_B);
            this.grpBenzin_B.Controls.Add(this.label28);
            this.grpBenzin_B.Controls.Add(this.lblBenzinMenge_B);
            this.grpBenzin_B.Controls.Add(this.label22);
            this.grpBenzin_B.EventManager = null;
            this.grpBenzin_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grpBenzin_B.Location = new System.Drawing.Point(8, 131);
            this.grpBenzin_B.Name = "grpBenzin_B";
            this.grpBenzin_B.Size = new System.Drawing.Size(270, 90);
            this.grpBenzin_B.TabIndex = 45;
            this.grpBenzin_B.TabStop = false;
            this.grpBenzin_B.Text = "Kraftstoffmessung";
            // 
            // lblBenzinMengeText_B
            // 
            this.lblBenzinMengeText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBenzinMengeText_B.Location = new System.Drawing.Point(2, 23);
            this.lblBenzinMengeText_B.Name = "lblBenzinMengeText_B";
            this.lblBenzinMengeText_B.Size = new System.Drawing.Size(130, 20);
            this.lblBenzinMengeText_B.TabIndex = 36;
            this.lblBenzinMengeText_B.Text = "Benzinmenge:";
            this.lblBenzinMengeText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFlowRateBenzinText_B
            // 
            this.lblFlowRateBenzinText_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblFlowRateBenzinText_B.Location = new System.Drawing.Point(2, 53);
            this.lblFlowRateBenzinText_B.Name = "lblFlowRateBenzinText_B";
            this.lblFlowRateBenzinText_B.Size = new System.Drawing.Size(130, 20);
            this.lblFlowRateBenzinText_B.TabIndex = 30;
            this.lblFlowRateBenzinText_B.Text = "Durchflussrate:";
            this.lblFlowRateBenzinText_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBenzinImpule_B
            // 
            this.lblBenzinImpule_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBenzinImpule_B.Location = new System.Drawing.Point(140, 53);
            this.lblBenzinImpule_B.Name = "lblBenzinImpule_B";
            this.lblBenzinImpule_B.Size = new System.Drawing.Size(75, 20);
            this.lblBenzinImpule_B.TabIndex = 31;
            this.lblBenzinImpule_B.Text = "0";
            this.lblBenzinImpule_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label28.Location = new System.Drawing.Point(222, 53);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(40, 20);
            this.label28.TabIndex = 32;
            this.label28.Text = "l / min";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBenzinMenge_B
            // 
            this.lblBenzinMenge_B.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblBenzinMenge_B.Location = new System.Drawing.Point(140, 23);
            this.lblBenzinMenge_B.Name = "lblBenzinMenge_B";
            this.lblBenzinMenge_B.Size = new System.Drawing.Size(75, 20);
            this.lblBenzinMenge_B.TabIndex = 37;
            this.lblBenzinMenge_B.Text = "0";
            this.lblBenzinMenge_B.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label22.Location = new System.Drawing.Point(222, 23);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(40, 20);
            this.label22.TabIndex = 38;
            this.label22.Text = "l ";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmTrockenMessung
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(654, 564);
            this.ControlBox = false;
            this.Controls.Add(this.tabSeiten);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTrockenMessung";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this._FormClosed);
            this.Load += new System.EventHandler(this.frmTrockenMessung_Load);
            this.tabSeiten.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBoxKFaktorA.ResumeLayout(false);
            this.groupBoxKFaktorA.PerformLayout();
            this.grpMessung_A.ResumeLayout(false);
            this.grpMessung_A.PerformLayout();
            this.grpEinmessen_A.ResumeLayout(false);
            this.grpEinmessen_A.PerformLayout();
            this.grpTempPressureA.ResumeLayout(false);
            this.grpRefMessung_A.ResumeLayout(false);
            this.grpBenzin_A.ResumeLayout(false);
            this.grpGas_A.ResumeLayout(false);
            this.grpStart_A.ResumeLayout(false);
            this.grpStart_A.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBoxKFaktorB.ResumeLayout(false);
            this.groupBoxKFaktorB.PerformLayout();
            this.grpMessung_B.ResumeLayout(false);
            this.grpMessung_B.PerformLayout();
            this.grpEinmessen_B.ResumeLayout(false);
            this.grpEinmessen_B.PerformLayout();
            this.grpTempPressureB.ResumeLayout(false);
            this.grpRefMessung_B.ResumeLayout(false);
            this.grpStart_B.ResumeLayout(false);
            this.grpStart_B.PerformLayout();
            this.grpGas_B.ResumeLayout(false);
            this.grpBenzin_B.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
