/*
 * Converts a System.Drawing.Pen to one delimited string and back. SerializePen writes sixteen
 * fields separated by Separator1 in a fixed order. It hands the brush to BrushConv with Separator2
 * to Separator4 and the transform matrix to BrushConv with Separator2; Separator2 also divides
 * list items and custom line cap values. DeserializePen splits on Separator1 and reads the fields
 * by position, so both methods must keep the same order, and no separator may appear inside
 * another field's text. The deserializers return null on any failure instead of throwing.
 */
using System;
using System.Text;

namespace DRAVOVIK.Serializer.StringConverter
{
    public class PenConv
    {
        private PenConv()
        {
        }

        /// <summary>
        /// Reads the four values written by SerializeCustomLineCap, in the same order: base cap,
        /// base inset, stroke join and width scale. For example, "2;0.5;0;1" with ';' gives BaseCap
        /// 2 as a LineCap, BaseInset 0.5, StrokeJoin 0 and WidthScale 1. An empty or short field
        /// makes a parse or an index fail, so the method returns null.
        /// </summary>
        public static System.Drawing.Drawing2D.CustomLineCap DeserializeCustomLineCap(string Data, char Separator)
        {
            try
            {
                System.Drawing.Drawing2D.CustomLineCap CLC = new System.Drawing.Drawing2D.CustomLineCap(null, null);
                string[] Felder = Data.Split(Separator);

                CLC.BaseCap = (System.Drawing.Drawing2D.LineCap)int.Parse(Felder[0], Support.Konstanten.NumberFormatInfo);
                CLC.BaseInset = float.Parse(Felder[1], Support.Konstanten.NumberFormatInfo);
                CLC.StrokeJoin = (System.Drawing.Drawing2D.LineJoin)int.Parse(Felder[2], Support.Konstanten.NumberFormatInfo);
                CLC.WidthScale = float.Parse(Felder[3], Support.Konstanten.NumberFormatInfo);

                return CLC;
            }
            catch
            {
                return null;
            }
        }

        public static System.Drawing.Pen DeserializePen(string Data, char Separator1, char Separator2, char Separator3, char Separator4)
        {
            try
            {
                // Field positions are: 0 alignment, 1 brush, 2 ARGB colour, 3 compound array, 4
                // and 5 custom end and start caps, 6 dash cap, 7 dash offset, 8 dash pattern, 9
                // dash style, 10 end cap, 11 line join, 12 miter limit, 13 start cap, 14 transform
                // and 15 width.
                string[] Felder = Data.Split(Separator1);
                System.Drawing.Drawing2D.PenAlignment Alignment = (System.Drawing.Drawing2D.PenAlignment)int.Parse(Felder[0], Support.Konstanten.NumberFormatInfo);
                System.Drawing.Brush Brush = StringConverter.BrushConv.DeserializeBrush(Felder[1], Separator2, Separator3, Separator4);
                System.Drawing.Color Color = System.Drawing.Color.FromArgb(int.Parse(Felder[2], Support.Konstanten.NumberFormatInfo));
                string[] Strings = null;

                Strings = Felder[3].Split(Separator2);
                // Each list value is written followed by Separator2, so the split ends in one
                // empty item, which is dropped. For example, "0;0.5;1;" gives four items and three
                // floats, and an empty field gives one item and no floats.
                float[] fStrings = new float[Strings.Length > 0 ? Strings.Length - 1 : 0];
                for (int i = 0; i < fStrings.Length; i++)
                {
                    fStrings[i] = float.Parse(Strings[i], Support.Konstanten.NumberFormatInfo);
                }

                // These fields are empty unless the serialized pen had a custom cap, and an empty
                // field comes back as null.
                System.Drawing.Drawing2D.CustomLineCap CustomEndCap = DeserializeCustomLineCap(Felder[4], Separator2);
                System.Drawing.Drawing2D.CustomLineCap CustomStartCap = DeserializeCustomLineCap(Felder[5], Separator2);
                System.Drawing.Drawing2D.DashCap DashCap = (System.Drawing.Drawing2D.DashCap)int.Parse(Felder[6], Support.Konstanten.NumberFormatInfo);
                float DashOffset = float.Parse(Felder[7], Support.Konstanten.NumberFormatInfo);

                Strings = Felder[8].Split(Separator2);
                // The dash pattern follows the same trailing-separator rule as the compound array;
                // a solid pen's pattern field is empty, which gives no floats.
                float[] fStrings2 = new float[Strings.Length > 0 ? Strings.Length - 1 : 0];
                for (int i = 0; i < fStrings2.Length; i++)
                {
                    fStrings2[i] = float.Parse(Strings[i], Support.Konstanten.NumberFormatInfo);
                }

                System.Drawing.Drawing2D.DashStyle DashStyle = (System.Drawing.Drawing2D.DashStyle)int.Parse(Felder[9], Support.Konstanten.NumberFormatInfo);
                System.Drawing.Drawing2D.LineCap EndCap = (System.Drawing.Drawing2D.LineCap)int.Parse(Felder[10], Support.Konstanten.NumberFormatInfo);
                System.Drawing.Drawing2D.LineJoin LineJoin = (System.Drawing.Drawing2D.LineJoin)int.Parse(Felder[11], Support.Konstanten.NumberFormatInfo);
                float MiterLimit = float.Parse(Felder[12], Support.Konstanten.NumberFormatInfo);
                System.Drawing.Drawing2D.LineCap StartCap = (System.Drawing.Drawing2D.LineCap)int.Parse(Felder[13], Support.Konstanten.NumberFormatInfo);
                System.Drawing.Drawing2D.Matrix Transform = StringConverter.BrushConv.DeserializeMatrix(Felder[14], Separator2);
                float Width = float.Parse(Felder[15], Support.Konstanten.NumberFormatInfo);

                // The brush is given first and Color is set afterwards; the brush is then assigned
                // again so that a non-solid brush is kept.
                return new System.Drawing.Pen(Brush)
                {
                    Alignment = Alignment,
                    Color = Color,
                    Brush = Brush,
                    CompoundArray = fStrings,
                    CustomEndCap = CustomEndCap,
                    CustomStartCap = CustomStartCap,
                    DashCap = DashCap,
                    DashOffset = DashOffset,
                    DashPattern = fStrings2,
                    DashStyle = DashStyle,
                    EndCap = EndCap,
                    LineJoin = LineJoin,
                    MiterLimit = MiterLimit,
                    StartCap = StartCap,
                    Transform = Transform,
                    Width = Width,
                };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the cap's four values with the shared number format, so DeserializeCustomLineCap
        /// can split on the same Separator and parse them back.
        /// </summary>
        public static string SerializeCustomLineCap(System.Drawing.Drawing2D.CustomLineCap Wert, char Separator)
        {
            StringBuilder sb = new StringBuilder(((int)Wert.BaseCap).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator);
            sb.Append(Wert.BaseInset.ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator);
            sb.Append(((int)Wert.StrokeJoin).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator);
            sb.Append(Wert.WidthScale.ToString(Support.Konstanten.NumberFormatInfo));

            return sb.ToString();
        }

        public static string SerializePen(System.Drawing.Pen Wert, char Separator1, char Separator2, char Separator3, char Separator4)
        {
            StringBuilder sb = new StringBuilder(((int)Wert.Alignment).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            // The brush text may use Separator2 to Separator4 but must not contain Separator1, or
            // every later field shifts position when the string is read back.
            sb.Append(BrushConv.SerializeBrush(Wert.Brush, Separator2, Separator3, Separator4));
            sb.Append(Separator1);
            sb.Append(Wert.Color.ToArgb().ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            // Every value, the last one included, gets a trailing Separator2, and the reader
            // relies on this when it drops the final split item.
            foreach (float f in Wert.CompoundArray)
            {
                sb.Append(f.ToString(Support.Konstanten.NumberFormatInfo));
                sb.Append(Separator2);
            }
            sb.Append(Separator1);
            // CustomEndCap is read from the pen only when the end cap is custom.
            if (Wert.EndCap == System.Drawing.Drawing2D.LineCap.Custom)
                sb.Append(SerializeCustomLineCap(Wert.CustomEndCap, Separator2));
            sb.Append(Separator1);
            if (Wert.StartCap == System.Drawing.Drawing2D.LineCap.Custom)
                sb.Append(SerializeCustomLineCap(Wert.CustomStartCap, Separator2));
            sb.Append(Separator1);
            sb.Append(((int)Wert.DashCap).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(Wert.DashOffset.ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            // Dash pattern values are written only for non-solid styles, so for a solid pen this
            // field stays empty.
            if (Wert.DashStyle != System.Drawing.Drawing2D.DashStyle.Solid)
            foreach (float f in Wert.DashPattern)
            {
                sb.Append(f.ToString(Support.Konstanten.NumberFormatInfo));
                sb.Append(Separator2);
            }
            sb.Append(Separator1);
            sb.Append(((int)Wert.DashStyle).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(((int)Wert.EndCap).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(((int)Wert.LineJoin).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(Wert.MiterLimit.ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            sb.Append(((int)Wert.StartCap).ToString(Support.Konstanten.NumberFormatInfo));
            sb.Append(Separator1);
            // The transform uses Separator2 inside its field, the same separator DeserializePen
            // passes to BrushConv.DeserializeMatrix.
            sb.Append(BrushConv.SerializeMatrix(Wert.Transform, Separator2));
            sb.Append(Separator1);
            sb.Append(Wert.Width.ToString(Support.Konstanten.NumberFormatInfo));

            return sb.ToString();
        }
    }
}
