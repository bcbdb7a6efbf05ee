using System.ComponentModel.Design;
using System.Windows.Forms.Design;


namespace DRAVOVIK.Controls.Designers
{
    /// <summary>
    /// Spezieller Designer für serialisierbare Toolstrip.
    /// </summary>
    public class DRAVOVIKRootDesigner : DocumentDesigner
    {

        #region Constructor

        /// <summary>
        /// Leerer Konstruktor.
        /// </summary>
        public DRAVOVIKRootDesigner()
            : base()
        {

        }

        #endregion
    }
}
