/*
 * Describes one progress report: a value against a maximum, an optional text, and whether the work
 * is still running. Constructors that take no maximum set it to 1, so a lone value reads as a
 * fraction. Rather than a separate flag, a value and maximum both at zero encode an indeterminate
 * bar. The static members build fresh finished or indeterminate reports.
 */
namespace WelmeTra.Umbra.Plugins.Default.Common.Dialogs
{
    public enum ProgressInformationStatus
    {
        IsRunning,
        IsFinished
    }

    public class ProgressInformation
    {
        public ProgressInformation()
        {
            this.Status = ProgressInformationStatus.IsRunning;
        }

        public ProgressInformation(double value)
            : this()
        {
            // A single value is read against a maximum of 1, so 0.25 means a quarter done.
            this.MaxValue = 1;
            this.Value = value;
        }

        public ProgressInformation(double value, double maxValue)
            : this()
        {
            this.Value = value;
            this.MaxValue = maxValue;
        }

        public ProgressInformation(double value, string progressText)
            : this()
        {
            this.Value = value;
            this.MaxValue = 1;
            this.ProgressText = progressText;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, but Status still starts as
        /// IsRunning because that is the enum's first, zero-valued member.
        /// </summary>
        public ProgressInformation(double value, double maxValue, string progressText)
        {
            this.Value = value;
            this.MaxValue = maxValue;
            this.ProgressText = progressText;
        }

        public ProgressInformationStatus Status
        {
            get;
            set;
        }

        public double Value
        {
            get;
            set;
        }

        public double MaxValue
        {
            get;
            set;
        }

        public string ProgressText
        {
            get;
            set;
        }

        public bool IsIndeterminate
        {
            get
            {
                // Zero over zero marks indeterminate; new ProgressInformation(0) has MaxValue 1
                // and so is not indeterminate.
                return Value == 0 && MaxValue == 0;
            }
            set
            {
                if (value)
                {
                    Value = 0.0;
                    MaxValue = 0.0;
                }
                else
                {
                    // Clearing the flag only resets the maximum, and Value stays as it was, so a
                    // report that was indeterminate then reads 0 of 1.
                    MaxValue = 1;
                }
            }
        }

        /// <summary>
        /// Each read builds a new instance, so a caller that changes the result affects no one
        /// else.
        /// </summary>
        public static ProgressInformation FinishedProgress
        {
            get
            {
                return new ProgressInformation()
                {
                    Status = ProgressInformationStatus.IsFinished,
                };
            }
        }

        public static ProgressInformation IndeterminateProgress
        {
            get
            {
                return new ProgressInformation()
                {
                    IsIndeterminate = true,
                };
            }
        }

        public static ProgressInformation GetIndeterminateProgress(string text)
        {
            return new ProgressInformation()
            {
                IsIndeterminate = true,
                ProgressText = text,
            };
        }
    }
}
