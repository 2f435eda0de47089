/*
 * Control that draws one kana character centred inside a one-pixel border, both in ForeColor. The
 * brush and pen are created lazily on the first paint and rebuilt after ForeColor changes, using
 * the invalidPaintResources flag. They are disposed when the control is disposed. Setting Kana
 * invalidates the control so it repaints with the new character.
 */
using System.Windows.Forms;
using System.Drawing;
using SelvoTro.KanaPuddle.KanaResource;
using System.Drawing.Text;
using System.ComponentModel;

namespace SelvoTro.KanaPuddle.UIControls
{
    internal class KanaStone : Control
    {
        private Kana kana;
        
        [Browsable(false)]
        public Kana Kana
        {
            get { return kana; }
            set
            {
                kana = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Starts true so that the first OnPaint creates the brush and pen. Setting it to true
        /// again makes the next paint recreate them.
        /// </summary>
        private volatile bool invalidPaintResources = true;
        private Brush kanaBrush;
        private Pen borderPen;

        public KanaStone()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CleanUpPaintResources();

            base.Dispose(disposing);
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            invalidPaintResources = true;
            base.OnForeColorChanged(e);
        }

        private void CreatePaintResources()
        {
            // Disposes any previous brush and pen before they are replaced, so a ForeColor change
            // does not leave the old ones undisposed.
            CleanUpPaintResources();

            kanaBrush = new SolidBrush(ForeColor);
            borderPen = new Pen(ForeColor);

            invalidPaintResources = false;
        }

        private void CleanUpPaintResources()
        {
            if (kanaBrush != null)
                kanaBrush.Dispose();

            if (borderPen != null)
                borderPen.Dispose();

            invalidPaintResources = true;
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;

            if (invalidPaintResources)
                CreatePaintResources();

            // One pixel is taken off the width and height because DrawRectangle puts the right and
            // bottom edges at X+Width and Y+Height. For a 40×40 control, the outline spans pixels
            // 0 through 39 and stays inside the client area.
            g.DrawRectangle(borderPen,
                            ClientRectangle.X,
                            ClientRectangle.Y,
                            ClientRectangle.Width - 1,
                            ClientRectangle.Height - 1);

            // With no kana set, only the border is drawn.
            if (kana != null)
            {
                StringFormat format = new StringFormat();
                format.Trimming = StringTrimming.None;
                format.FormatFlags = StringFormatFlags.NoWrap;
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                // Centred in both directions, without wrapping or trimming, so a character wider
                // than the control is clipped rather than broken.
                g.DrawString(kana.KanaAsString(), Font, kanaBrush, ClientRectangle, format);
                format.Dispose();
            }

            base.OnPaint(e);
        }
    }
}
