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
    /// Builds a UPI payment-request QR code with a fixed amount and note, an "UPI ID:" label turned
    /// sideways along the left edge and a "Merchant Name:" line along the bottom.
    /// </summary>
    public class QrCodeGenrater
    {
        /// <summary>
        /// The upiId argument must not be null, since it is lower-cased before any check.
        /// </summary>
        public static Image GenerateUPIQRCode(string upiId, string merchantName, string transactionNote, decimal amount, string logoImagePath = null)
        {
            // Convert UPI ID to lowercase
            upiId = upiId.ToLower();


            // Construct the UPI URI with UPI ID, merchant name, transaction note and amount
            string upiUri = $"upi://pay?pa={upiId}&pn={Uri.EscapeDataString(merchantName)}&mc=&tid=&tr={Guid.NewGuid()}&tn={Uri.EscapeDataString(transactionNote ?? "")}&am={amount.ToString(CultureInfo.InvariantCulture)}&cu=INR";


            // Generate QR code
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            // The name and note are escaped in the URI, so an '&' or '=' in them stays part of
            // their value.
            QRCodeData qrCodeData = qrGenerator.CreateQrCode(upiUri, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            // Every label below is drawn onto this image itself, over the quiet zone, so no canvas
            // is added around the code.
            Bitmap qrCodeImage = qrCode.GetGraphic(20);
            // Draw the UPI ID onto a canvas rotated by 90 degrees counter-clockwise
            Bitmap rotatedQrCode = new Bitmap(qrCodeImage.Height, qrCodeImage.Width);
            // Turning the canvas -90 degrees about its centre makes the text run bottom to top;
            // because the image is square, width and height stay equal.
            using (Graphics g = Graphics.FromImage(rotatedQrCode))
            {
                g.TranslateTransform(rotatedQrCode.Width / 2f, rotatedQrCode.Height / 2f);
                g.RotateTransform(-90); // Rotate by -90 degrees (counter-clockwise)
                g.TranslateTransform(-rotatedQrCode.Width / 2f, -rotatedQrCode.Height / 2f);
                string ss = "UPI ID:";
                
                string anothers = upiId;
                using (Font font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Regular))
                {
                    // This width is an estimate of font size times character count, which leaves
                    // out the space between the two parts, so the centring is approximate.
                    int x = (rotatedQrCode.Width  - ((int)font.Size * (ss.Length + anothers.Length))) / 2;
                    
                    // After the rotation a small y becomes a small x, so the label sits near the
                    // left edge.
                    int y = 10;

                    g.DrawString(ss + " " + anothers, font, Brushes.Black, new PointF(x, y));
                }
            }

            // Draw the rotated label onto the QR code
           
            using (Graphics g = Graphics.FromImage(qrCodeImage))
            {
                // The label canvas is transparent apart from the text and the same size as the
                // code, so drawing it at the origin adds only the text.
                g.DrawImage(rotatedQrCode, new Point(0,0));
            }
            // Draw merchant name below the QR code image
            using (Graphics graph = Graphics.FromImage(qrCodeImage))
            {
                string sss = "Merchant Name:";
                // Title case is applied only to the printed name; the encoded URI keeps the name
                // exactly as given.
                string another = ToSentenceCase(merchantName);

                using (Font font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Regular))
                {
                    // The text is measured with the same Graphics it is drawn with, so centring
                    // uses the real rendered width.
                    SizeF textSize = graph.MeasureString(sss + " " + another, font);
                    int x = (qrCodeImage.Width - (int)textSize.Width) / 2;
                    // Keeps 12 pixels between the text and the bottom edge of the image.
                    int y = (int)(qrCodeImage.Height - (int)textSize.Height - 12);

                    graph.DrawString(sss + " " + another  , font, Brushes.Black, new PointF(x, y));
                }
            }

            

            // Draw logo image on the QR code
            if (!string.IsNullOrEmpty(logoImagePath) && File.Exists(logoImagePath))
            {
                // The logo goes on last so that no label is drawn over it.
                Bitmap loaded = new Bitmap(logoImagePath);
                // One fifth of the width keeps the covered area within what level Q correction can
                // rebuild.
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
        /// Stretches the image to exactly the requested size without keeping its aspect ratio.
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
        /// Clips the image to the ellipse it encloses, and the corners come out transparent; radius
        /// is ignored.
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
