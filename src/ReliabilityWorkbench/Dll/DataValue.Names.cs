/*
 * Exposes DataValue's stored fields under other names through pass-through getters and setters.
 * Each pair always holds the same value.
 */
namespace ReliabilityWorkbench.Dll
{
    // The names DataSet fills a cell under.
    public partial class DataValue
    {
        internal string Text
        {
            get { return StringValue; }
            set { StringValue = value; }
        }

        internal int IntegerValue
        {
            get { return Int32Value; }
            set { Int32Value = value; }
        }

        internal bool BooleanValue
        {
            get { return BoolValue; }
            set { BoolValue = value; }
        }

        /// <summary>
        /// Setting IsSet only changes HasValue. It does not clear the stored string, integer or
        /// bool.
        /// </summary>
        internal bool IsSet
        {
            get { return HasValue; }
            set { HasValue = value; }
        }
    }
}
