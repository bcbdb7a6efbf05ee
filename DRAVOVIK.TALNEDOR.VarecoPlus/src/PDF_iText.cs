/*
 * Builds iTextSharp layout pieces for PDF output: paragraphs, and table cells that hold text or an
 * image, plus a set of shared preset fonts. Callers pass this class's own small integer codes for
 * horizontal alignment, vertical alignment and borders. Each cell factory translates those codes
 * through getHAlignment, getVAlignment and getBorder before assigning them to the new PdfPCell.
 * Codes outside the known ranges are not rejected; the translators fall back to a default value.
 * The factories keep no state between calls, so the only shared data are the static Font fields.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Windows.Forms;

namespace DRAVOVIK.TALNEDOR.VarecoPlus
{
    class PDF_iText
    {
        /// <summary>
        /// Caller-side horizontal alignment codes, translated by getHAlignment; they are separate
        /// from the library's own alignment numbers.
        /// </summary>
        internal const int HAlignment_LEFT = 0;
        internal const int HAlignment_CENTER = 1;
        internal const int HAlignment_RIGHT = 2;

        /// <summary>
        /// Vertical codes reuse the numbers 0 to 2, so which mapping a number gets depends only on
        /// the parameter it is passed to.
        /// </summary>
        internal const int VAlignment_TOP = 0;
        internal const int VAlignment_MIDDLE = 1;
        internal const int VAlignment_BOTTOM = 2;

        /// <summary>
        /// Border codes are bit flags: top 1, bottom 2, left 4, right 8. Each combined constant is
        /// the sum of its sides, for example BORDER_LRT = 4 + 8 + 1 = 13 and BORDER_LRTB = 15 for
        /// all four sides.
        /// </summary>
        internal const int BORDER_NONE = 0;
        internal const int BORDER_TOP = 1;
        internal const int BORDER_BOTTOM = 2;
        internal const int BORDER_LEFT = 4;
        internal const int BORDER_RIGHT = 8;
        internal const int BORDER_TB = 3;
        internal const int BORDER_RB = 10;
        internal const int BORDER_LB = 6;
        internal const int BORDER_LT = 5;
        internal const int BORDER_RT = 9;
        internal const int BORDER_LR = 12;
        internal const int BORDER_LTB = 7;
        internal const int BORDER_RTB = 11;
        internal const int BORDER_LRT = 13;
        internal const int BORDER_LRB = 14;
        internal const int BORDER_LRTB = 15;       

        /// <summary>
        /// Shared static fonts, created once when the class is first used. They are shared
        /// references, so changing a property on one of them changes every later paragraph or cell
        /// built with it.
        /// </summary>
        internal static iTextSharp.text.Font title = FontFactory.GetFont("Arial", 14);
        internal static iTextSharp.text.Font standard = FontFactory.GetFont("Arial", 10);
        internal static iTextSharp.text.Font small = FontFactory.GetFont("Arial", 8);
        internal static iTextSharp.text.Font standardbold = FontFactory.GetFont("Arial", 10, iTextSharp.text.Font.BOLD);
        internal static iTextSharp.text.Font smallitalic = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.ITALIC);

        /// <summary>
        /// Wraps the text in a single Chunk, so the whole paragraph uses one font.
        /// </summary>
        internal static Paragraph createParagraph(string text,Font font)
        {                        
            Paragraph pmain = new Paragraph(new Chunk(text, font));
            return pmain;
        }
        /// <summary>
        /// Produces a blank line by emitting a paragraph that holds only a newline. The 10-point
        /// font is fetched on each call rather than taken from the shared fields.
        /// </summary>
        internal static Paragraph addEmptyParagraph()
        {
            Font f10 = FontFactory.GetFont("Tahoma", 10);
            Paragraph pempty = createParagraph(Environment.NewLine, f10);

            return pempty;
        }            
       
        /// <summary>
        /// Text cell whose border and horizontal alignment are given as this class's codes; padding
        /// and vertical alignment stay at the library defaults.
        /// </summary>
        internal static PdfPCell createStandardPhrase(string text, Font standard, int iBorder, int iHAlignment)
        {
            int border = getBorder(iBorder);
            int halign = getHAlignment(iHAlignment);

            PdfPCell pcStandard = new PdfPCell(new Phrase(text, standard));
            pcStandard.Border = border;
            pcStandard.HorizontalAlignment = halign;

            return pcStandard;
        }
        /// <summary>
        /// Same as the overload above, plus Colspan; with iColSpan = 2, one cell spans two table
        /// columns.
        /// </summary>
        internal static PdfPCell createStandardPhrase(string text, Font standard, int iBorder, int iHAlignment, int iColSpan)
        {
            int border = getBorder(iBorder);
            int halign = getHAlignment(iHAlignment);

            PdfPCell pcStandard = new PdfPCell(new Phrase(text, standard));
            pcStandard.Border = border;
            pcStandard.HorizontalAlignment = halign;
            pcStandard.Colspan = iColSpan;

            return pcStandard;
        }
        /// <summary>
        /// Image cell with a fixed 5-point padding. The scale flag goes to the PdfPCell
        /// constructor, which in iTextSharp decides whether the image is fitted to the cell. The
        /// starting values of halign and border are replaced by the translator results before use.
        /// </summary>
        internal static PdfPCell createImageCell(int iBorder, int iHAlignment, Image image, bool scale)
        {
            int halign = 0;
            int border = 1;

            halign = getHAlignment(iHAlignment);
            border = getBorder(iBorder);
            
            PdfPCell imageCell = new PdfPCell(image, scale);
            imageCell.Border = border;
            imageCell.HorizontalAlignment = halign;
            imageCell.Padding = 5f;           
           
            return imageCell;
        }
        /// <summary>
        /// Adds an explicit border width. The int is widened to the float BorderWidth, so only
        /// whole-point widths can be requested.
        /// </summary>
        internal static PdfPCell createImageCell(int iBorder, int iHAlignment, Image image, bool scale, int iBorderWidth)
        {
            int halign = 0;
            int border = 1;

            halign = getHAlignment(iHAlignment);
            border = getBorder(iBorder);

            PdfPCell imageCell = new PdfPCell(image, scale);
            imageCell.Border = border;
            imageCell.HorizontalAlignment = halign;
            imageCell.Padding = 5f;
            imageCell.BorderWidth = iBorderWidth;

            return imageCell;
        }
        /// <summary>
        /// Variant that also sets vertical alignment. The starting value of valign is overwritten
        /// by getVAlignment, so an unknown iVAlignment yields that method's fallback rather than 5.
        /// </summary>
        internal static PdfPCell createImageCell(int iBorder, int iHAlignment, int iVAlignment, Image image, bool scale, int iBorderWidth)
        {
            int halign = 0;
            int border = 1;
            int valign = 5;

            valign = getVAlignment(iVAlignment);            
            halign = getHAlignment(iHAlignment);
            border = getBorder(iBorder);

            PdfPCell imageCell = new PdfPCell(image, scale);
            imageCell.Border = border;
            imageCell.HorizontalAlignment = halign;
            imageCell.VerticalAlignment = valign;
            imageCell.Padding = 5f;
            imageCell.BorderWidth = iBorderWidth;

            return imageCell;
        }        
        /// <summary>
        /// Variant with Rowspan, so the image can sit beside several rows; for example, iRowSpan =
        /// 2 places it next to two rows of text.
        /// </summary>
        internal static PdfPCell createImageCell(int iBorder, int iHAlignment, Image image, bool scale, int iBorderWidth, int iRowSpan)
        {
            int halign = 0;
            int border = 1;

            halign = getHAlignment(iHAlignment);
            border = getBorder(iBorder);

            PdfPCell imageCell = new PdfPCell(image, scale);
            imageCell.Border = border;
            imageCell.HorizontalAlignment = halign;
            imageCell.Padding = 5f;
            imageCell.BorderWidth = iBorderWidth;
            imageCell.Rowspan = iRowSpan;

            return imageCell;
        }
        /// <summary>
        /// Maps the HAlignment_* codes to PdfPCell alignment constants. Any other value leaves
        /// align at 1, which is the library's ALIGN_CENTER, so getHAlignment(7) centres the
        /// content.
        /// </summary>
        internal static int getHAlignment(int iAlignment)
        {
            int align = 1;

            switch (iAlignment)
            {
                case HAlignment_LEFT:
                    {
                        align = PdfPCell.ALIGN_LEFT;
                        break;
                    }
                case HAlignment_CENTER:
                    {
                        align = PdfPCell.ALIGN_CENTER;
                        break;
                    }
                case HAlignment_RIGHT:
                    {
                        align = PdfPCell.ALIGN_RIGHT;
                        break;
                    }
            }
            return align;
        }
        /// <summary>
        /// Maps the VAlignment_* codes to PdfPCell values. An unknown code keeps 6, the library's
        /// ALIGN_BOTTOM value, so getVAlignment(3) aligns content to the bottom.
        /// </summary>
        internal static int getVAlignment(int iAlignment)
        {
            int align = 6;

            switch (iAlignment)
            {
                case VAlignment_TOP:
                    {
                        align = PdfPCell.ALIGN_TOP;
                        break;
                    }
                case VAlignment_MIDDLE:
                    {
                        align = PdfPCell.ALIGN_MIDDLE;
                        break;
                    }
                case VAlignment_BOTTOM:
                    {
                        align = PdfPCell.ALIGN_BOTTOM;
                        break;
                    }
            }

            return align;
        }
        /// <summary>
        /// The border codes use the same bit values as iTextSharp (NO_BORDER 0, TOP 1, BOTTOM 2,
        /// LEFT 4, RIGHT 8, BOX 15). Every code from 0 to 15 is covered by a case and returns the
        /// same number, either through a named library constant or as the combined constant itself.
        /// </summary>
        internal static int getBorder(int iBorder)
        {
            
            // A value outside 0 to 15, such as 16 or -1, matches no case and keeps this 0, which
            // gives a cell with no border.
            int border = 0;

            switch (iBorder)
            {
                case BORDER_NONE:
                    {
                        border = PdfPCell.NO_BORDER;
                        break;
                    }
                case BORDER_TOP:
                    {
                        border = PdfPCell.TOP_BORDER;
                        break;
                    }
                case BORDER_BOTTOM:
                    {
                        border = PdfPCell.BOTTOM_BORDER;
                        break;
                    }
                case BORDER_LEFT:
                    {
                        border = PdfPCell.LEFT_BORDER;
                        break;
                    }
                case  BORDER_LRTB:
                    {
                        border = PdfPCell.BOX;
                        break;
                    }
                // Combinations without a named library constant return the code itself. The
                // library reads that number as the same set of side flags, for example 7 = left,
                // top and bottom.
                case BORDER_LTB:
                    {
                        border = BORDER_LTB;
                        break;
                    }
                case BORDER_RTB:
                    {
                        border = BORDER_RTB;
                        break;
                    }
                case BORDER_RIGHT:
                    {
                        border = PdfPCell.RIGHT_BORDER;
                        break;
                    }
                case BORDER_TB:
                    {
                        border = BORDER_TB;
                        break;
                    }
                case BORDER_RB:
                    {
                        border = BORDER_RB;
                        break;
                    }
                case BORDER_LT:
                    {
                        border = BORDER_LT;
                        break;
                    }
                case BORDER_RT:
                    {
                        border = BORDER_RT;
                        break;
                    }
                case BORDER_LB:
                    {
                        border = BORDER_LB;
                        break;
                    }

                case BORDER_LRT:
                    {
                        border = BORDER_LRT;
                        break;
                    }
                case BORDER_LRB:
                    {
                        border = BORDER_LRB;
                        break;
                    }
                case BORDER_LR:
                    {
                        border = BORDER_LR;
                        break;
                    }
            }
            return border;
        }
    }
}
