/*
 * Tests ZoomForm's image view by calling its protected input handlers through reflection. The form
 * is painted into an off-screen bitmap, and the tests measure where the red test image lands. A 40
 * by 30 image is expected at 200%, centred in the form. A left-button drag moves it one-for-one.
 * Each wheel notch scales it by 1.1 about the pointer, and the zoom stays between 10% and 1000%.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsMouse1.Tests
{
    public class ZoomFormTests
    {
        private static ZoomForm ShowWithImage()
        {
            // Shown before SetImage so the form already has its handle and size when the image
            // arrives.
            ZoomForm zoomForm = new ZoomForm();
            zoomForm.Show();
            zoomForm.SetImage(RedImage());
            return zoomForm;
        }

        private static Bitmap RedImage()
        {
            Bitmap image = new Bitmap(40, 30);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Red);
            }
            return image;
        }

        /// <summary>
        /// Calls the protected Control method of that name, which dispatches to the form's
        /// override, so no real window input is needed.
        /// </summary>
        private static void Raise(Form form, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { e });
        }

        private static void Wheel(Form form, int x, int y, int delta)
        {
            // A delta of 120 is one wheel notch; positive zooms in and negative zooms out.
            Raise(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
        }

        /// <summary>Paints the form into a bitmap and returns the bounds of the red pixels.</summary>
        private static Rectangle Drawn(Form form)
        {
            using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Raise(form, "OnPaint", new PaintEventArgs(g, new Rectangle(Point.Empty, bitmap.Size)));
                // Bounds start inverted so the first pixel with alpha and red above 128 sets them.
                // FromLTRB gets right and bottom plus one because those edges are exclusive, so an
                // 80 by 60 image yields an 80 by 60 rectangle.
                int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        if (c.A > 128 && c.R > 128)
                        {
                            left = Math.Min(left, x);
                            top = Math.Min(top, y);
                            right = Math.Max(right, x);
                            bottom = Math.Max(bottom, y);
                        }
                    }
                }
                return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
            }
        }

        [Fact]
        public void ImageIsDrawnAtTwoHundredPercentCentredAndTheWheelWithoutImageDoesNothing()
        {
            using (ZoomForm zoomForm = new ZoomForm())
            {
                zoomForm.Show();
                // A wheel notch with no image set must neither throw nor change the zoom used once
                // an image arrives.
                Wheel(zoomForm, 10, 10, 120);
                zoomForm.SetImage(RedImage());
                // At 200%, 40 by 30 becomes 80 by 60, offset by half the leftover width and
                // height.
                Assert.Equal(new Rectangle((zoomForm.Width - 80) / 2, (zoomForm.Height - 60) / 2, 80, 60), Drawn(zoomForm));
            }
        }

        [Fact]
        public void LeftButtonDragMovesTheImageByTheDrag()
        {
            using (ZoomForm zoomForm = ShowWithImage())
            {
                Rectangle before = Drawn(zoomForm);
                // Dragging from (100,100) to (130,90) in two moves nets (30,-10). The move without
                // a button after mouse-up must not shift the image further.
                Raise(zoomForm, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                Raise(zoomForm, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 95, 0));
                Raise(zoomForm, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 130, 90, 0));
                Raise(zoomForm, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 130, 90, 0));
                Raise(zoomForm, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 200, 0));
                before.Offset(30, -10);
                Assert.Equal(before, Drawn(zoomForm));
            }
        }

        [Fact]
        public void WheelZoomsByOnePointOneTowardThePointerBetweenTenAndThousandPercent()
        {
            using (ZoomForm zoomForm = ShowWithImage())
            {
                Rectangle before = Drawn(zoomForm);
                // At 200% this point is 10 and 45 screen pixels into the image, which is image
                // pixel (5, 22.5).
                Point pointer = new Point(before.Left + 10, before.Top + 45);
                Wheel(zoomForm, pointer.X, pointer.Y, 120);
                Rectangle after = Drawn(zoomForm);
                // One notch gives 80 * 1.1 = 88 and 60 * 1.1 = 66.
                Assert.Equal(new Size(88, 66), after.Size);
                // The image pixel under the pointer (5, 22.5) stays under it.
                Assert.InRange((pointer.X - after.Left) * 40.0 / 88, 4.5, 5.5);
                Assert.InRange((pointer.Y - after.Top) * 30.0 / 66, 22, 23);

                // Thirty more notches would pass 1000%, so the size clamps at ten times 40 by 30.
                for (int i = 0; i < 30; i++)
                {
                    Wheel(zoomForm, zoomForm.Width / 2, zoomForm.Height / 2, 120);
                }
                Assert.Equal(new Size(400, 300), Drawn(zoomForm).Size);
                // Sixty notches down is more than the roughly 49 needed to fall from 1000% to 10%,
                // so the size clamps at 4 by 3.
                for (int i = 0; i < 60; i++)
                {
                    Wheel(zoomForm, zoomForm.Width / 2, zoomForm.Height / 2, -120);
                }
                Assert.Equal(new Size(4, 3), Drawn(zoomForm).Size);
            }
        }
    }
}
