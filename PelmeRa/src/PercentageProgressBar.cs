/*
 * A ProgressBar that writes its current percentage as centered text over the bar. It intercepts
 * window messages, and after the base control has handled a paint message it draws the text onto
 * the control through a Graphics taken from its window handle. Because the text is drawn after
 * every paint, it is restored each time the bar redraws itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelmeRa
{
    public class PercentageProgressBar : ProgressBar
    {
        #region Windows message numbers

        const Int32 WM_PAINT = 0x0F;

        #endregion 
        #region Overrided WndProc

        protected override void WndProc(ref Message m)
        {
            // The base control paints the bar first, so the text drawn afterwards lies on top; in
            // the other order the bar would cover it.
            base.WndProc(ref m);

            // Update the text of the ProgressBar 
            if (m.Msg == WM_PAINT)
            {
                // A marquee bar has no meaningful value, so it gets no text.
                if (Style != ProgressBarStyle.Marquee)
                {
                    // Convert.ToInt32 rounds half to even: Value 45 with Maximum 200 gives 22.5,
                    // which is shown as 22%.
                    double dValue = Convert.ToDouble(Value);
                    double dMaximum = Convert.ToDouble(Maximum);

                //  Get calculated percentage
                Int32 nPercent = Convert.ToInt32(dValue / dMaximum * 100);

                //  Create formatting method
                TextFormatFlags oFlags = TextFormatFlags.HorizontalCenter | 
                    TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | 
                    TextFormatFlags.WordEllipsis;

                // Get Graphics of the allocated area by PprogressBar
                using (Graphics oGraphics = Graphics.FromHwnd(Handle))
                    {
                using (SolidBrush oBrushFore = new SolidBrush(ForeColor))
                        {
                            // The text is black 8.25pt Arial, centered on one line in the
                            // control's full rectangle and trimmed with an ellipsis if it does not
                            // fit.
                            TextRenderer.DrawText(
                                oGraphics, 
                                String.Format("{0}%", nPercent), 
                                new Font("Arial", 8.25f, FontStyle.Regular), 
                                new Rectangle(0, 0, Width, Height), 
                                Color.Black,
                                oFlags);
                        }
                    }
                }
            }
        }
        #endregion 
    }
}
