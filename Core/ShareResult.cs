/*
 * Outcome of a share operation: success and cancel flags, an error text and extra string results
 * keyed by name.
 */
using System.Collections.Generic;

namespace Core
{
    public class ShareResult
    {
        public ShareResult()
        {
            Results = new Dictionary<string, string>();
        }

        public bool Success { get; set; }

        public bool Canceled { get; set; }

        public string ErrorDescription { get; set; }

        public Dictionary<string, string> Results { get; set; }

        /// <summary>
        /// Results prints through Dictionary's default ToString, which gives its type name rather
        /// than its entries.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[ShareResult: Success={0}, Canceled={1}, ErrorDescription={2}, Results={3}]", Success,
                Canceled, ErrorDescription, Results);
        }
    }
}
