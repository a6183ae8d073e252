using System;
using System.Globalization;
using System.Windows.Forms;

namespace ObreLor.Controls
{
    /// <summary>
    /// Ranged edits a span of bits; ByValues picks from named values.
    /// </summary>
    public enum BitEditMode
    {
        Ranged, ByValues
    }
    /// <summary>
    /// Source of a change, letting handlers tell user input from programmatic updates.
    /// </summary>
    public enum BitEditChange
    {
        Private, Input, ValueSet
    }

    /// <summary>
    /// Text box holding one number, shown and typed in hexadecimal. Typed input outside MinValue
    /// to MaxValue, or that is not a number, is refused: Value keeps its last accepted value and
    /// the text is restored when the box is left. With SetRange(..., signed: true) the value is
    /// kept sign-extended, so (short)Value gives back a negative number ("-7FF").
    /// </summary>
    public class BitEdit : TextBox
    {
        private uint value;
        private uint minValue;
        private uint maxValue;
        private int bits = 32;
        private bool signed;

        /// <summary>
        /// Private while the text is written from Value, so OnTextChanged does not parse it again.
        /// </summary>
        private BitEditChange change = BitEditChange.Input;

        /// <summary>
        /// Raised when Value changes, from typed input or from setting Value.
        /// </summary>
        public event General.NotifyObserver ValueChangedEvent;

        public uint MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public uint MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        /// <summary>
        /// Setting Value is not checked against the range; the text is rewritten and
        /// ValueChangedEvent is raised.
        /// </summary>
        public uint Value
        {
            get { return value; }
            set
            {
                this.value = value;
                WriteText();
                OnValueChanged();
            }
        }

        /// <summary>
        /// Sets a signed or unsigned range of the given bit width, e.g. -2047 to 2047 in 12 bits.
        /// </summary>
        public void SetRange(int min, int max, int bits, bool signed)
        {
            this.minValue = (uint)min;
            this.maxValue = (uint)max;
            this.bits = bits;
            this.signed = signed;
        }

        private bool InRange(uint newValue)
        {
            if (signed)
                return (int)newValue >= (int)minValue && (int)newValue <= (int)maxValue;

            return newValue >= minValue && newValue <= maxValue;
        }

        private void WriteText()
        {
            change = BitEditChange.Private;

            if (signed && (int)value < 0)
                Text = "-" + (-(int)value).ToString("X");
            else
                Text = value.ToString("X");

            change = BitEditChange.Input;
        }

        private bool TryParse(string text, out uint newValue)
        {
            newValue = 0;
            text = text.Trim();
            bool negative = signed && text.StartsWith("-");

            if (negative)
                text = text.Substring(1);

            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(2);

            ulong parsed;
            if (text.Length == 0 || !ulong.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out parsed))
                return false;

            // Past the bit width the number cannot be held.
            if (parsed > (bits >= 32 ? uint.MaxValue : (1UL << bits) - 1))
                return false;

            newValue = negative ? (uint)(-(long)parsed) : (uint)parsed;
            return true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (change == BitEditChange.Input)
            {
                uint newValue;
                if (TryParse(Text, out newValue) && InRange(newValue) && newValue != value)
                {
                    value = newValue;
                    OnValueChanged();
                }
            }

            base.OnTextChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Refused input is replaced by the value that was kept.
            uint newValue;
            if (!TryParse(Text, out newValue) || newValue != value)
                WriteText();

            base.OnLeave(e);
        }

        private void OnValueChanged()
        {
            if (ValueChangedEvent != null)
                ValueChangedEvent(new General.NotifyParams((int)value));
        }
    }
}
