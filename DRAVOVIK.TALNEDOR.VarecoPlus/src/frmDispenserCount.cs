/*
 * Asks for a positive whole count and keeps the accepted number in a field for the caller. OK
 * stores the parsed number and closes, Cancel closes without storing, and Return or Escape reach
 * the same handlers through key preview. A language listener is subscribed on construction and
 * removed on close.
 */
using System;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
	public partial class frmDispenserCount : Form
    {
		private DRAVOVIK.ML.Languages.LangChangeHandler _LangChangedHandler;
        /// <summary>
        /// Changed only by setDispenserCount or a successful OK, so after Cancel it still holds the
        /// preset value or 0.
        /// </summary>
        private int iDispenserCount;

		public frmDispenserCount()
		{
			InitializeComponent();
			// Without a global language object no listener is kept, and the closed handler then
			// skips removal.
			if(DRAVOVIK.ML.Languages.MLLanguages != null)
			{
				setSprache(DRAVOVIK.ML.Languages.MLLanguages, "", DRAVOVIK.ML.Languages.MLLanguages.Sprache);
				_LangChangedHandler = new DRAVOVIK.ML.Languages.LangChangeHandler(setSprache);
				DRAVOVIK.ML.Languages.MLLanguages.addLangChangeListener(_LangChangedHandler);
			}
		}

        private void btnCancel_Click(object sender, EventArgs e)
        {          
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            int value;
            // On empty, non-numeric or out-of-range text the form stays open with no message; "12"
            // stores 12.
            if (!Int32.TryParse(txtDispenserCount.Text, out value))
            {
                return;
            }
            this.iDispenserCount = value;
            this.Close();
        }

		#region EigenschaftenPublic

        public int getDispenserCount()
        {
            return iDispenserCount;
        }

        public void setDispenserCount(int value)
        {
            this.iDispenserCount = value;
        }
		#endregion    

		private void frmDispenserCount_Load(object sender, System.EventArgs e)
		{
			this.StartPosition = FormStartPosition.CenterParent;
		}

		private void frmDispenserCount_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if(_LangChangedHandler != null)
			{
				DRAVOVIK.ML.Languages.MLLanguages.removeLangChangeListener(_LangChangedHandler);
			}
		}

		private void setSprache(DRAVOVIK.ML.Languages Source, string oldLang, string newLang)
		{
			// The constructor passes "" as the old language, so the shared resource is reloaded
			// only when its language matches the one being replaced.
			if(Program.Sprache.Sprache.Equals(oldLang))
			{
				Program.Sprache = DRAVOVIK.ML.Languages.MLLanguages.getRessource(true);
			}
			this.Text = Program.Sprache.getText("Titel", "frmDispenserCount");
            lblDispenserCount.Text = Program.Sprache.getText("InputLable", "frmDispenserCount");
		}

        private void frmDispenserCount_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnClose_Click(this, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(this, e);
            }
        }
	}
}
