using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using QRCoder;
using System.Security.Cryptography;

namespace ClassLibrary1
{
    /// <summary>
    /// Builds a QR code for a Maps search of an address, with each address line printed near the
    /// bottom.
    /// </summary>
    public class QrCodeGenrateraddress
    {
        /// <summary>
        /// The address argument must not be null, because ToSentenceCase lower-cases it.
        /// </summary>
        public static Image GenerateGoogleMapsQRCode(string address, string logoImagePath = null)
        {
            // Construct the Google Maps URL with the provided address
            string googleMapsUrl = "https://www.google.com/maps/search/?api=1&query=" + Uri.EscapeDataString(address);
            // The URL above is built before this recasing, so the encoded query keeps the original
            // case; only the printed text changes.
            address = ToSentenceCase(address);


            // Generate QR code
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // The address is URL-encoded above, so spaces, '&' or '#' stay part of the query.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(googleMapsUrl, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeImage = qrCode.GetGraphic(20);

            // Draw logo image on the QR code
            if (!string.IsNullOrEmpty(logoImagePath) && File.Exists(logoImagePath))
            {
                // Here the logo is drawn before the address text, so text near the centre could
                // cover it.
                Bitmap loaded = new Bitmap(logoImagePath);
                int logoSize = qrCodeImage.Width / 5; // Set logo size as a fraction of QR code width
                Bitmap resized = ResizeImage(loaded, new Size(logoSize, logoSize)); // Resize logo image
                loaded.Dispose();
                // Apply circular mask to logo image
                Bitmap logo = ApplyCircularMask(resized, 25);
                resized.Dispose();
                // Draw logo image onto QR code image

                using (Graphics graph = Graphics.FromImage(qrCodeImage))
                {
                    int logoX = (qrCodeImage.Width - logo.Width) / 2;
                    int logoY = (qrCodeImage.Height - logo.Height) / 2;
                    graph.DrawImage(logo, logoX, logoY);
                }
                logo.Dispose();

            }
            // Draw address below the QR code image
            string[] addressLines = (address).Split('\n');

            // The address is printed after the logo, on the same image.
            // Pixel units make font.Height a pixel count, and the layout below relies on that.
            using (Font font = new Font("Arial",15, FontStyle.Regular, GraphicsUnit.Pixel))
            using (Graphics graph = Graphics.FromImage(qrCodeImage))
            {
                Brush brush = Brushes.Black;
                // The top line is placed so that the whole block ends 10 pixels above the bottom;
                // three lines at about 17 pixels each start about 61 pixels from the bottom.
                float yOffset = qrCodeImage.Height - (addressLines.Length *font.Height) - 10;

                foreach (string line in addressLines)
                {
                    // Each line receives its own "Address:" prefix, so multi-line input repeats
                    // the label.
                    string labeledLine = "Address: "+line.Trim(); // Trim to remove leading and trailing whitespaces
                    // Each line is centred on its own measured width.
                    float xOffset = (qrCodeImage.Width - GetLineWidth(labeledLine, font)) / 2; // Adjust xOffset to center align
                    graph.DrawString(labeledLine, font, brush, xOffset, yOffset);
                    yOffset += font.Height;
                }
            }


            return qrCodeImage;
        }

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
        static float GetLineWidth(string line, Font font)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                SizeF size = graphics.MeasureString(line, font);
                return size.Width;
            }
        }
        /// <summary>
        /// Lowercases first so that ToTitleCase also recases words in capitals; a null input
        /// throws.
        /// </summary>
        private static string ToSentenceCase(string str)
        {
            TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;
            return textInfo.ToTitleCase(str.ToLower());
        }
    }
}
