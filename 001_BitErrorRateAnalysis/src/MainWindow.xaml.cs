/*
 * Reads the window's text fields and check boxes, turns them into a SimpleAnalysisConfiguration,
 * and uses it to wrap a RandomGenerator in the corruption-and-check filter. The Monte Carlo button
 * runs that chain on the UI thread and fills in counts and percentages. The message-length button
 * runs OfMessageLength on a thread-pool thread over an inclusive range of lengths. That path
 * reports progress and its result back through the Dispatcher. Both paths share
 * GetAnalysisConfiguration, so one set of corruption settings drives either analysis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WelmeTra.Bera.Generator;
using WelmeTra.Ping;
using WelmeTra.Bera;
using WelmeTra.Bera.Analysis;
using WelmeTra.Test;
using System.Threading;
using System.Diagnostics;
using System.Windows.Threading;
using Bit_Error_Rate_Analysis.Dialogs;
using WelmeTra.Bera.Helper;
using WelmeTra.Bera.Corruption;

namespace Bit_Error_Rate_Analysis
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			this.InitializeComponent();
			Perform.Ping("BeraWPF");
		}

		private void StartSimulation_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// A non-numeric entry makes Convert throw; the catch below shows the full
				// exception.
				var messageCount = Convert.ToInt64(this.txtEntryMessageCount.Text);
				var messageLength = Convert.ToInt32(this.txtMessageLength.Text);
				// 1048576 is 1024 × 1024, the largest length accepted here.
				Ensure.That(messageLength <= 1048576, "Maximum 1 MB for Message");
				
				// Erzeuge den Generator
				IMessageSource generator = new RandomGenerator(messageCount, messageLength);

				// Filter
				generator = this.CreateCheckAndCorruptionMessageFilter(generator);

				// The run, the calculation and the text updates all happen on the UI thread, so
				// the window does not respond until they finish.
				var mc = new MonteCarlo(generator);
				Stopwatch watch = new Stopwatch();
				watch.Start();

				var result = mc.Begin();
				result.PerformCalculation(mc);
				this.txtMessageCount.Text = string.Format("{0:n0}", result.MessageCount);
				this.txtCorrupted.Text = string.Format("{0:n0}", result.UndetectedCorruption);
				this.txtInvalidated.Text = string.Format("{0:n0}", result.DetectedCorruption);
				this.txtFalsePositive.Text = string.Format("{0:n0}", result.FalseCorruption);
				this.txtValidMessageCount.Text = string.Format("{0:n0}", result.Valid);

				// Errechne Prozentwerte
				this.txtMessageCountPercentage.Text = 100.ToString("f2") + "%";
				// Example: 37 undetected of 1,000 messages gives 3.7, shown as "3.70%". With a
				// MessageCount of 0 the double division gives NaN or infinity instead of throwing.
				this.txtCorruptedPercentage.Text = (Math.Round((100.0 * result.UndetectedCorruption) / result.MessageCount, 2).ToString("f2")) + "%";
				this.txtInvalidatedPercentage.Text = (Math.Round((100.0 * result.DetectedCorruption) / result.MessageCount, 2).ToString("f2")) + "%";
				this.txtFalsePositivePercentage.Text = (Math.Round((100.0 * result.FalseCorruption) / result.MessageCount, 2).ToString("f2")) + "%";
				this.txtValidMessageCountPercentage.Text = (Math.Round((100.0 * result.Valid) / result.MessageCount, 2).ToString("f2")) + "%";

				watch.Stop();
				// The rounded duration is always shown with two decimals, e.g. 1.50 seconds.
				this.txtDuration.Text = string.Format("{0:f2} seconds", Math.Round(watch.Elapsed.TotalSeconds, 2));
			}
			catch (Exception exc)
			{
				// ToString includes the exception type and stack trace, unlike the Message-only
				// boxes of the length analysis.
				MessageBox.Show(exc.ToString());
			}
		}

		/// <summary>
		/// Erstellt einen MessageFilter, der Nachrichten beschädigen kann und überprüfen kann.
		/// </summary>
		/// <param name="generator">Der MessageGenerator</param>
		/// <returns>Der gebaute MessageFilter</returns>
		private IMessageSource CreateCheckAndCorruptionMessageFilter(IMessageSource generator)
		{
			var configuration = this.GetAnalysisConfiguration();
			return configuration.CreateMessageSourceForGenerator(generator);
		}

		/// <summary>
		/// Bestimmt die momentane AnalysisConfiguration
		/// </summary>
		/// <returns>Die momentane AnalysisConfiguration</returns>
		private SimpleAnalysisConfiguration GetAnalysisConfiguration()
		{
			// Every numeric field is parsed even when its option is unchecked, so bad text in any
			// of them throws. GetValueOrDefault turns an indeterminate check box (null) into
			// false. The probability is entered as a percent, so "5" becomes 0.05.
			var result = new SimpleAnalysisConfiguration
			{
				Polynomial = BoolArrayHelper.ConvertFromString(this.txtPolynom.Text),
				Seed = BoolArrayHelper.ConvertFromString(this.txtSeed.Text),
				HasSingleBitError = this.chkSingleBitError.IsChecked.GetValueOrDefault() == true,
				HasMultiBitCount = this.chkMultiBitError.IsChecked.GetValueOrDefault() == true,
				MultiBitCount = Convert.ToInt32(this.txtBitCount.Text),
				HasProbabilityError = this.chkProbabilityBitError.IsChecked.GetValueOrDefault() == true,
				ProbabilityRounds = Convert.ToInt32(this.txtTries.Text),
				ProbabilityValue = Convert.ToDouble(this.txtProbability.Text) / 100.0,
				HasBurstError = this.chkBurstError.IsChecked.GetValueOrDefault() == true,
				BurstLength = Convert.ToInt32(this.txtBurstLength.Text),
			};

			// The Tag of the selected item picks the burst type. With no selection the `as` cast
			// yields null and reading Tag throws.
			switch((this.txtBurstType.SelectedValue as ComboBoxItem).Tag.ToString())
			{
				case "Invert":
					result.BurstType = BurstCorruptionType.Invert;
					break;
				case "Zeroes":
					result.BurstType = BurstCorruptionType.ToFalse;
					break;
				case "Ones":
					result.BurstType = BurstCorruptionType.ToTrue;
					break;
				default:
					throw new InvalidOperationException("Unknown BurstType: " + (this.txtBurstType.SelectedValue as ComboBoxItem).Tag.ToString());
			}

			return result;
		}

		private void ResultCheckTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Only these two tabs change the length field; selecting any other tab leaves it as it
			// was.
			if (this.ResultCheckTab.SelectedItem == this.MonteCarloTab)
				this.txtMessageLength.IsEnabled = true;
			if (this.ResultCheckTab.SelectedItem == this.MessageLengthTab)
				this.txtMessageLength.IsEnabled = false;
		}

		private void btnStartMessageLength_Click(object sender, RoutedEventArgs e)
		{
			// A field that can't be read, such as a non-numeric length, shows its message instead
			// of ending the program.
			try
			{
				// Start and end are both inclusive. For example, 10 and 20 give 11 lengths.
				var start = Convert.ToInt32(this.txtMessageLengthStart.Text);
				var end = Convert.ToInt32(this.txtMessageLengthEnd.Text);
				var configuration = this.GetAnalysisConfiguration();

				// Erstelle die Analyse
				var analysis = new OfMessageLength((x) => configuration.CreateMessageSourceForGenerator(x));
				// This count is parsed as Int32, while the Monte Carlo path uses Int64, so larger
				// values throw an OverflowException here.
				var messageCount = Convert.ToInt32(this.txtEntryMessageCount.Text);
				var watch = new Stopwatch();
				watch.Start();
				ThreadPool.QueueUserWorkItem((z) =>
				{
					// MinValue makes the first finished round update the button at once.
					DateTime lastTime = DateTime.MinValue;
					try
					{
						int count = end - start + 1;
						analysis.RoundFinished += (x, y) =>
							{
								// The count falls on every round, but the button text changes at
								// most once every 0.3 seconds.
								count--;
								if ((DateTime.Now - lastTime).TotalSeconds > 0.3)
								{
									lastTime = DateTime.Now;
									// Invoke moves the update onto the thread that owns the button
									// and waits for it to finish.
									this.Dispatcher.Invoke(new ThreadStart(() => this.btnStartMessageLength.Content = count + " left"));
								}
							};
						// Math.Max keeps Enumerable.Range from throwing when end < start; the run
						// then covers no lengths.
						var result = analysis.Execute(messageCount, Enumerable.Range(start, Math.Max(0, end - start + 1)));

						// ShowDialog blocks inside this Invoke, so the worker thread waits until
						// the dialog closes.
						this.Dispatcher.Invoke(new ThreadStart(() =>
						{
							watch.Stop();
							this.btnStartMessageLength.Content = watch.Elapsed.ToString();
							(new OfMessageResultDialog() { AnalysisResult = result }).ShowDialog();
						}));
					}
					catch (Exception exc)
					{
						// Without this catch, an exception on the pool thread would end the
						// process.
						this.Dispatcher.Invoke(new ThreadStart(() => MessageBox.Show(exc.Message)));
					}
				});
			}
			catch (Exception exc)
			{
				// This catches only errors raised before the work is queued, such as parsing
				// failures.
				MessageBox.Show(exc.Message);
			}
		}
	}
}
