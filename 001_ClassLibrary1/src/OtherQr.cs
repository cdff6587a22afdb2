using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using QRCoder;
using System.Security.Cryptography;
namespace ClassLibrary1
{
    /// <summary>
    /// Builds a plain QR code from arbitrary text, with an optional round logo stamped in the
    /// centre.
    /// </summary>
    public class OtherQr
    {
        public static Image GenerateOtherQRCode(string address, string logoImagePath = null)
        {
            // A null address is encoded as an empty string instead of reaching the generator.
            string modifiedaddress = address ?? "";
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // Level Q error correction lets the code still scan with part of its centre covered by
            // the logo.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(modifiedaddress, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            // Each module is drawn 20 pixels square, so the image side is 20 times the module
            // count including the quiet zone.
            Bitmap qrCodeImage = qrCode.GetGraphic(20); // Adjust the pixel size as desired

            // Draw logo image on the QR code
            if (!string.IsNullOrEmpty(logoImagePath) && File.Exists(logoImagePath))
            {
                Bitmap loaded = new Bitmap(logoImagePath);
                // The logo is one fifth of the image width, e.g. 580 pixels wide gives a 116 pixel
                // logo; a larger logo can hide more modules than Q correction recovers.
                int logoSize = qrCodeImage.Width / 5; // Set logo size as a fraction of QR code width
                Bitmap resized = ResizeImage(loaded, new Size(logoSize, logoSize));
                loaded.Dispose();
                // circular mask 
                Bitmap logo = ApplyCircularMask(resized, 15);
                resized.Dispose();

                using (Graphics graph = Graphics.FromImage(qrCodeImage))
                {
                    // Integer division centres the logo, with any odd pixel left over going to the
                    // right and bottom.
                    int logoX = (qrCodeImage.Width - logo.Width) / 2;
                    int logoY = (qrCodeImage.Height - logo.Height) / 2;
                    graph.DrawImage(logo, logoX, logoY);
                }
                logo.Dispose();
            }

            return qrCodeImage;
        }

        /// <summary>
        /// Scales the image to exactly newSize without keeping its aspect ratio, so a non-square
        /// logo is stretched.
        /// </summary>
        private static Bitmap ResizeImage(Image image, Size newSize)
        {
            Bitmap resizedBitmap = new Bitmap(newSize.Width, newSize.Height);
            using (Graphics graphics = Graphics.FromImage(resizedBitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, newSize.Width, newSize.Height);
            }
            return resizedBitmap;
        }
        /// <summary>
        /// Keeps only the ellipse inscribed in the image and leaves the corners transparent; the
        /// radius argument is never read.
        /// </summary>
        private static Bitmap ApplyCircularMask(Bitmap image, int radius)
        {
            // Create a new bitmap with the same size as the original image
            Bitmap resultImage = new Bitmap(image.Width, image.Height);

            // Create a graphics object for the new bitmap
            using (Graphics graphics = Graphics.FromImage(resultImage))
            {
                // Create an elliptical path covering the whole image
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(0, 0, image.Width, image.Height);

                    // Set the clipping region to the circular path
                    graphics.SetClip(path);

                    // Draw the original image onto the new bitmap within the clipped region
                    graphics.DrawImage(image, Point.Empty);
                }
            }
            return resultImage;
        }
        /// <summary>
        /// Measures text on a throwaway 1x1 bitmap, because MeasureString needs a Graphics and the
        /// result does not depend on the bitmap size.
        /// </summary>
        static float GetLineWidth(string line, Font font)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                SizeF size = graphics.MeasureString(line, font);
                return size.Width;
            }
        }
    }
}
