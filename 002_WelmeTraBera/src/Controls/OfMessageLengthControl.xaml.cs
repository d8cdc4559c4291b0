/*
 * Draws a line chart of undetected corruption against message length from an assigned
 * OfMessageLengthResult when the control loads. AnalysisResult must be set before the Loaded event
 * fires; if it is null then, no model is built.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WelmeTra.Bera.Analysis;
using OxyPlot;

namespace WelmeTra.Bera.Controls
{
    /// <summary>
    /// Interaktionslogik für OfMessageLengthControl.xaml
    /// </summary>
    public partial class OfMessageLengthControl : UserControl
    {
        /// <summary>
        /// Receives the analysis result
        /// </summary>
        public OfMessageLengthResult AnalysisResult
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public OfMessageLengthControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Getting loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loading?
            if (this.AnalysisResult != null)
            {
                // Build model first
                var model = new PlotModel("Message Length vs. Corruption");
                var lineSeries = new LineSeries("Undetected Corruptions");

                // Points are added in ascending message-length order so the line runs left to
                // right regardless of dictionary order, e.g. keys 64, 8, 16 become points at 8,
                // 16, 64.
                foreach (var pair in from x in this.AnalysisResult.Results orderby x.Key select x)
                {
                    lineSeries.Points.Add(new DataPoint(pair.Key, pair.Value.UndetectedCorruption));
                }

                model.Series.Add(lineSeries);
                // Assigning the finished model replaces any model the plot held before.
                this.Plot.Model = model;
            }
        }
    }
}
