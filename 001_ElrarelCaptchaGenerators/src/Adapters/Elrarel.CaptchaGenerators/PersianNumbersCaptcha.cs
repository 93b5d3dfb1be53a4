/*
 * Builds a PNG captcha of a five-digit number for the caller to check answers against. A
 * cryptographic generator picks the number, which is converted to a string by an extension method
 * and measured with the bitmap's Graphics. The same Graphics then draws noise ellipses, lines and
 * pixels, and finally the centered text in a gradient. The method returns the image bytes and
 * passes out the number as ordinary digits.
 */
namespace Elrarel.CaptchaGenerators
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using Elrarel.Share.Extensions;

    public class PersianNumbersCaptcha
    {
        /// <summary>
        /// noisyRate scales all three noise counts as a percentage; at the default 70 that gives 14
        /// ellipses, 7 lines and 350 pixels, while 0 draws no noise.
        /// </summary>
        public static byte[] PersianNumberStringCaptchaImage(out string _captchaNumber, int noisyRate = 70)
        {
            var rand = new Random();
            string captchaNumberPersian;
            int captchaNumberInt;

            using (var ms = new MemoryStream())
            using (var bmp = new Bitmap(500, 60))
            using (var g = Graphics.FromImage(bmp))
            {
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                var captchaFont = new Font("Tahoma", 16, FontStyle.Underline);

                SizeF stringSize;
                // Picks numbers until the converted string fits within 10 pixels of the bitmap
                // width, so the text never runs past the 500-pixel edge.
                do
                {
                    captchaNumberInt = NextSecureInt(10000, 99999);
                    captchaNumberPersian = captchaNumberInt.TranslateToPersianString();

                    stringSize = g.MeasureString(captchaNumberPersian, captchaFont);
                } while (stringSize.Width > bmp.Width - 10);

                // Passes out the number with invariant-style digits rather than the drawn string,
                // so the caller's comparison does not depend on how the image text was converted.
                _captchaNumber = captchaNumberInt.ToString();

                g.Clear(Color.Transparent);

                int ellipseCount = noisyRate * 20 / 100;
                int lineCount = noisyRate * 10 / 100;
                int pixelCount = noisyRate * 500 / 100;
                var pen = new Pen(Color.LightGray, 1);
                for (int i = 0; i < ellipseCount; i++)
                {
                    pen.Color = Color.FromArgb(rand.Next(100, 200), rand.Next(100, 200), rand.Next(100, 200));
                    int ellipseSize = rand.Next(10, 30);
                    int x = rand.Next(0, bmp.Width);
                    int y = rand.Next(0, bmp.Height);
                    // Each ellipse is centered on (x, y) with a radius of 10 to 29, so parts may
                    // fall outside the bitmap.
                    g.DrawEllipse(pen, x - ellipseSize, y - ellipseSize, ellipseSize * 2, ellipseSize * 2);
                }

                for (int i = 0; i < lineCount; i++)
                {
                    pen.Color = Color.FromArgb(rand.Next(150, 255), rand.Next(150, 255), rand.Next(150, 255));
                    var start = new Point(rand.Next(0, bmp.Width), rand.Next(0, bmp.Height));
                    var end = new Point(rand.Next(0, bmp.Width), rand.Next(0, bmp.Height));
                    g.DrawLine(pen, start, end);
                }

                for (int i = 0; i < pixelCount; i++)
                {
                    bmp.SetPixel(rand.Next(bmp.Width), rand.Next(bmp.Height), Color.FromArgb(rand.Next(150, 255), rand.Next(150, 255), rand.Next(150, 255)));
                }

                // Centers the measured string; for a 200-pixel-wide string, x2 is (500 - 200) / 2
                // = 150.
                var x2 = (bmp.Width - stringSize.Width) / 2;
                var y2 = (bmp.Height - stringSize.Height) / 2;
                var startColor = Color.FromArgb(rand.Next(0, 64), rand.Next(0, 64), rand.Next(0, 64));
                var endColor = Color.FromArgb(rand.Next(0, 220), rand.Next(0, 220), rand.Next(0, 220));
                // The gradient rectangle matches the text bounds, so the color change spans
                // exactly the drawn digits.
                using (Brush brush = new LinearGradientBrush(new RectangleF(x2, y2, stringSize.Width, stringSize.Height), startColor, endColor, LinearGradientMode.ForwardDiagonal))
                {
                    g.DrawString(captchaNumberPersian, captchaFont, brush, x2, y2);
                }

                // Makes the color of the bitmap's lower-left pixel transparent.
                bmp.MakeTransparent();

                bmp.Save(ms, ImageFormat.Png);

                return ms.ToArray();
            }
        }

        private static int NextSecureInt(int minValue, int maxValue)
        {
            using (var rng = RandomNumberGenerator.Create())
            {
                var bytes = new byte[4];
                rng.GetBytes(bytes);
                uint value = BitConverter.ToUInt32(bytes, 0);
                // maxValue is exclusive: with 10000 and 99999 the remainder is 0 to 89998, giving
                // 10000 to 99998.
                return minValue + (int)(value % (uint)(maxValue - minValue));
            }
        }
    }
}
