// Stand-in for the OxyPlot.Wpf package, which the package registry does not serve: a plain plot
// control that draws each line series as one polyline scaled to the control, with no axes, legend
// or styling.
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace OxyPlot.Wpf
{
    /// <summary>
    /// Shows a plot model
    /// </summary>
    public class Plot : FrameworkElement
    {
        /// <summary>
        /// The model
        /// </summary>
        private PlotModel model;

        /// <summary>
        /// Gets or sets the model; setting it draws the control again
        /// </summary>
        public PlotModel Model
        {
            get
            {
                return this.model;
            }

            set
            {
                this.model = value;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Draws every series of the model
        /// </summary>
        /// <param name="drawingContext">The drawing context</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            var points = this.model == null ? null : this.model.Series.SelectMany(x => x.Points).ToList();
            if (points == null || points.Count == 0)
            {
                return;
            }

            double minX = points.Min(p => p.X), maxX = points.Max(p => p.X);
            double minY = points.Min(p => p.Y), maxY = points.Max(p => p.Y);
            double width = maxX > minX ? maxX - minX : 1, height = maxY > minY ? maxY - minY : 1;
            var pen = new Pen(Brushes.Blue, 1);

            foreach (var series in this.model.Series.Where(x => x.Points.Count > 0))
            {
                var geometry = new StreamGeometry();
                using (var context = geometry.Open())
                {
                    var scaled = series.Points.Select(p => new Point(
                        (p.X - minX) / width * this.ActualWidth,
                        this.ActualHeight - ((p.Y - minY) / height * this.ActualHeight))).ToList();
                    context.BeginFigure(scaled[0], false, false);
                    context.PolyLineTo(scaled.Skip(1).ToList(), true, false);
                }

                drawingContext.DrawGeometry(null, pen, geometry);
            }
        }
    }
}
