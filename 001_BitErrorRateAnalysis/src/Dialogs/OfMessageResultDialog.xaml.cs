using System.Windows;
using System.Windows.Controls;
using WelmeTra.Bera.Analysis;

namespace Bit_Error_Rate_Analysis.Dialogs
{
	/// <summary>
	/// Interaction logic for OfMessageResultDialog.xaml
	/// </summary>
	public partial class OfMessageResultDialog : Window
	{
		/// <summary>
		/// Gets or sets the AnalysisResult
		/// </summary>
		public OfMessageLengthResult AnalysisResult { get; set; }

		public OfMessageResultDialog()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The result is passed on at Loaded, so AnalysisResult must be set before the dialog is
		/// shown.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			this.ofMessageLengthControl.AnalysisResult = this.AnalysisResult;
		}
	}
}
