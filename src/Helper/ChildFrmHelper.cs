/*
 * Extension methods that arrange the controls of a Panel, usually child forms, by setting each
 * control's Location and size directly. PlacedtheForms is the entry point: it restores child forms
 * to normal state, then cascades them when there are more than six controls and otherwise hands
 * them to HorizontalPlace. HorizontalPlace and VerticalPlace each hard-code one layout per count
 * from one to six, addressing controls by index in panel.Controls, and do nothing for other
 * counts. Cell sizes come from the panel's Width and Height by integer division, and later cells
 * read sizes back from controls already placed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SelveTra.Helper
{
    public static class ChildFrmHelper
    {
        public static void PlacedtheForms(this Panel panel1)
        {
            // Only controls that are Forms get their WindowState reset. Other control types are
            // skipped here but are still moved and resized by the layout methods, which use
            // Controls[i] directly.
            for (int i = 0; i < panel1.Controls.Count; i++)
            {
                Form fc = panel1.Controls[i] as Form;
                if (fc != null)
                {
                    // Done first so that a maximized or minimized form shows the bounds assigned
                    // afterwards instead of keeping its state.
                    fc.WindowState = FormWindowState.Normal;
                }
            }
            // Seven or more controls are cascaded. Zero to six go to HorizontalPlace, where a
            // count of zero matches no case and nothing moves.
            if (panel1.Controls.Count > 6)
            {
                CascadePlace(panel1);
            }
            else
            {
                HorizontalPlace(panel1);
            }
        }

        /// <summary>
        /// Gives every control the same fixed 800 by 450 size, whatever the panel's size, and
        /// offsets each one 30 pixels further right and down than the previous one.
        /// </summary>
        public static void CascadePlace(this Panel panel1)
        {
            Rectangle rectangle = panel1.DisplayRectangle;
            // The display rectangle's location and size are read, but X, Y, Width and Height are
            // all overwritten below, so the cascade always starts at (0,0).
            Point p = rectangle.Location;
            Size s = rectangle.Size;
            int dc = 0;
            s.Height = 450;
            s.Width = 800;
            foreach (Control ctl in panel1.Controls)
            {
                // Forced visible so that hidden controls take part in the cascade too.
                ctl.Visible = true;
                // dc counts controls already placed: the first goes to (0,0), the second to
                // (30,30), the eighth to (210,210). With enough controls, dc*30 plus 800 exceeds
                // the panel width and windows extend past its edge.
                p.X = dc * 30;
                p.Y = p.X;
                dc = dc + 1;
                ctl.Location = p;
                ctl.Size = s;
                // Each control is raised in z-order as it is placed.
                ctl.BringToFront();
            }
        }

        /// <summary>
        /// Two and three controls become full-width rows, four a 2 by 2 grid, five a left column of
        /// two beside a right column of three, and six two columns of three rows. Any other count
        /// leaves the controls untouched.
        /// </summary>
        public static void HorizontalPlace(this Panel panel1)
        {
            Rectangle rectangle = panel1.DisplayRectangle;
            // The starting value of p is replaced in every case. Positions are relative to (0,0),
            // and sizes use panel.Width and panel.Height rather than the display rectangle.
            Point p = rectangle.Location;
            // Index order in Controls is the panel's z-order, with index 0 frontmost, so which
            // control lands in which cell depends on how they are stacked.
            switch (panel1.Controls.Count)
            {
                case 1:
                    {
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        // A single control fills the whole panel.
                        panel1.Controls[0].Width = panel1.Width;
                        panel1.Controls[0].Height = panel1.Height;
                    }
                    break;
                case 2:
                    {
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width;
                        panel1.Controls[0].Height = panel1.Height / 2;
                        // With Height 501, the first row gets 501/2 = 250. The second row starts
                        // at 250 with height 501 - 250 = 251, so the odd pixel goes to the bottom
                        // row.
                        p.Y = panel1.Height / 2;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Width;
                        panel1.Controls[1].Height = panel1.Height - panel1.Height / 2;
                    }
                    break;
                case 3:
                    {
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width;
                        panel1.Controls[0].Height = panel1.Height / 3;
                        // Every row is Height/3 tall; the second control goes to the bottom
                        // (Height - h) and the third to the middle (Height - 2h). With Height 601,
                        // h = 200, so the rows start at y = 0, 401 and 201, and y = 200 is not
                        // covered.
                        p.Y = panel1.Height - panel1.Controls[0].Height;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Width;
                        // Heights are copied from Controls[0] as actually applied. If that control
                        // clamped the value, for example through a MinimumSize, the other rows and
                        // their offsets follow the clamped height.
                        panel1.Controls[1].Height = panel1.Controls[0].Height;
                        p.Y = panel1.Height - panel1.Controls[0].Height * 2;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Width;
                        panel1.Controls[2].Height = panel1.Controls[0].Height;
                    }
                    break;
                case 4:
                    {
                        // Order is top-left, bottom-left, top-right, bottom-right. With Width 801
                        // and Height 601: control 0 is 400x300 at (0,0), control 1 is 401x301 at
                        // (0,300), control 2 is 401x300 at (401,0), and control 3 is 401x301 at
                        // (401,300).
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 2;
                        panel1.Controls[0].Height = panel1.Height / 2;
                        p.X = 0;
                        p.Y = panel1.Height / 2;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Width - panel1.Width / 2;
                        panel1.Controls[1].Height = panel1.Height - panel1.Height / 2;

                        p.X = panel1.Width - panel1.Controls[0].Width;
                        p.Y = 0;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Width - panel1.Controls[0].Width;
                        panel1.Controls[2].Height = panel1.Height / 2;
                        p.X = panel1.Width - panel1.Controls[0].Width;
                        p.Y = panel1.Height / 2;
                        panel1.Controls[3].Location = p;
                        panel1.Controls[3].Width = panel1.Width - panel1.Width / 2;
                        panel1.Controls[3].Height = panel1.Height - panel1.Height / 2;
                    }
                    break;
                case 5:
                    {
                        // The left half repeats the four-control split: control 0 takes the top
                        // quarter and control 1 the bottom-left quarter.
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 2;
                        panel1.Controls[0].Height = panel1.Height / 2;
                        p.X = 0;
                        p.Y = panel1.Height / 2;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Width - panel1.Width / 2;
                        panel1.Controls[1].Height = panel1.Height - panel1.Height / 2;

                        // The right column starts at Width/2 and holds controls 2, 3 and 4, each
                        // Height/3 tall, placed top, bottom, middle. With Height 600 they start at
                        // y = 0, 400 and 200.
                        p.X = panel1.Width / 2;
                        p.Y = 0;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Width / 2;
                        panel1.Controls[2].Height = panel1.Height / 3;

                        p.X = panel1.Width / 2;
                        p.Y = panel1.Height - panel1.Controls[2].Height;
                        panel1.Controls[3].Location = p;
                        panel1.Controls[3].Width = panel1.Width / 2;
                        panel1.Controls[3].Height = panel1.Height / 3;

                        p.X = panel1.Width / 2;
                        p.Y = panel1.Height - panel1.Controls[2].Height * 2;
                        panel1.Controls[4].Location = p;
                        panel1.Controls[4].Width = panel1.Width / 2;
                        panel1.Controls[4].Height = panel1.Height / 3;
                    }
                    break;
                case 6:
                    {
                        // Two columns of Width/2 with rows of Height/3. Each column is filled top,
                        // bottom, middle: controls 0 to 2 on the left and 3 to 5 on the right.
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 2;
                        panel1.Controls[0].Height = panel1.Height / 3;

                        p.X = 0;
                        p.Y = panel1.Height - panel1.Controls[0].Height;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Controls[0].Width;
                        panel1.Controls[1].Height = panel1.Controls[0].Height;

                        p.X = 0;
                        p.Y = panel1.Height - panel1.Controls[0].Height * 2;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Controls[0].Width;
                        panel1.Controls[2].Height = panel1.Controls[0].Height;

                        p.X = panel1.Width / 2;
                        p.Y = 0;
                        panel1.Controls[3].Location = p;
                        panel1.Controls[3].Width = panel1.Width / 2;
                        panel1.Controls[3].Height = panel1.Height / 3;

                        p.X = panel1.Width / 2;
                        // Controls 4 and 5 take their offsets and sizes from control 0, so the
                        // right column's rows line up with the left column's.
                        p.Y = panel1.Height - panel1.Controls[0].Height;
                        panel1.Controls[4].Location = p;
                        panel1.Controls[4].Width = panel1.Controls[0].Width;
                        panel1.Controls[4].Height = panel1.Controls[0].Height;


                        p.X = panel1.Width / 2;
                        p.Y = panel1.Height - panel1.Controls[0].Height * 2;
                        panel1.Controls[5].Location = p;
                        panel1.Controls[5].Width = panel1.Controls[0].Width;
                        panel1.Controls[5].Height = panel1.Controls[0].Height;
                    }
                    break;
            }
        }

        /// <summary>
        /// Two and three controls become side-by-side full-height columns. Four and five use
        /// exactly the arrangement of HorizontalPlace. Six become three columns of two rows, filled
        /// column by column.
        /// </summary>
        public static void VerticalPlace(this Panel panel1)
        {
            Rectangle rectangle = panel1.DisplayRectangle;
            Point p = rectangle.Location;
            switch (panel1.Controls.Count)
            {
                case 1:
                    {
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width;
                        panel1.Controls[0].Height = panel1.Height;
                    }
                    break;
                case 2:
                    {
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 2;
                        panel1.Controls[0].Height = panel1.Height;
                        // The second column starts where the first ends and copies its width; p.Y
                        // is still 0 from above. With Width 801, both columns are 400 wide and x =
                        // 800 is not covered.
                        p.X = panel1.Controls[0].Width;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Controls[0].Width;
                        panel1.Controls[1].Height = panel1.Height;
                    }
                    break;
                case 3:
                    {
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 3;
                        panel1.Controls[0].Height = panel1.Height;
                        // Columns of Width/3 are placed left to right at 0, w and 2w; with Width
                        // 900 they start at x = 0, 300 and 600.
                        p.X = panel1.Controls[0].Width;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Controls[0].Width;
                        panel1.Controls[1].Height = panel1.Height;
                        p.X = panel1.Controls[0].Width * 2;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Controls[0].Width;
                        panel1.Controls[2].Height = panel1.Height;
                    }
                    break;
                case 4:
                    {
                        // Same grid, order and numbers as the four-control case of
                        // HorizontalPlace.
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 2;
                        panel1.Controls[0].Height = panel1.Height / 2;
                        p.X = 0;
                        p.Y = panel1.Height / 2;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Width - panel1.Width / 2;
                        panel1.Controls[1].Height = panel1.Height - panel1.Height / 2;

                        p.X = panel1.Width - panel1.Controls[0].Width;
                        p.Y = 0;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Width - panel1.Controls[0].Width;
                        panel1.Controls[2].Height = panel1.Height / 2;
                        p.X = panel1.Width - panel1.Controls[0].Width;
                        p.Y = panel1.Height / 2;
                        panel1.Controls[3].Location = p;
                        panel1.Controls[3].Width = panel1.Width - panel1.Width / 2;
                        panel1.Controls[3].Height = panel1.Height - panel1.Height / 2;
                    }
                    break;
                case 5:
                    {
                        // Same layout as the five-control case of HorizontalPlace: two cells on
                        // the left half, three rows on the right half placed top, bottom, middle.
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 2;
                        panel1.Controls[0].Height = panel1.Height / 2;
                        p.X = 0;
                        p.Y = panel1.Height / 2;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Width - panel1.Width / 2;
                        panel1.Controls[1].Height = panel1.Height - panel1.Height / 2;

                        p.X = panel1.Width / 2;
                        p.Y = 0;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Width / 2;
                        panel1.Controls[2].Height = panel1.Height / 3;

                        p.X = panel1.Width / 2;
                        p.Y = panel1.Height - panel1.Controls[2].Height;
                        panel1.Controls[3].Location = p;
                        panel1.Controls[3].Width = panel1.Width / 2;
                        panel1.Controls[3].Height = panel1.Height / 3;

                        p.X = panel1.Width / 2;
                        p.Y = panel1.Height - panel1.Controls[2].Height * 2;
                        panel1.Controls[4].Location = p;
                        panel1.Controls[4].Width = panel1.Width / 2;
                        panel1.Controls[4].Height = panel1.Height / 3;
                    }
                    break;
                case 6:
                    {
                        // Cells are Width/3 by Height/2 and are filled down each column. With
                        // Width 900 and Height 600: controls 0 and 1 at x = 0 (y = 0 and 300),
                        // controls 2 and 3 at x = 300, and controls 4 and 5 at x = 600.
                        p.X = 0;
                        p.Y = 0;
                        panel1.Controls[0].Location = p;
                        panel1.Controls[0].Width = panel1.Width / 3;
                        panel1.Controls[0].Height = panel1.Height / 2;

                        p.X = 0;
                        // Unlike the stacked rows above, the second row starts directly at control
                        // 0's height, so any remainder from odd heights is left at the bottom.
                        p.Y = panel1.Controls[0].Height;
                        panel1.Controls[1].Location = p;
                        panel1.Controls[1].Width = panel1.Controls[0].Width;
                        panel1.Controls[1].Height = panel1.Controls[0].Height;

                        p.X = panel1.Controls[0].Width;
                        p.Y = 0;
                        panel1.Controls[2].Location = p;
                        panel1.Controls[2].Width = panel1.Controls[0].Width;
                        panel1.Controls[2].Height = panel1.Controls[0].Height;

                        p.X = panel1.Controls[0].Width;
                        p.Y = panel1.Controls[0].Height;
                        panel1.Controls[3].Location = p;
                        panel1.Controls[3].Width = panel1.Controls[0].Width;
                        panel1.Controls[3].Height = panel1.Controls[0].Height;

                        p.X = panel1.Controls[0].Width * 2;
                        p.Y = 0;
                        panel1.Controls[4].Location = p;
                        panel1.Controls[4].Width = panel1.Controls[0].Width;
                        panel1.Controls[4].Height = panel1.Controls[0].Height;

                        p.X = panel1.Controls[0].Width * 2;
                        p.Y = panel1.Controls[0].Height;
                        panel1.Controls[5].Location = p;
                        panel1.Controls[5].Width = panel1.Controls[0].Width;
                        panel1.Controls[5].Height = panel1.Controls[0].Height;
                    }
                    break;
            }
        }
    }
}
