// Stand-in for the OxyPlot package, which the package registry does not serve: only the members
// that WelmeTra.Bera calls, written from its calls.
using System.Collections.Generic;

namespace OxyPlot
{
    /// <summary>
    /// A plot with a title and its line series
    /// </summary>
    public class PlotModel
    {
        /// <summary>
        /// Creates a plot model
        /// </summary>
        /// <param name="title">The title</param>
        public PlotModel(string title)
        {
            this.Title = title;
        }

        /// <summary>
        /// Gets the title
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the series
        /// </summary>
        public List<LineSeries> Series { get; } = new List<LineSeries>();
    }

    /// <summary>
    /// A series of points joined by a line
    /// </summary>
    public class LineSeries
    {
        /// <summary>
        /// Creates a line series
        /// </summary>
        /// <param name="title">The title</param>
        public LineSeries(string title)
        {
            this.Title = title;
        }

        /// <summary>
        /// Gets the title
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the points
        /// </summary>
        public List<DataPoint> Points { get; } = new List<DataPoint>();
    }

    /// <summary>
    /// A point of a series
    /// </summary>
    public struct DataPoint
    {
        /// <summary>
        /// Creates a point
        /// </summary>
        /// <param name="x">The x value</param>
        /// <param name="y">The y value</param>
        public DataPoint(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Gets the x value
        /// </summary>
        public double X { get; private set; }

        /// <summary>
        /// Gets the y value
        /// </summary>
        public double Y { get; private set; }
    }
}
