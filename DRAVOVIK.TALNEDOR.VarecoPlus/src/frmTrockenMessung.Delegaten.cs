/*
 * Enables a save button whenever a text box is edited, and declares three delegate types that take
 * a string, one of them also a target label.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using DRAVOVIK.Controls.Buttons;


namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
	public partial class frmTrockenMessung : System.Windows.Forms.Form
	{
		/// <summary>
		/// Any edit enables saving, even one that restores the previous text.
		/// </summary>
		void txt_fc_b_k_TextChanged(object sender, EventArgs e)
        {
            btnSaveKFaktorB.Enabled = true;
        }

        private delegate void setIstwertInvoker(string text, Label lbl);
        private delegate void setSollwertInvoker(string text);
        private delegate void setStatusInvoker(string text);

	}//cls	

}//ns
