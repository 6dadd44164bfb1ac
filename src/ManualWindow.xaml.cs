/*
 * Shows a help image in a zoomable window. On load it uses the path given to the constructor, or
 * falls back to manual.png beside the executable, and reads that file into a frozen bitmap. A
 * missing file shows a notice and clears the image, and a read error shows a message box. Ctrl
 * plus mouse wheel scales the zoom slider by 1.1 per step, within the slider's range.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace AudioMarkerCutter
{
    public partial class ManualWindow : Window
    {
        public string? ImagePath { get; set; }

        public ManualWindow()
        {
            InitializeComponent();
            Loaded += ManualWindow_Loaded;
        }

        public ManualWindow(string imagePath)
        {
            InitializeComponent();
            ImagePath = imagePath;
            Loaded += ManualWindow_Loaded;
        }

        private void ManualWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // This also applies when the parameterless constructor was used or ImagePath is
            // whitespace.
            if (string.IsNullOrWhiteSpace(ImagePath))
            {
                var baseDir = AppDomain.CurrentDomain.BaseDirectory;
                ImagePath = Path.Combine(baseDir, "manual.png");
            }

            LoadImageSafe(ImagePath);
        }

        private void LoadImageSafe(string? path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                {
                    PathText.Text = "(画像が見つかりません) " + (path ?? "");
                    ManualImage.Source = null;
                    return;
                }

                PathText.Text = path;

                var bmp = new BitmapImage();
                using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    bmp.BeginInit();
                    // OnLoad decodes the image during EndInit, so the bitmap keeps its pixels
                    // after the using block closes the stream.
                    bmp.CacheOption = BitmapCacheOption.OnLoad;
                    bmp.StreamSource = fs;
                    bmp.EndInit();
                }
                bmp.Freeze();

                ManualImage.Source = bmp;
            }
            catch (Exception ex)
            {
                MessageBox.Show("使い方画像を読み込めませんでした。\n" + ex.Message,
                    "エラー", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ResetZoomButton_Click(object sender, RoutedEventArgs e)
        {
            ZoomSlider.Value = 1.0;
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Without Ctrl the event passes through and the wheel scrolls normally.
            if (!(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
                return;

            if (e.Delta > 0)
            {
                // For example, 1.0 becomes 1.1, then 1.21, and Min stops it at the slider's
                // Maximum.
                ZoomSlider.Value = Math.Min(ZoomSlider.Maximum, ZoomSlider.Value * 1.1);
            }
            else if (e.Delta < 0)
            {
                ZoomSlider.Value = Math.Max(ZoomSlider.Minimum, ZoomSlider.Value / 1.1);
            }

            // Marking the event handled keeps the ScrollViewer from also scrolling on a zoom step.
            e.Handled = true;
        }
    }
}
