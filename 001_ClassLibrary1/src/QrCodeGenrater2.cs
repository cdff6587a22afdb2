using System;
using System.Globalization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using QRCoder;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


namespace ClassLibrary1
{
    /// <summary>
    /// Builds a UPI QR code without an amount or note, so the payer types in the amount; the labels
    /// are laid out like the fixed-amount version.
    /// </summary>
    public class QrCodeGenrater2
    {
        /// <summary>
        /// The upiId argument must not be null, because ToLower is called on it without a check.
        /// </summary>
        public static Image GenerateUPIQRCode2(string upiId, string merchantName, string logoImagePath = null)
        {
            // Convert UPI ID to lowercase
            upiId = upiId.ToLower();
       

            // Construct the UPI URI with UPI ID and merchant name
            string upiUri = $"upi://pay?pa={upiId}&pn={Uri.EscapeDataString(merchantName)}&mc=&tid=&tr={Guid.NewGuid()}";


            // Generate QR code
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // Level Q correction allows the centre logo to cover some modules.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(upiUri, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeImage = qrCode.GetGraphic(20);
            // Draw the UPI ID onto a canvas rotated by 90 degrees counter-clockwise
            Bitmap rotatedQrCode = new Bitmap(qrCodeImage.Height, qrCodeImage.Width);
            using (Graphics g = Graphics.FromImage(rotatedQrCode))
            {
                // The rotation is about the centre, and the canvas is square because the QR image
                // is square, so the turned text lands inside it.
                g.TranslateTransform(rotatedQrCode.Width / 2f, rotatedQrCode.Height / 2f);
                g.RotateTransform(-90); // Rotate by -90 degrees (counter-clockwise)
                g.TranslateTransform(-rotatedQrCode.Width / 2f, -rotatedQrCode.Height / 2f);

                using (Font font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Regular))
                {
                    // Dividing by 6 instead of 2 shifts the text toward one end; the width is
                    // estimated from upiId alone and leaves out the "UPI ID: " prefix.
                    int x = (rotatedQrCode.Width - ((int)font.Size * (upiId.Length))) / 6;
                    // A y of 10 becomes an x offset after the rotation, so the label hugs the left
                    // edge.
                    int y = 10;
                    g.DrawString("UPI ID: " + upiId, font, Brushes.Black, new PointF(x, y));
                }
            }

            // Draw the rotated label onto the QR code

            using (Graphics g = Graphics.FromImage(qrCodeImage))
            {
                // Copies only the text, since the rest of the rotated canvas is transparent.
                g.DrawImage(rotatedQrCode, new Point(0, 0));
            }
            // Draw merchant name below the QR code image
            using (Graphics graph = Graphics.FromImage(qrCodeImage))
            {
                string another = ToSentenceCase(merchantName);

                using (Font font = new Font(FontFamily.GenericSansSerif, 15, FontStyle.Italic))
                {
                    // Only the name is measured and not the "Merchant Name: " prefix, and the
                    // result is divided by 6, so the line starts left of centre.
                    SizeF textSize = graph.MeasureString(another, font);
                    int x = (qrCodeImage.Width - (int)textSize.Width) / 6;
                    // The baseline is chosen so the text ends 12 pixels above the bottom edge.
                    int y = (int)(qrCodeImage.Height - (int)textSize.Height - 12);

                    graph.DrawString("Merchant Name: " + another, font, Brushes.Black, new PointF(x, y));
                }
            }



            // Draw logo image on the QR code
            if (!string.IsNullOrEmpty(logoImagePath) && File.Exists(logoImagePath))
            {
                // Drawn after the labels so that the logo is always on top.
                Bitmap loaded = new Bitmap(logoImagePath);
                int logoSize = qrCodeImage.Width / 5; // Set logo size as a fraction of QR code width
                Bitmap resized = ResizeImage(loaded, new Size(logoSize, logoSize)); // Resize logo image
                loaded.Dispose();
                                                                        // Apply circular mask to logo image
                Bitmap logo = ApplyCircularMask(resized, 15);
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



            return qrCodeImage;
        }

        /// <summary>
        /// Resizes to exactly newSize, so any aspect ratio is lost.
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
        /// Clips to the inscribed ellipse; the radius parameter is not used.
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
        // Function to convert a string to title case
        private static string ToSentenceCase(string str)
        {
            TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;
            return textInfo.ToTitleCase(str.ToLower());
        }
    }
}
