/*
 * Panel that fills its client area with a top-to-bottom gradient, then runs the normal panel
 * painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;

namespace POS.Class
{
    class GradientPanel:Panel
    {

        public Color ColorTop { get; set; }
        public Color ColorBottom { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // At 90 degrees the blend runs downward from ColorTop to ColorBottom. A zero-size
                // client area makes the brush throw, and the empty catch then skips base painting.
                LinearGradientBrush gradient = new LinearGradientBrush(this.ClientRectangle, ColorTop, ColorBottom, 90f);
                e.Graphics.FillRectangle(gradient, this.ClientRectangle);
                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                
            }
        }

    }
}
