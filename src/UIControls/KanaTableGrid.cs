/*
 * Custom control that draws a Kana list into a grid of RowCount by ColumnCount cells. Each kana
 * glyph is centred in its cell, and its romaji can be written along the cell's bottom. Every
 * property setter calls Invalidate, so the next OnPaint picks up the change. Brushes are cached
 * between paints and rebuilt only when invalidPaintResources is set, which happens at creation,
 * after cleanup and on a ForeColor change. The two StringFormat objects last for the control's
 * lifetime and are released in Dispose. Kana beyond RowCount × ColumnCount are not drawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using SelvoTro.KanaPuddle.KanaResource;

namespace SelvoTro.KanaPuddle.UIControls
{
    internal class KanaTableGrid : Control
    {
        // Properties fields.
        private int rowCount = 6;
        /// <summary>
        /// The defaults of 6 rows and 5 columns match the DefaultValue attributes and give 30
        /// cells.
        /// </summary>
        private int columnCount = 5;
        /// <summary>
        /// Used only for the kana glyphs; the romaji are drawn with the control's own Font.
        /// </summary>
        private Font kanaFont;
        private int kanaVerticalSpacing = 4;
        private int kanaHorizontalSpacing = 4;
        /// <summary>
        /// A null list draws nothing. Null entries inside the list leave blank cells.
        /// </summary>
        private Kana[] kanaList;
        private bool displayRomaji = true;

        // Support fields.
        private volatile bool invalidPaintResources = true;

        // Retained paint resources.
        private StringFormat kanaStringFormat;
        private StringFormat romajiStringFormat;
        /// <summary>
        /// Both brushes are built from the same ForeColor in CreatePaintResources.
        /// </summary>
        private Brush kanaBrush;
        private Brush romajiBrush;

        [Category("Appearance")]
        public Font KanaFont
        {
            get { return kanaFont; }
            set
            {
                kanaFont = value;
                Invalidate();
            }
        }

        [DefaultValue(6)]
        [Category("Layout")]
        public int RowCount
        {
            get { return rowCount; }
            set
            {
                // Rejecting values below 1 keeps OnPaint from dividing by zero when it sizes the
                // cells.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value", "The number of rows should be greater then 0.");

                rowCount = value;
                Invalidate();
            }
        }

        [DefaultValue(5)]
        [Category("Layout")]
        public int ColumnCount
        {
            get { return columnCount; }
            set
            {
                // Same lower bound as RowCount, for the same division in OnPaint.
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value", "The number of columns should be greater then 0.");

                columnCount = value;
                Invalidate();
            }
        }

        [DefaultValue(4)]
        [Category("Layout")]
        public int KanaVerticalSpacing
        {
            get { return kanaVerticalSpacing; }
            set
            {
                kanaVerticalSpacing = value;
                Invalidate();
            }
        }

        [Category("Layout")]
        [DefaultValue(4)]
        public int KanaHorizontalSpacing
        {
            get { return kanaHorizontalSpacing; }
            set
            {
                kanaHorizontalSpacing = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hidden from the designer's property grid. Assigning null clears the grid on the next
        /// paint.
        /// </summary>
        [Browsable(false)]
        public Kana[] KanaList
        {
            get { return kanaList; }
            set
            {
                kanaList = value;
                Invalidate();
            }
        }

        [DefaultValue(true)]
        public bool DisplayRomaji
        {
            get { return displayRomaji; }
            set
            {
                displayRomaji = value;
                Invalidate();
            }
        }

        public KanaTableGrid()
        {
            // KanaFont starts as the control's Font until a caller assigns a different one.
            kanaFont = Font;

            kanaStringFormat = new StringFormat();
            kanaStringFormat.Trimming = StringTrimming.None;
            kanaStringFormat.FormatFlags = StringFormatFlags.NoWrap;
            kanaStringFormat.Alignment = StringAlignment.Center;
            kanaStringFormat.LineAlignment = StringAlignment.Center;
            
            romajiStringFormat = new StringFormat();
            romajiStringFormat.Trimming = StringTrimming.None;
            romajiStringFormat.FormatFlags = StringFormatFlags.NoWrap;
            romajiStringFormat.Alignment = StringAlignment.Center;
            romajiStringFormat.LineAlignment = StringAlignment.Center;

            DoubleBuffered = true;
            // Allows a transparent BackColor; double buffering above avoids flicker while cells
            // repaint.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUpPaintResources();

                if (kanaStringFormat != null)
                    kanaStringFormat.Dispose();
                // The default or inherited control font is shared, so only a font of its own is
                // disposed.
                if (kanaFont != null && kanaFont != Font && kanaFont != DefaultFont)
                    kanaFont.Dispose();
                if (romajiStringFormat != null)
                    romajiStringFormat.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// A ForeColor change only flags the brushes as stale. They are recreated at the start of
        /// the next OnPaint.
        /// </summary>
        protected override void OnForeColorChanged(EventArgs e)
        {
            invalidPaintResources = true;
            base.OnForeColorChanged(e);
        }

        private void CreatePaintResources()
        {
            // The old brushes are disposed before new ones replace them, so repeated rebuilds do
            // not pile up brush handles.
            CleanUpPaintResources();

            // Create Brush objects.
            kanaBrush = new SolidBrush(ForeColor);
            romajiBrush = new SolidBrush(ForeColor);

            invalidPaintResources = false;
        }

        private void CleanUpPaintResources()
        {
            if (kanaBrush != null)
                kanaBrush.Dispose();

            if (romajiBrush != null)
                romajiBrush.Dispose();

            // The flag stays set after cleanup, so a later paint recreates the brushes before
            // using them.
            invalidPaintResources = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (invalidPaintResources)
                CreatePaintResources();

            #region :: Calculate the drawing zone and the blocks size ::

            // The work area is the client rectangle minus Padding. With a 220×160 client and
            // 10-pixel padding on each side it is 200×140. At the default spacing of 4 this gives
            // cells (200-16)/5 = 36 wide and (140-20)/6 = 20 high, since integer division
            // truncates.
            Rectangle rectClient = ClientRectangle;

            // Calculate the work rectangle.
            Rectangle rectWork = new Rectangle(
                rectClient.X + Padding.Left,
                rectClient.Y + Padding.Top,
                rectClient.Width - Padding.Left - Padding.Right,
                rectClient.Height - Padding.Top - Padding.Bottom);

            #endregion

            // Do some data validation.
            if (rectWork.Width <= 0 || rectWork.Height <= 0)
            {
                // A zero or negative work area, for example when the padding exceeds the control
                // size, skips all drawing. base.OnPaint still runs so the Paint event fires.
                base.OnPaint(e);
                return;
            }
            
            // :: Draw the Kana ::
            // Calcluate the kana drawing zone.
            Size sizeField = new Size((rectWork.Width - (columnCount - 1) * kanaHorizontalSpacing) / columnCount,
                                         (rectWork.Height - (rowCount - 1) * kanaVerticalSpacing) / rowCount);

            // Check if the kana list is empty or garbage.
            if (kanaList == null)
            {
                // Base painting still runs for an empty grid, keeping the Paint event consistent.
                base.OnPaint(e);
                return;
            }

            // Draw the cana.
            int row = 0;
            int column = 0;
            Point location = rectWork.Location;

            foreach (Kana kana in kanaList)
            {
                if (kana != null)
                {
                    // Calculate the rectangle zone.
                    Rectangle rect = new Rectangle(location, sizeField);

                    // romajiSize stays empty when romaji are hidden, so the kana rectangle keeps
                    // the full cell height.
                    SizeF romajiSize = SizeF.Empty;
                    if (displayRomaji)
                    {
                        // Draw the romaji 
                        g.TextRenderingHint = TextRenderingHint.SystemDefault;
                        
                        // The romaji are measured with the control's Font under the system text
                        // hint. The strip is anchored to the cell's bottom at the measured height.
                        romajiSize = g.MeasureString(kana.Romaji, Font);
                        RectangleF rectRomaji = new RectangleF(rect.X, rect.Bottom - romajiSize.Height, rect.Width, romajiSize.Height);

                        g.DrawString(kana.Romaji, Font, romajiBrush, rectRomaji, romajiStringFormat);
                    }

                    // Draw the kana 
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;

                    // The glyph is centred in the cell minus the romaji strip. For example, a
                    // 20-pixel cell with a 13-pixel romaji line leaves 7 pixels. The hint switches
                    // to anti-aliasing after the romaji are drawn.
                    RectangleF rectKana = new RectangleF(rect.X, rect.Y, rect.Width, rect.Height - romajiSize.Height);
                    g.DrawString(kana.KanaAsString(), kanaFont, kanaBrush, rectKana, kanaStringFormat);
                }

                // The cell counter advances even for a null entry, so nulls leave gaps instead of
                // shifting later kana.
                column++;

                if (column == columnCount)
                {
                    column = 0;
                    row++;

                    // Stops once the last row is filled. With 6×5 cells, a 40-item list draws only
                    // its first 30.
                    if (row == rowCount)
                        break;
                }

                // Each cell origin adds the cell size plus spacing per step. With 36×20 cells and
                // spacing 4, column 2 of row 1 starts at (2×36+2×4, 1×20+1×4) = (80, 24) from the
                // work origin.
                location = Point.Add(rectWork.Location, new Size(sizeField.Width * column + kanaHorizontalSpacing * column, 
                                                                 sizeField.Height * row + kanaVerticalSpacing * row));
            }

            base.OnPaint(e);
        }
    }
}
