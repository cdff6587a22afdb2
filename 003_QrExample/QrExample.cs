// A short example of 001_ClassLibrary1: draws its four QR codes from the command line and saves
// each as a PNG in the folder given.
// QrExample.exe FOLDER UPI_ID MERCHANT_NAME NOTE AMOUNT ADDRESS TEXT [LOGO]
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using ClassLibrary1;

public static class QrExample
{
    public static void Main(string[] args)
    {
        string folder = args[0];
        string logo = args.Length > 7 ? args[7] : null;
        Directory.CreateDirectory(folder);
        QrCodeGenrater.GenerateUPIQRCode(args[1], args[2], args[3], decimal.Parse(args[4], CultureInfo.InvariantCulture), logo).Save(Path.Combine(folder, "upi.png"), ImageFormat.Png);
        QrCodeGenrater2.GenerateUPIQRCode2(args[1], args[2], logo).Save(Path.Combine(folder, "upi-without-amount.png"), ImageFormat.Png);
        QrCodeGenrateraddress.GenerateGoogleMapsQRCode(args[5], logo).Save(Path.Combine(folder, "address.png"), ImageFormat.Png);
        OtherQr.GenerateOtherQRCode(args[6], logo).Save(Path.Combine(folder, "text.png"), ImageFormat.Png);
    }
}
