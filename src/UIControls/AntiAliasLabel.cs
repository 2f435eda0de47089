/*
 * Label that switches its Graphics to anti-aliased text before the normal label painting runs.
 */
using System.Drawing.Text;
using System.Windows.Forms;

namespace SelvoTro.KanaPuddle.UIControls
{
    public class AntiAliasLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            base.OnPaint(e);
        }
    }
}
