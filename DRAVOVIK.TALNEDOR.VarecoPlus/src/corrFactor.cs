namespace DRAVOVIK.TALNEDOR.Structure
{
    /// <summary>
    /// Korrekturfaktoren einer Seite aus der Antwort auf get_corr_openloop (nass und trocken je
    /// Durchflussstufe 15 bis 45).
    /// </summary>
    public class corrFactor
    {
        public string wet_corr_15, wet_corr_19, wet_corr_22, wet_corr_25, wet_corr_28, wet_corr_31, wet_corr_35, wet_corr_40, wet_corr_45;
        public string dry_corr_15, dry_corr_19, dry_corr_22, dry_corr_25, dry_corr_28, dry_corr_31, dry_corr_35, dry_corr_40, dry_corr_45;
    }
}
