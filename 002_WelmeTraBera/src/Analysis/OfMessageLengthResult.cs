using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace WelmeTra.Bera.Analysis
{
    /// <summary>
    /// This class defines a monte carlo analysis result of message length analysis
    /// </summary>
    public class OfMessageLengthResult
    {
        /// <summary>
        /// Attributes
        /// </summary>
        private Dictionary<int, MonteCarloResult> results = new Dictionary<int, MonteCarloResult>();

        /// <summary>
        /// Receives / sets a result
        /// </summary>
        /// <param name="messageLength"></param>
        /// <returns></returns>
        public MonteCarloResult this[int messageLength]
        {
            get
            {
                // Reading an absent length throws KeyNotFoundException; check Results first.
                return this.results[messageLength];
            }

            set
            {
                // Setting an existing length replaces its earlier result.
                this.results[messageLength] = value;
            }
        }

        /// <summary>
        /// Receives the results
        /// </summary>
        public Dictionary<int, MonteCarloResult> Results
        {
            get { return this.results; }
        }

        /// <summary>
        /// Transforms results to xml
        /// </summary>
        /// <returns></returns>
        public XElement ToXml()
        {
            var xMain = new XElement("OfMessageLength");

            // Sorted by length so the XML order is stable regardless of insertion order.
            foreach (var pair in from x in this.results orderby x.Key select x)
            {
                var xTemp = pair.Value.ToXml();
                // The length is stored as an attribute on each result element so it can be
                // restored on reading.
                xTemp.Add(new XAttribute("messagelength", pair.Key));
                xMain.Add(xTemp);
            }

            return xMain;
        }
    }
}
