namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    /// <summary>
    /// Die Seiten, die ST_VarecoPro.showSeite anzeigt und panNavi als gedrückten Knopf markiert.
    /// </summary>
    public enum Seiten
    {
        None,
        Passwort,
        MainForm,
        GInfo,
        TALNEDORMessung,
        Aktuell,
        LogData,
        Diagramm,
        TrockenMessung,
        Nassmessung,
        Reports,
        Meldungen
    }
}
