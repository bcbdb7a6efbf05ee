// Stand-in for the not-served Steema TeeChart library: only the members frmDiagramm calls
// (TChart, its Series, Axes, Legend, Aspect and Styles.FastLine). It draws through ZedGraph:
// a ZedGraphControl fills the TChart, every series is a LineItem of its GraphPane.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;

namespace Steema.TeeChart
{
  public class TChart : Control
  {
    internal readonly ZedGraphControl zg = new ZedGraphControl();

    public TChart()
    {
      zg.Dock = DockStyle.Fill;
      zg.GraphPane.Title.IsVisible = false;
      zg.GraphPane.XAxis.Title.IsVisible = false;
      zg.GraphPane.YAxis.Title.IsVisible = false;
      Controls.Add(zg);
      Series = new SeriesCollection(this);
      Axes = new Axes(zg.GraphPane);
      Legend = new Legend(zg.GraphPane.Legend);
      Aspect = new Aspect(zg);
    }

    public SeriesCollection Series { get; private set; }
    public Axes Axes { get; private set; }
    public Legend Legend { get; private set; }
    public Aspect Aspect { get; private set; }

    public Styles.Series this[int index] { get { return Series[index]; } }

    // Der Text ist die Überschrift des Diagramms
    public override string Text
    {
      get { return zg.GraphPane.Title.Text; }
      set { zg.GraphPane.Title.Text = value; zg.GraphPane.Title.IsVisible = !string.IsNullOrEmpty(value); }
    }

    internal void Neuzeichnen()
    {
      zg.AxisChange();
      zg.Invalidate();
    }
  }

  public class SeriesCollection
  {
    private readonly TChart chart;
    private readonly List<Styles.Series> liste = new List<Styles.Series>();

    internal SeriesCollection(TChart chart) { this.chart = chart; }

    public Styles.Series this[int index] { get { return liste[index]; } }

    public Styles.Series Add(Styles.Series s)
    {
      liste.Add(s);
      s.chart = chart;
      chart.zg.GraphPane.CurveList.Add(s.linie);
      chart.Neuzeichnen();
      return s;
    }

    public void Clear()
    {
      liste.Clear();
      chart.zg.GraphPane.CurveList.Clear();
      chart.Neuzeichnen();
    }
  }

  public class Axes
  {
    internal Axes(GraphPane pane)
    {
      Bottom = new Axis(pane.XAxis);
      Left = new Axis(pane.YAxis);
    }

    public Axis Bottom { get; private set; }
    public Axis Left { get; private set; }
  }

  public class Axis
  {
    private readonly ZedGraph.Axis achse;

    internal Axis(ZedGraph.Axis achse) { this.achse = achse; }

    // Anfang der Achse in Prozent der Diagrammfläche; ZedGraph kennt das nicht, der Wert wird nur gehalten
    public double StartPosition { get; set; }

    public double Maximum { get { return achse.Scale.Max; } set { achse.Scale.Max = value; } }
    public double Minimum { get { return achse.Scale.Min; } set { achse.Scale.Min = value; } }

    public bool Automatic
    {
      get { return achse.Scale.MinAuto && achse.Scale.MaxAuto; }
      set { achse.Scale.MinAuto = value; achse.Scale.MaxAuto = value; }
    }
  }

  public class Legend
  {
    private readonly ZedGraph.Legend legende;

    internal Legend(ZedGraph.Legend legende) { this.legende = legende; }

    public bool Visible { get { return legende.IsVisible; } set { legende.IsVisible = value; } }
  }

  public class Aspect
  {
    private readonly ZedGraphControl zg;

    internal Aspect(ZedGraphControl zg) { this.zg = zg; }

    // ZedGraph zeichnet nur zweidimensional; der Wert wird nur gehalten
    public bool View3D { get; set; }

    public SmoothingMode SmoothingMode
    {
      get { return zg.IsAntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.Default; }
      set { zg.IsAntiAlias = value == SmoothingMode.AntiAlias || value == SmoothingMode.HighQuality; }
    }
  }
}

namespace Steema.TeeChart.Styles
{
  public abstract class Series
  {
    internal TChart chart;
    internal readonly LineItem linie = new LineItem("", new PointPairList(), Color.Empty, SymbolType.None);

    public Color Color { get { return linie.Color; } set { linie.Color = value; } }

    // Neuer Wert am Ende der Reihe; die x-Position ist seine laufende Nummer
    public int Add(double value)
    {
      linie.AddPoint(linie.Points.Count, value);
      if (chart != null)
      {
        chart.Neuzeichnen();
      }
      return linie.Points.Count - 1;
    }
  }

  public class FastLine : Series
  {
  }
}
