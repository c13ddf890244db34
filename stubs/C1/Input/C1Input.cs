// Stands in for ComponentOne's Input for WinForms (C1.Win.C1Input): C1NumericEdit, a whole-number
// box built on a plain TextBox, and the C1TextBox type.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    [Flags]
    public enum DropDownControlButtonFlags { None = 0, DropDown = 1, UpDown = 2, Modal = 4 }
    public enum VerticalAlignEnum { Top, Center, Bottom }

    public class C1TextBox : TextBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Numeric edit: Text holds plain digits (no group separators); Value is the number (int, or
    /// decimal when it does not fit) or DBNull when empty. ValueChanged is raised when the value
    /// changes: at once for Text/Value set in code, and when typing is committed (Enter or leaving).
    /// </summary>
    public class C1NumericEdit : TextBox, ISupportInitialize
    {
        private object mLastValue = DBNull.Value;
        private bool mbTyped;

        public event EventHandler ValueChanged;

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; mbTyped = false; CheckValueChanged(); }
        }

        public object Value
        {
            get { return Parse(base.Text); }
            set { Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        private static object Parse(string psText)
        {
            string s = (psText ?? "").Trim();
            int i;
            decimal d;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return d;
            return DBNull.Value;
        }

        private void CheckValueChanged()
        {
            object oValue = Value;
            if (Equals(oValue, mLastValue) && !(oValue is DBNull && base.Text.Trim().Length > 0)) return;
            mLastValue = oValue;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e) { mbTyped = true; base.OnTextChanged(e); }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled) return;
            if (e.KeyChar == '\r') { Commit(); e.Handled = true; }
            else if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-') e.Handled = true;
        }

        protected override void OnValidated(EventArgs e) { Commit(); base.OnValidated(e); }
        protected override void OnLeave(EventArgs e) { Commit(); base.OnLeave(e); }

        private void Commit()
        {
            if (!mbTyped) return;
            mbTyped = false;
            CheckValueChanged();
        }

        public void BeginInit() { }
        public void EndInit() { }

        // Appearance settings: stored only.
        public DropDownControlButtonFlags VisibleButtons { get; set; }
        public VerticalAlignEnum VerticalAlign { get; set; }
        public Color NegativeForeColor { get; set; }
        public Padding ImagePadding { get; set; }
    }
}
