/*
 * Registration dialog that shows the product ID and turns a pasted unlock code into a stored
 * registry value. The constructor formats the ID and hooks into language changes, and the close
 * handler unhooks again. On OK, the text between the code markers is Base64-decoded and passed to
 * Program.keydest. The result must start with "MONITOR" plus the product ID, followed by a NUL
 * character. Only then are the raw decoded bytes written under HKLM and the dialog closed with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using ACoM.Crypt.util.encoders;
using Microsoft.Win32;


namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
	public class frmSerial : System.Windows.Forms.Form
	{


		/// <summary>
		/// Subkey under HKEY_LOCAL_MACHINE and value name that receive the accepted code bytes.
		/// </summary>
		internal static string rkey = @"Software\DRAVOVIK\MonitorPlus";
		internal static string rval = "Code";

		private DRAVOVIK.ML.Languages.LangChangeHandler _LangChangedHandler;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Removes the listener registered in the constructor.
		/// </summary>
		private void _FormClosed(object sender, FormClosedEventArgs e)
		{
			if (_LangChangedHandler != null) {
				DRAVOVIK.ML.Languages.MLLanguages.removeLangChangeListener(_LangChangedHandler);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			byte[] code = null;
			try {
				code = ACoM.Crypt.util.encoders.Base64.decode(getCode());
				string key = Program.keydest(code);

				bool gueltig = false;
				// Any exception from decoding, keydest or indexing falls into the catch below,
				// which is handled the same as an invalid key.
				if (key.StartsWith("MONITOR" + strPID)) {
					// "MONITOR" has 7 characters, so this is the character right after the prefix;
					// for PID "ABCD1234" it checks index 15.
					if (key[strPID.Length + 7].Equals('\0')) {
						gueltig = true;
					}
				}
				if (!gueltig) {
					// ErrMsg returns null, so nothing is stored and the dialog stays open for
					// another try.
					code = ErrMsg();
				}

			} catch {
				code = ErrMsg();
			}
			if (code != null) {
				//Schlüssel eintragen
				try {
					RegistryKey ikey = Registry.LocalMachine.CreateSubKey(rkey);
					ikey.SetValue(rval, code, RegistryValueKind.Binary);
					ikey.Close();
				} catch (Exception ex) {
					// A failed registry write is only reported, and the dialog still closes with
					// OK.
					MessageBox.Show(this, Program.Sprache.getText("btnOK_Click.Msg_01.Text", "frmSerial") + "\r\n" + ex.Message + ex.StackTrace.ToString(), Program.Sprache.getText("btnOK_Click.Msg_01.Titel", "frmSerial"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				DialogResult = DialogResult.OK;
				Hide();
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		public frmSerial(string PID)
		{
			//Dieser Aufruf ist für den Windows Form-Designer erforderlich.

			InitializeComponent();

			strPID = PID;
			txtProduktID.Text = formatPID(strPID);

			// Texts are localised and the change listener is added only when the language source
			// exists.
			if (((object)DRAVOVIK.ML.Languages.MLLanguages != null))
			{
				setSprache(DRAVOVIK.ML.Languages.MLLanguages, "", DRAVOVIK.ML.Languages.MLLanguages.Sprache);
				_LangChangedHandler = new DRAVOVIK.ML.Languages.LangChangeHandler(setSprache);
				DRAVOVIK.ML.Languages.MLLanguages.addLangChangeListener(_LangChangedHandler);
			}
		}

		byte[] ErrMsg()
		{
			MessageBox.Show(this, Program.Sprache.getText("ErrMsg.Msg_01.Text", "frmSerial"), Program.Sprache.getText("ErrMsg.Msg_01.Titel", "frmSerial"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			byte[] code = null;
			return code;
		}

		/// <summary>
		/// Inserts a dash before every fourth character after the first, e.g. "ABCD12345" becomes
		/// "ABCD-1234-5".
		/// </summary>
		string formatPID(string PID)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for (int i = 0; i < PID.Length; i++) {
				if (i % 4 == 0 && i > 0) {
					sb.Append("-");
				}
				sb.Append(PID[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Each missing marker falls back to the start or end of the text, and an end marker before
		/// the start makes Substring throw, which yields "".
		/// </summary>
		string getCode()
		{
			try {
				const string beginKennung = "--Begin Code--";
				const string endKennung = "--End Code--";

				int start = txtKey.Text.IndexOf(beginKennung);
				start = start > -1 ? start + beginKennung.Length : 0;
				int end = txtKey.Text.IndexOf(endKennung);
				int anzahl = end > -1 ? end - start : txtKey.Text.Length - start;

				return txtKey.Text.Substring(start, anzahl);
			} catch (Exception) {
				return "";
			}
		}

		void setSprache(DRAVOVIK.ML.Languages Source, string oldLang, string newLang)
		{
			// The resource is reloaded only when the current language matches oldLang; the
			// constructor passes "" here.
			if (Program.Sprache.Sprache.Equals(oldLang)) {
				Program.Sprache = DRAVOVIK.ML.Languages.MLLanguages.getRessource(true);
			}
			Text = Program.Sprache.getText("frmSerial.Titel", "frmSerial");
			lblInfo1.Text = Program.Sprache.getText("frmSerial.Text_01", "frmSerial");
			lblInfo2.Text = Program.Sprache.getText("frmSerial.Text_02", "frmSerial");
			lblInfo3.Text = Program.Sprache.getText("frmSerial.Text_03", "frmSerial");
			lblProduktID.Text = Program.Sprache.getText("frmSerial.lblProduktID", "frmSerial");
			lblFreischaltcode.Text = Program.Sprache.getText("frmSerial.lblCode", "frmSerial");
			btnOK.Text = Program.Sprache.getText("frmSerial.btnOK", "frmSerial");
			btnCancel.Text = Program.Sprache.getText("frmSerial.btnCancel", "frmSerial");
		}

		private void InitializeComponent()
		{
			this.lblInfo1 = new System.Windows.Forms.Label();
			this.lblInfo2 = new System.Windows.Forms.Label();
			this.lblInfo3 = new System.Windows.Forms.Label();
			this.lblProduktID = new System.Windows.Forms.Label();
			this.lblFreischaltcode = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.txtProduktID = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//lblInfo1
			//
			this.lblInfo1.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblInfo1.Location = new System.Drawing.Point(12, 9);
			this.lblInfo1.Name = "lblInfo1";
			this.lblInfo1.Size = new System.Drawing.Size(484, 25);
			this.lblInfo1.TabIndex = 0;
			this.lblInfo1.Text = "Sie müssen die Software registrieren, bevor Sie sie nutzen können. ";
			//
			//lblInfo2
			//
			this.lblInfo2.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblInfo2.Location = new System.Drawing.Point(12, 34);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.Size = new System.Drawing.Size(484, 42);
			this.lblInfo2.TabIndex = 1;
			this.lblInfo2.Text = "Dazu müssen Sie die ProduktID telefonisch Ihrem Ansprechpartner unter D - 01234" + " / 567 89 00 mitteilen.";
			//
			//lblInfo3
			//
			this.lblInfo3.Font = new System.Drawing.Font("Arial", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblInfo3.Location = new System.Drawing.Point(12, 76);
			this.lblInfo3.Name = "lblInfo3";
			this.lblInfo3.Size = new System.Drawing.Size(484, 37);
			this.lblInfo3.TabIndex = 2;
			this.lblInfo3.Text = "Anschließend erhalten Sie per E-Mail oder Post einen individuellen Freischaltcode" + ", den Sie in das entsprechende Feld übernehmen müssen.";
			//
			//lblProduktID
			//
			this.lblProduktID.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblProduktID.Location = new System.Drawing.Point(12, 144);
			this.lblProduktID.Name = "lblProduktID";
			this.lblProduktID.Size = new System.Drawing.Size(114, 25);
			this.lblProduktID.TabIndex = 3;
			this.lblProduktID.Text = "ProduktID:";
			this.lblProduktID.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//lblFreischaltcode
			//
			this.lblFreischaltcode.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblFreischaltcode.Location = new System.Drawing.Point(12, 169);
			this.lblFreischaltcode.Name = "lblFreischaltcode";
			this.lblFreischaltcode.Size = new System.Drawing.Size(114, 25);
			this.lblFreischaltcode.TabIndex = 4;
			this.lblFreischaltcode.Text = "Freischaltcode:";
			this.lblFreischaltcode.TextAlign = System.Drawing.ContentAlignment.TopRight;
			//
			//txtKey
			//
			this.txtKey.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtKey.Location = new System.Drawing.Point(132, 169);
			this.txtKey.Multiline = true;
			this.txtKey.Name = "txtKey";
			this.txtKey.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKey.Size = new System.Drawing.Size(332, 146);
			this.txtKey.TabIndex = 7;
			//
			//txtProduktID
			//
			this.txtProduktID.Location = new System.Drawing.Point(132, 141);
			this.txtProduktID.Name = "txtProduktID";
			this.txtProduktID.ReadOnly = true;
			this.txtProduktID.Size = new System.Drawing.Size(332, 21);
			this.txtProduktID.TabIndex = 6;
			//
			//btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(269, 334);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(92, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(146, 334);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(92, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "Registrieren";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			//frmSerial
			//

			this.AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(506, 371);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.txtProduktID);
			this.Controls.Add(this.lblFreischaltcode);
			this.Controls.Add(this.lblProduktID);
			this.Controls.Add(this.lblInfo3);
			this.Controls.Add(this.lblInfo2);
			this.Controls.Add(this.lblInfo1);
			this.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSerial";
			this.Text = "Registrierung";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Label lblInfo1;
		private System.Windows.Forms.Label lblInfo2;
		private System.Windows.Forms.Label lblInfo3;
		private System.Windows.Forms.Label lblProduktID;
		private System.Windows.Forms.Label lblFreischaltcode;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.TextBox txtProduktID;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Set in the constructor and used both for display and for the key prefix check.
		/// </summary>
		private string strPID;
	}

}
