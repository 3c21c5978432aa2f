/*
 * Saves an image of a WPF element to a file. SaveCaptureToFile first renders the element through
 * captureFrame into a 96 DPI bitmap the size of its current ActualWidth and ActualHeight. It then
 * opens the file and writes the bitmap with a PNG, JPEG or BMP encoder chosen by FileType.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace View.Common.Lib
{
    public class ScreenCapture
    {
        public enum FileType
        {
            PNG = 0,
            JPEG = 1,
            BITMAP = 2,
        }

        public static bool SaveCaptureToFile(FrameworkElement element, string fileName, ScreenCapture.FileType type)
        {
            bool success = false;

            try
            {
                BitmapSource frame = captureFrame(element);
                // FileMode.Create replaces an existing file, and FileShare.None keeps others from
                // opening it while it is written. The stream opens only after the capture, so a
                // failed capture leaves the file untouched.
                using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    BitmapEncoder encoder = null;
                    switch (type)
                    {
                        case FileType.PNG:
                            encoder = new PngBitmapEncoder();
                            break;
                        case FileType.JPEG:
                            encoder = new JpegBitmapEncoder();
                            break;
                        case FileType.BITMAP:
                            encoder = new BmpBitmapEncoder();
                            break;
                        // Any value outside the three members falls back to JPEG.
                        default:
                            encoder = new JpegBitmapEncoder();
                            break;
                    }
                    encoder.Frames.Add(BitmapFrame.Create(frame));
                    encoder.Save(stream);
                }
                success = true;
            }
            catch (Exception ex)
            {
                // Every failure, from rendering to writing, is logged and reported as false
                // instead of being thrown.
                App.logger.Error(ex);
            }
            return success;
        }

        /// <summary>
        /// 要素を描画した画像を作成する
        /// </summary>
        /// <param name="element"></param>
        /// <param name="dpi"></param>
        /// <returns></returns>
        private static BitmapSource captureFrame(FrameworkElement element, double dpi = 96)
        {
            DrawingVisual visual = new DrawingVisual();
            using (var context = visual.RenderOpen())
            {
                // A BitmapCacheBrush paints the element's cached rendering into a rectangle of its
                // layout size.
                context.DrawRectangle(
                    new BitmapCacheBrush(element),
                    null,
                    new Rect(0, 0, element.ActualWidth, element.ActualHeight));
            }
            // Sizes are truncated to whole pixels, so a width of 100.7 gives 100 pixels. At 96
            // DPI, one pixel equals one device-independent unit.
            var frame = new RenderTargetBitmap(
                (int)element.ActualWidth,
                (int)element.ActualHeight,
                dpi,
                dpi,
                PixelFormats.Pbgra32);
            frame.Render(visual);

            return frame;
        }

    }

}
