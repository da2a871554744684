/*
 * A WinForms Button that paints a colour swatch with a black border on its left and a small down
 * arrow behind an etched separator on its right. The swatch colour comes from CenterColor. Mouse
 * enter, leave and up only invalidate the control, so the Paint handler redraws the swatch and
 * arrow over the base button drawing.
 */
using System;
using System.Windows.Forms;  
using System.Drawing;  

namespace FancyColorDialog
{
    public class ColorButton : Button

    {

        public ColorButton()

        {

            base.MouseEnter += new EventHandler(OnMouseEnter);

            base.MouseLeave += new EventHandler(OnMouseLeave);

            base.MouseUp += new MouseEventHandler(OnMouseUp);

            base.Paint += new PaintEventHandler(ButtonPaint);
        }

        private Color centerColor;

        public Color CenterColor

        {

            get { return centerColor; }

            // Setting the colour does not invalidate, so the new colour appears only on the next
            // repaint.
            set { centerColor = value; }

        }

        #region Mouse Move

        private void OnMouseEnter(object sender, EventArgs e)

        {

            base.Invalidate();//Call OnPaint

        }

        private void OnMouseLeave(object sender, EventArgs e)

        {

            base.Invalidate();//Call OnPaint

        }

        private void OnMouseUp(object sender, MouseEventArgs e)

        {

            base.Invalidate();//Call OnPaint

        }

        #endregion

        #region Paint

        private void ButtonPaint(object sender, PaintEventArgs e)

        {
            Graphics g = e.Graphics;

            Rectangle r = base.ClientRectangle;

            byte spacing = 4; byte margin = 15;

            // Swatch is inset 4 px from the left, top and bottom and stops short of the right edge
            // to leave room for the arrow; e.g. a 75x23 button gives a 55x14 rectangle at (4,4).
            Rectangle rcColor = new Rectangle(r.Left + spacing, r.Top + spacing, r.Width - spacing - margin - 1, r.Height - spacing * 2 - 1);

            SolidBrush sbColor = new SolidBrush(centerColor);

            g.FillRectangle(sbColor, rcColor);

            sbColor.Dispose();

            Pen pen1 = new Pen(Color.Black);

            g.DrawRectangle(pen1, rcColor);

            // The arrow is a 5-pixel line, a 3-pixel line one row lower, and a 2-pixel vertical
            // tip at Width-7, all centred on half the height.
            Point start = new Point(r.Width - 9, r.Height / 2 - 1);

            Point end = new Point(r.Width - 5, r.Height / 2 - 1);

            g.DrawLine(pen1, start, end);

            start = new Point(r.Width - 8, r.Height / 2);

            end = new Point(r.Width - 6, r.Height / 2);

            g.DrawLine(pen1, start, end);

            start = new Point(r.Width - 7, r.Height / 2);

            end = new Point(r.Width - 7, r.Height / 2 + 1);

            g.DrawLine(pen1, start, end);

            pen1.Dispose();

            // A dark line at Width-12 beside a light one at Width-11 forms the etched separator,
            // running from y=4 to Height-5.
            pen1 = new Pen(SystemColors.ControlDark);

            start = new Point(r.Width - 12, 4);

            end = new Point(r.Width - 12, r.Height - 5);

            g.DrawLine(pen1, start, end);

            pen1.Dispose();

            pen1 = new Pen(SystemColors.ControlLightLight);

            start = new Point(r.Width - 11, 4);

            end = new Point(r.Width - 11, r.Height - 5);

            g.DrawLine(pen1, start, end);

            pen1.Dispose();

        }

        #endregion
    }

}
