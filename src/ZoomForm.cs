using System;
using System.Drawing;
using System.Windows.Forms;
namespace WindowsFormsMouse1
{
    public partial class ZoomForm : Form
    {
        private bool isDragging;
        private Point lastMousePos;
        private float zoomFactor = 2.0f; // Start with 200% zoom
        private Image zoomableImage;
        private Point imageOffset = Point.Empty; // Keeps track of where the image is placed within the form
        public ZoomForm()
        {
            InitializeComponent();
            // Set the form to borderless
            this.FormBorderStyle = FormBorderStyle.None;
            this.BackColor = Color.Black; // Set background to black
            MouseDown += new MouseEventHandler(ZoomForm_MouseDown);
            MouseMove += new MouseEventHandler(ZoomForm_MouseMove);
            MouseUp += new MouseEventHandler(ZoomForm_MouseUp);
            MouseWheel += ZoomForm_MouseWheel;
        }
        public void SetImage(Image image)
        {
            zoomableImage = image;
            Invalidate(); // Redraw the form with the new image
        }
        /// <summary>
        /// The scaled image is centred on the form, then moved by the drag and zoom offset. A
        /// 400×300 image at 2.0 in the 800×450 form is 800×600 at (0, -75) before the offset.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (zoomableImage != null)
            {
                // Calculate the new size of the image based on zoom factor
                int newWidth = (int)(zoomableImage.Width * zoomFactor);
                int newHeight = (int)(zoomableImage.Height * zoomFactor);
                // Calculate the new position
                int newX = (Width - newWidth) / 2 + imageOffset.X;
                int newY = (Height - newHeight) / 2 + imageOffset.Y;
                e.Graphics.DrawImage(zoomableImage, newX, newY, newWidth, newHeight);
            }
        }
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Close();
        }
        private void ZoomForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDragging = true;
                lastMousePos = e.Location;
            }
        }
        private void ZoomForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                // Only the movement since the previous event is added, and lastMousePos is then
                // advanced, so each pixel of drag counts once.
                Point diff = e.Location - (Size)lastMousePos;
                imageOffset.X += diff.X;
                imageOffset.Y += diff.Y;
                lastMousePos = e.Location;
                Invalidate(); // Redraw the form
            }
        }
        private void ZoomForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDragging = false;
            }
        }
        private void ZoomForm_MouseWheel(object sender, MouseEventArgs e)
        {
            if (zoomableImage == null)
                return;
            // Calculate the current image size based on the zoom factor
            float currentZoom = zoomFactor;
            // Adjust the zoom factor
            zoomFactor *= e.Delta > 0 ? 1.1f : 1.0f / 1.1f;
            // Keeps the zoom between 10% and 1000%. At either limit the size difference below is
            // zero and the offset is left alone.
            zoomFactor = Math.Max(0.1f, Math.Min(zoomFactor, 10.0f)); // Clamp the zoom factor to a reasonable range
            // Calculate the new image size based on the new zoom factor
            int currentWidth = (int)(zoomableImage.Width * currentZoom);
            int currentHeight = (int)(zoomableImage.Height * currentZoom);
            int newWidth = (int)(zoomableImage.Width * zoomFactor);
            int newHeight = (int)(zoomableImage.Height * zoomFactor);
            // Calculate the difference in size
            float widthDifference = newWidth - currentWidth;
            float heightDifference = newHeight - currentHeight;
            // Calculate the offset such that the image zooms towards the mouse pointer
            // Cursor distance from the image centre, in screen pixels.
            float mouseXFromImageCentre = e.X - (Width / 2f + imageOffset.X);
            float mouseYFromImageCentre = e.Y - (Height / 2f + imageOffset.Y);
            // Distribute the size difference in a way that zooms towards the mouse position
            imageOffset.X -= (int)(mouseXFromImageCentre * widthDifference / currentWidth);
            imageOffset.Y -= (int)(mouseYFromImageCentre * heightDifference / currentHeight);
            // Redraw the form
            Invalidate();
        }
        private void ZoomForm_FormClosing(object? sender, FormClosingEventArgs e)
        {
            MouseDown -= new MouseEventHandler(ZoomForm_MouseDown);
            MouseMove -= new MouseEventHandler(ZoomForm_MouseMove);
            MouseUp -= new MouseEventHandler(ZoomForm_MouseUp);
            MouseWheel -= ZoomForm_MouseWheel;
        }
    }
}
