/*
 * Converts GDI+ brushes and their parts (Blend, ColorBlend, Matrix) to delimited strings and back.
 * Colors are stored as signed ARGB ints, and all numbers go through Konstanten.NumberFormatInfo so
 * the text is independent of the current culture. Serializers write a two-letter tag plus
 * Separator1 and then positional fields; nested values use Separator2 and Separator3, so the three
 * separators must differ. Deserializers split by position, swallow every exception and return
 * null, so malformed input never throws to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using DRAVOVIK.Serializer.Support;

namespace DRAVOVIK.Serializer.StringConverter
{
    public class BrushConv
    {
        #region Contruktor
        private BrushConv()
        {
        }
        #endregion
        #region Blend
        /// <summary>
        /// Expects "factors Separator1 positions". Each list element is followed by Separator2, so
        /// Split yields one trailing empty piece that the Length - 1 drops. For example, "0;0.5;1;"
        /// splits into four pieces and gives three floats. An empty list "" gives zero floats, "-"
        /// gives a null array, and an empty Data gives a null Blend.
        /// </summary>
        public static Blend DeserializeBlend(string Data, char Separator1, char Separator2)
        {
            Blend blnd;
            try
            {
                blnd = null;
                if (!Data.Equals(""))
                {
                    blnd = new Blend();
                    string[] strparts1 = Data.Split(Separator1);
                    if (strparts1[0].Equals("-"))
                        blnd.Factors = null;
                    else
                    {
                        string[] strparts2 = strparts1[0].Split(Separator2);
                        float[] fl = new float[strparts2.Length > 0 ? strparts2.Length - 1 : 0];
                        for (int i = 0; i < fl.Length; i++)
                            fl[i] = float.Parse(strparts2[i], Konstanten.NumberFormatInfo);
                        blnd.Factors = fl;
                    }
                    if (strparts1[1].Equals("-"))
                        blnd.Positions = null;
                    else
                    {
                        string[] strparts2 = strparts1[1].Split(Separator2);
                        float[] fl = new float[strparts2.Length > 0 ? strparts2.Length - 1 : 0];
                        for (int i = 0; i < fl.Length; i++)
                            fl[i] = float.Parse(strparts2[i], Konstanten.NumberFormatInfo);
                        blnd.Positions = fl;
                    }
                }
            }
            catch
            {
                blnd = null;
            }
            return blnd;
        }
        /// <summary>
        /// Writes the same layout DeserializeBlend reads. A null Blend becomes an empty string,
        /// which reads back as null.
        /// </summary>
        public static string SerializeBlend(Blend Wert, char Separator1, char Separator2)
        {
            StringBuilder sb = new StringBuilder();
            if (Wert != null)
            {
                if (Wert.Factors == null)
                    sb.Append('-');
                else
                    foreach (float fl in Wert.Factors)
                    {
                        sb.Append(fl.ToString(Konstanten.NumberFormatInfo));
                        sb.Append(Separator2);
                    }
                sb.Append(Separator1);
                if (Wert.Positions == null)
                    sb.Append('-');
                else
                    foreach (float fl in Wert.Positions)
                    {
                        sb.Append(fl.ToString(Konstanten.NumberFormatInfo));
                        sb.Append(Separator2);
                    }
            }

            return sb.ToString();
        }
        #endregion

        #region Brush
        /// <summary>
        /// Dispatches on the tag plus '°', so a string is recognised only when it was written with
        /// Separator1 set to '°'. Data shorter than three characters makes Substring throw, and the
        /// method returns null.
        /// </summary>
        public static Brush DeserializeBrush(string Data, char Separator1, char Separator2, char Separator3)
        {
            try
            {
                string str = Data.Substring(0, 3);
                if (str.Equals("sb°"))
                    return DeserializeSolidBrush(Data);
                else if (str.Equals("tb°"))
                    return DeserializeTextureBrush(Data, Separator1, Separator2);
                else if (str.Equals("hb°"))
                    return DeserializeHatchBrush(Data, Separator1);
                else if (str.Equals("lb°"))
                    return DeserializeLinearGradientBrush(Data, Separator1, Separator2, Separator3);
                else if (str.Equals("pb°"))
                    return DeserializePathGradientBrush(Data, Separator1, Separator2, Separator3);
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Matches the exact runtime type, and any other Brush yields an empty string. Wert must
        /// not be null, because GetType is called without a check.
        /// </summary>
        public static string SerializeBrush(Brush Wert, char Separator1, char Separator2, char Separator3)
        {
            if (Wert.GetType().Equals(typeof(SolidBrush)))
                return SerializeSolidBrush(Wert as SolidBrush, Separator1);
            else if (Wert.GetType().Equals(typeof(TextureBrush)))
                return SerializeTextureBrush(Wert as TextureBrush, Separator1, Separator2);
            else if (Wert.GetType().Equals(typeof(HatchBrush)))
                return SerializeHatchBrush(Wert as HatchBrush, Separator1);
            else if (Wert.GetType().Equals(typeof(LinearGradientBrush)))
                return SerializeLinearGradientBrush(Wert as LinearGradientBrush, Separator1, Separator2, Separator3);
            else if (Wert.GetType().Equals(typeof(PathGradientBrush)))
                return SerializePathGradientBrush(Wert as PathGradientBrush, Separator1, Separator2, Separator3);
            else
                return "";
        }
        #endregion

        #region ColorBlend
        /// <summary>
        /// Colors and positions are restored in the order SerializeColorBlend writes them. "~"
        /// means null.
        /// </summary>
        public static ColorBlend DeserializeColorBlend(string Data, char Separator1, char Separator2)
        {
            ColorBlend clr;

            try
            {
                clr = null;
                // An input without Separator1, such as the empty string SerializeColorBlend writes
                // for null, has no second part, so indexing it throws and the catch returns null.
                if (!Data.Equals("~"))
                {
                    clr = new ColorBlend();
                    string[] strparts1 = Data.Split(Separator1);
                    if (strparts1[0].Equals("-"))
                        clr.Colors = null;
                    else
                    {
                        string[] strparts2 = strparts1[0].Split(Separator2);
                        // Colors use the same trailing-separator layout as Blend. For example,
                        // "-16777216;-1;" gives two colors, opaque black and opaque white.
                        Color[] clrs = new Color[strparts2.Length > 0 ? strparts2.Length - 1 : 0];
                        for (int i = 0; i < clrs.Length; i++)
                            clrs[i] = Color.FromArgb(int.Parse(strparts2[i], Konstanten.NumberFormatInfo));
                        clr.Colors = clrs;
                    }
                    if (strparts1[1].Equals("-"))
                        clr.Positions = null;
                    else
                    {
                        string[] strparts2 = strparts1[1].Split(Separator2);
                        float[] fl = new float[strparts2.Length > 0 ? strparts2.Length - 1 : 0];
                        for (int i = 0; i < fl.Length; i++)
                            fl[i] = float.Parse(strparts2[i], Konstanten.NumberFormatInfo);
                        clr.Positions = fl;
                    }
                }
            }
            catch
            {
                clr = null;
            }
            return clr;
        }

        /// <summary>
        /// Mirror of SerializeBlend, with colors written as ARGB ints. Positions are not checked
        /// against the number of colors.
        /// </summary>
        public static string SerializeColorBlend(ColorBlend Wert, char Separator1, char Separator2)
        {
            StringBuilder sb = new StringBuilder();
            if (Wert != null)
            {
                if (Wert.Colors == null)
                    sb.Append('-');
                else
                    foreach (Color clr in Wert.Colors)
                    {
                        sb.Append(clr.ToArgb().ToString(Konstanten.NumberFormatInfo));
                        sb.Append(Separator2);
                    }
                sb.Append(Separator1);
                if (Wert.Positions == null)
                    sb.Append('-');
                else
                    foreach (float fl in Wert.Positions)
                    {
                        sb.Append(fl.ToString(Konstanten.NumberFormatInfo));
                        sb.Append(Separator2);
                    }
            }

            return sb.ToString();
        }
        #endregion

        #region HatchBrush
        /// <summary>
        /// Fields after the tag are background, foreground and style. The HatchBrush constructor
        /// takes the foreground color before the background, hence the crossed indices 2 and 1.
        /// </summary>
        public static HatchBrush DeserializeHatchBrush(string Data, char Separator)
        {
            try
            {
                string[] strparts = Data.Split(Separator);
                Color backcol = Color.FromArgb(int.Parse(strparts[1], Konstanten.NumberFormatInfo));
                return
                    new HatchBrush(
                        (HatchStyle)int.Parse(strparts[3], Konstanten.NumberFormatInfo),
                        Color.FromArgb(int.Parse(strparts[2], Konstanten.NumberFormatInfo)),
                        backcol
                    );
            }
            catch
            {
                return null;
            }
        }

        public static string SerializeHatchBrush(HatchBrush Wert, char Separator)
        {
            StringBuilder sb = new StringBuilder("hb");
            sb.Append(Separator);
            sb.Append(Wert.BackgroundColor.ToArgb().ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator);
            sb.Append(Wert.ForegroundColor.ToArgb().ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator);
            sb.Append(((int)Wert.HatchStyle).ToString(Konstanten.NumberFormatInfo));
            return sb.ToString();
        }
        #endregion

        #region LinearGradientBrush
        /// <summary>
        /// Fields after the tag: blend, gamma flag, interpolation colors, linear colors ("_" for
        /// null), rectangle as width, height, x, y, matrix, and wrap mode. The nested Blend and
        /// ColorBlend use Separator2 and Separator3 as their own first and second separators.
        /// </summary>
        public static LinearGradientBrush DeserializeLinearGradientBrush(string Data, char Separator1, char Separator2, char Separator3)
        {
            string[] strparts1;
            Blend blnd;
            bool gmc;
            ColorBlend intcls;
            Color[] clsl;
            RectangleF rect;
            string[] strparts2;
            Matrix matr;
            WrapMode wrm;
            LinearGradientBrush lgb;

            try
            {
                strparts1 = Data.Split(Separator1);
                blnd = DeserializeBlend(strparts1[1], Separator2, Separator3);
                // bool.ToString writes "True" or "False", so the value is compared in lower case
                // and anything else reads as false.
                gmc = strparts1[2].ToLower().Equals("true");
                intcls = DeserializeColorBlend(strparts1[3], Separator2, Separator3);
                clsl = null;
                if (!strparts1[4].Equals("_"))
                {
                    strparts2 = strparts1[4].Split(Separator2);
                    clsl = new Color[strparts2.Length > 0 ? strparts2.Length - 1 : 0];
                    for (int i = 0; i < clsl.Length; i++)
                        clsl[i] = Color.FromArgb(int.Parse(strparts2[i], Konstanten.NumberFormatInfo));
                }
                rect = new RectangleF(0, 0, 0, 0);
                if (!strparts1[5].Equals(""))
                {
                    strparts2 = strparts1[5].Split(Separator2);
                    // The rectangle is stored as width, height, x, y, so the indices run backwards
                    // here.
                    rect.Y = float.Parse(strparts2[3], Konstanten.NumberFormatInfo);
                    rect.X = float.Parse(strparts2[2], Konstanten.NumberFormatInfo);
                    rect.Height = float.Parse(strparts2[1], Konstanten.NumberFormatInfo);
                    rect.Width = float.Parse(strparts2[0], Konstanten.NumberFormatInfo);
                }
                matr = DeserializeMatrix(strparts1[6], Separator2);
                wrm = (WrapMode)int.Parse(strparts1[7], Konstanten.NumberFormatInfo);
                // The constructor only needs some start values. The black colors and the diagonal
                // mode are then overwritten by the properties set below, while the rectangle is
                // kept.
                lgb = new LinearGradientBrush(rect, Color.Black, Color.Black, LinearGradientMode.ForwardDiagonal);
                lgb.Blend = blnd;
                lgb.GammaCorrection = gmc;
                lgb.InterpolationColors = intcls;
                lgb.LinearColors = clsl;
                lgb.Transform = matr;
                lgb.WrapMode = wrm;
                return lgb;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Field order must match DeserializeLinearGradientBrush index for index. Wert must not be
        /// null.
        /// </summary>
        public static string SerializeLinearGradientBrush(LinearGradientBrush Wert, char Separator1, char Separator2, char Separator3)
        {
            StringBuilder sb = new StringBuilder("lb");
            sb.Append(Separator1);
            sb.Append(BrushConv.SerializeBlend(Wert.Blend, Separator2, Separator3));
            sb.Append(Separator1);
            sb.Append(Wert.GammaCorrection.ToString());
            sb.Append(Separator1);
            sb.Append(BrushConv.SerializeColorBlend(Wert.InterpolationColors, Separator2, Separator3));
            sb.Append(Separator1);
            if (Wert.LinearColors == null)
                sb.Append('_');
            else
                foreach (Color clr in Wert.LinearColors)
                {
                    sb.Append(clr.ToArgb().ToString(Konstanten.NumberFormatInfo));
                    sb.Append(Separator2);
                }
            sb.Append(Separator1);
            sb.Append(Wert.Rectangle.Width.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.Rectangle.Height.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.Rectangle.X.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.Rectangle.Y.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(BrushConv.SerializeMatrix(Wert.Transform, Separator2));
            sb.Append(Separator1);
            sb.Append((int)Wert.WrapMode);
            return sb.ToString();
        }
        #endregion

        #region Matrix
        /// <summary>
        /// An empty string gives null, "_" gives the identity matrix, and otherwise the six
        /// elements are read in the order SerializeMatrix writes them. Fewer than six parts make
        /// the indexing throw, and the method returns null.
        /// </summary>
        public static Matrix DeserializeMatrix(string Data, char Separator)
        {
            Matrix mtr;

            try
            {
                mtr = null;
                if (!Data.Equals(""))
                {
                    if (Data.Equals("_"))
                        mtr = new Matrix();
                    else
                    {
                        string[] strparts = Data.Split(Separator);
                        mtr = new Matrix(
                            float.Parse(strparts[0],Konstanten.NumberFormatInfo),
                            float.Parse(strparts[1], Konstanten.NumberFormatInfo),
                            float.Parse(strparts[2], Konstanten.NumberFormatInfo),
                            float.Parse(strparts[3], Konstanten.NumberFormatInfo),
                            float.Parse(strparts[4], Konstanten.NumberFormatInfo),
                            float.Parse(strparts[5], Konstanten.NumberFormatInfo)
                            );
                    }
                }
            }
            catch
            {
                mtr = null;
            }
            return mtr;
        }

        /// <summary>
        /// Elements are appended with Konstanten.NumberFormatInfo, like the other numbers in this
        /// class.
        /// </summary>
        public static string SerializeMatrix(Matrix Wert, char Separator)
        {
            StringBuilder sb = new StringBuilder();
            if (Wert != null)
            {
                if (Wert.Elements != null)
                {
                    sb.Append(Wert.Elements[0].ToString(Konstanten.NumberFormatInfo));
                    sb.Append(Separator);
                    sb.Append(Wert.Elements[1].ToString(Konstanten.NumberFormatInfo));
                    sb.Append(Separator);
                    sb.Append(Wert.Elements[2].ToString(Konstanten.NumberFormatInfo));
                    sb.Append(Separator);
                    sb.Append(Wert.Elements[3].ToString(Konstanten.NumberFormatInfo));
                    sb.Append(Separator);
                    sb.Append(Wert.Elements[4].ToString(Konstanten.NumberFormatInfo));
                    sb.Append(Separator);
                    sb.Append(Wert.Elements[5].ToString(Konstanten.NumberFormatInfo));
                }
                else
                    sb.Append('_');
            }
            return sb.ToString();
        }
        #endregion

        #region PathGradientBrush
        /// <summary>
        /// Fields after the tag: blend, center color, center point x;y, focus scales x;y,
        /// interpolation colors, bounding rectangle w;h;x;y, surround colors, matrix, and wrap
        /// mode.
        /// </summary>
        public static PathGradientBrush DeserializePathGradientBrush(string Data, char Separator1, char Separator2, char Separator3)
        {
            string[] strparts1;
            Blend blnd;
            Color color;
            PointF point1;
            string[] strparts2;
            PointF point2;
            ColorBlend intcol;
            PointF point3;
            PointF point4;
            Color[] surcols;
            Matrix matr;
            WrapMode wrm;
            PathGradientBrush pgb;
            try
            { 
                strparts1 = Data.Split(Separator1);
                blnd = DeserializeBlend(strparts1[1], Separator2, Separator3);
                color = Color.FromArgb(int.Parse(strparts1[2], Konstanten.NumberFormatInfo));
                point1 = new PointF(0, 0);
                strparts2 = strparts1[3].Split(Separator2);
                point1.Y = float.Parse(strparts2[1], Konstanten.NumberFormatInfo);
                point1.X = float.Parse(strparts2[0], Konstanten.NumberFormatInfo);
                point2 = new PointF(0, 0);
                strparts2 = strparts1[4].Split(Separator2);
                point2.Y = float.Parse(strparts2[1], Konstanten.NumberFormatInfo);
                point2.X = float.Parse(strparts2[0], Konstanten.NumberFormatInfo);
                intcol = DeserializeColorBlend(strparts1[5], Separator2, Separator3);
                point3 = new PointF(0, 0);
                point4 = new PointF(0, 0);
                if (!strparts1[6].Equals(""))
                {
                    strparts2 = strparts1[6].Split(Separator2);
                    // Only the bounding rectangle (width, height, x, y) is written, so its upper
                    // left and lower right corner are read into two points, and its four corners
                    // become the path passed to the PathGradientBrush constructor.
                    point3.Y = float.Parse(strparts2[3], Konstanten.NumberFormatInfo);
                    // For example, width 10, height 20, x 5 and y 7 give point3 (5,7) and point4
                    // (15,27), so the path becomes (5,7), (15,7), (15,27), (5,27).
                    point3.X = float.Parse(strparts2[2], Konstanten.NumberFormatInfo);
                    point4.Y = point3.Y + float.Parse(strparts2[1], Konstanten.NumberFormatInfo);
                    point4.X = point3.X + float.Parse(strparts2[0], Konstanten.NumberFormatInfo);
                }
                surcols = null;
                if (!strparts1[7].Equals(""))
                {
                    strparts2 = strparts1[7].Split(Separator2);
                    // The rebuilt path has four points, and GDI+ rejects more surround colors
                    // than points, so at most the first four are kept.
                    surcols = new Color[Math.Min(strparts2.Length > 0 ? strparts2.Length - 1 : 0, 4)];
                    for (int i = 0; i < surcols.Length; i++)
                        surcols[i] = Color.FromArgb(int.Parse(strparts2[i], Konstanten.NumberFormatInfo));
                }
                matr = DeserializeMatrix(strparts1[8], Separator2);
                wrm = (WrapMode)int.Parse(strparts1[9], Konstanten.NumberFormatInfo);
                // The corners are listed clockwise from the upper left, so the rebuilt brush
                // covers the same rectangle as the original's bounds even if the original path had
                // another shape.
                pgb = new PathGradientBrush(new PointF[] { point3, new PointF(point4.X, point3.Y), point4, new PointF(point3.X, point4.Y) });
                // A brush without its own blend or interpolation colors reports a single entry
                // at position 0, which GDI+ does not take back; such a default is left as it is.
                if (blnd.Factors.Length > 1)
                    pgb.Blend = blnd;
                pgb.CenterColor = color;
                pgb.CenterPoint = point1;
                pgb.FocusScales = point2;
                if (intcol.Colors.Length > 1)
                    pgb.InterpolationColors = intcol;
                pgb.SurroundColors = surcols;
                pgb.Transform = matr;
                pgb.WrapMode = wrm;
                return pgb;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Field order must match DeserializePathGradientBrush. A null SurroundColors leaves its
        /// field empty, and the reader then assigns null.
        /// </summary>
        public static string SerializePathGradientBrush(PathGradientBrush Wert, char Separator1, char Separator2, char Separator3)
        {
            StringBuilder sb = new StringBuilder("pb");
            sb.Append(Separator1);
            sb.Append(BrushConv.SerializeBlend(Wert.Blend, Separator2, Separator3));
            sb.Append(Separator1);
            sb.Append(Wert.CenterColor.ToArgb().ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(Wert.CenterPoint.X.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.CenterPoint.Y.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(Wert.FocusScales.X.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.FocusScales.Y.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(BrushConv.SerializeColorBlend(Wert.InterpolationColors, Separator2, Separator3));
            sb.Append(Separator1);
            sb.Append(Wert.Rectangle.Width.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.Rectangle.Height.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.Rectangle.X.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator2);
            sb.Append(Wert.Rectangle.Y.ToString(Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            if (Wert.SurroundColors != null)
                foreach (Color clr in Wert.SurroundColors)
                {
                    sb.Append(clr.ToArgb().ToString(Konstanten.NumberFormatInfo));
                    sb.Append(Separator2);
                }
            sb.Append(Separator1);
            sb.Append(BrushConv.SerializeMatrix(Wert.Transform, Separator2));
            sb.Append(Separator1);
            sb.Append((int)Wert.WrapMode);
            return sb.ToString();
        }
        #endregion

        #region SolidBrush
        public static SolidBrush DeserializeSolidBrush(string Data)
        {
            try
            {
                // Removes the tag and its separator (three characters), leaving the ARGB int. For
                // example, "sb°-16777216" gives an opaque black brush.
                return new SolidBrush(Color.FromArgb(int.Parse(Data.Remove(0, 3), Konstanten.NumberFormatInfo)));
            }
            catch
            {
                return null;
            }
        }

        public static string SerializeSolidBrush(SolidBrush Wert, char Separator)
        {
            return "sb" + Separator + Wert.Color.ToArgb().ToString(Konstanten.NumberFormatInfo);
        }
        #endregion

        #region TextureBrush
        /// <summary>
        /// Fields after the tag are image, wrap mode and matrix. Because Data is split by
        /// Separator1, the serialized image text must not contain Separator1, or the later indices
        /// shift.
        /// </summary>
        public static TextureBrush DeserializeTextureBrush(string Data, char Separator1, char Separator2)
        {
            string[] strparts;
            Image img;
            Matrix matr;
            TextureBrush txtb;

            try
            {
                strparts = Data.Split(Separator1);
                img = ImageConv.DeserializeImage(strparts[1]);
                matr = DeserializeMatrix(strparts[3], Separator2);
                // The transform is applied after construction, because this constructor overload
                // takes only the image and the wrap mode.
                txtb = new TextureBrush(img, (WrapMode)int.Parse(strparts[2], Konstanten.NumberFormatInfo));
                txtb.Transform = matr;
                return txtb;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A null brush yields an empty string, which DeserializeBrush maps to null through its
        /// Substring failure.
        /// </summary>
        public static string SerializeTextureBrush(TextureBrush Wert, char Separator1, char Separator2)
        {
            if (Wert != null)
            {
                StringBuilder sb = new StringBuilder("tb");
                sb.Append(Separator1);
                sb.Append(ImageConv.SerializeImage(Wert.Image));
                sb.Append(Separator1);
                sb.Append((int)Wert.WrapMode);
                sb.Append(Separator1);
                sb.Append(BrushConv.SerializeMatrix(Wert.Transform, Separator2));
                return sb.ToString();
            }
            return "";
        }
        #endregion
    }
}
