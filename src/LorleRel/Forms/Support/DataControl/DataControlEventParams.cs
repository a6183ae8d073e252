namespace LorleRel.Forms.Support.DataControl
{
    /// <summary>
    /// Data control event parameters
    /// </summary>
    public class DataControlEventParams
    {
        /// <summary>
        /// New value of the control
        /// </summary>
        public int Value { get; private set; }

        /// <summary>
        /// Control that raised the event
        /// </summary>
        public object Source { get; private set; }

        public DataControlEventParams(int value, object source)
        {
            Value = value;
            Source = source;
        }
    }
}
