using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QRCoder;

namespace Syvolio.QRCode
{
    /// <summary>
    /// Builds the QR code view of the phone-source window: the code of the text (QRCoder), drawn
    /// as one geometry in the foreground colour on the background colour, scaled to the space it
    /// is given.
    /// </summary>
    public static class View
    {
        public static UserControl CreateQRCodeView(string text, int fgR, int fgG, int fgB, int fgA, int bgR, int bgG, int bgB, int bgA)
        {
            QRCodeData data;
            using (QRCodeGenerator generator = new QRCodeGenerator())
            {
                data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.M);
            }
            // The matrix includes the quiet zone, so the code keeps its white border.
            int size = data.ModuleMatrix.Count;
            StreamGeometry modules = new StreamGeometry();
            using (StreamGeometryContext ctx = modules.Open())
            {
                for (int y = 0; y < size; y++)
                {
                    for (int x = 0; x < size; x++)
                    {
                        if (data.ModuleMatrix[y][x])
                        {
                            ctx.BeginFigure(new Point(x, y), true, true);
                            ctx.PolyLineTo(new[] { new Point(x + 1, y), new Point(x + 1, y + 1), new Point(x, y + 1) }, false, false);
                        }
                    }
                }
            }
            modules.Freeze();
            DrawingGroup drawing = new DrawingGroup();
            drawing.Children.Add(new GeometryDrawing(new SolidColorBrush(Color.FromArgb((byte)bgA, (byte)bgR, (byte)bgG, (byte)bgB)), null, new RectangleGeometry(new Rect(0, 0, size, size))));
            drawing.Children.Add(new GeometryDrawing(new SolidColorBrush(Color.FromArgb((byte)fgA, (byte)fgR, (byte)fgG, (byte)fgB)), null, modules));
            Image image = new Image { Source = new DrawingImage(drawing), Stretch = Stretch.Uniform };
            RenderOptions.SetEdgeMode(image, EdgeMode.Aliased);
            return new UserControl { Content = image };
        }
    }
}
