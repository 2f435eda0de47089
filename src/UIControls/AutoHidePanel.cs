/*
 * A Windows Forms panel that shows itself on request and hides again after a set number of
 * milliseconds. DisplayWithTimeout cancels any pending hide, makes the panel visible and arms a
 * one-shot thread-pool timer. When the timer fires, HideMe switches to the UI thread through
 * Invoke before it sets Visible to false. Calling it again while the panel is visible restarts the
 * full interval.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace SelvoTro.KanaPuddle.UIControls
{
    public class AutoHidePanel : Panel
    {
        private readonly System.Threading.Timer timer;
        /// <summary>
        /// Milliseconds before the panel hides. It is read at each DisplayWithTimeout, so a change
        /// applies from the next display.
        /// </summary>
        private volatile int autoHideInterval;

        [Category("Behavior")]
        [Browsable(true)]
        public int AutoHideInterval
        {
            get { return autoHideInterval; }
            set { autoHideInterval = value; }
        }

        /// <summary>
        /// The default interval is one second.
        /// </summary>
        public AutoHidePanel() : this(1000)
        {
        }

        public AutoHidePanel(int autoHideInterval)
        {
            if (autoHideInterval <= 0) throw new ArgumentException("The display interval value has to be a positive integer.", "autoHideInterval");

            this.autoHideInterval = autoHideInterval;
            // This constructor leaves the timer unarmed until DisplayWithTimeout sets a due time.
            this.timer = new System.Threading.Timer(timer_Elapsed);
        }

        /// <summary>
        /// The timer goes with the panel, so no pending hide can reach a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();

            base.Dispose(disposing);
        }

        private void timer_Elapsed(object o)
        {
            HideMe();
        }

        private void HideMe()
        {
            // The timer callback runs on a thread-pool thread, so the method re-enters itself on
            // the UI thread through Invoke, which waits until it has run.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)HideMe);
                return;
            }

            Visible = false;
        }

        public void DisplayWithTimeout()
        {
            // The timer is disarmed first, so a hide pending from an earlier display cannot close
            // the panel just shown.
            timer.Change(Timeout.Infinite, Timeout.Infinite);

            Visible = true;
            // An infinite period makes the timer fire once.
            timer.Change(autoHideInterval, Timeout.Infinite);
        }
    }
}
