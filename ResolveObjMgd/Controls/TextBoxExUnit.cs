using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Beldevel.BRIDEVIK.ResolveObj;

namespace ResolveObjMgdCtrls
{
    /// <summary>
    /// A caption, a text box and a unit label. The value is held in internal (field) units and shown in the
    /// user's unit of the variable given to LoadUnitComponents; GetInternalValue converts what was typed back.
    /// </summary>
    public class TextBoxExUnit : UserControl
    {
        /// <summary>What the text box accepts. Several spellings name the same kind.</summary>
        public enum TextBoxType
        {
            Double = 0,
            TYPE_DOUBLE = Double,
            Numeric = Double,
            Integer = 1,
            PositiveNeedPoint = 2,
            TBXUT_REAL_POSITIVE = PositiveNeedPoint,
            None = 3,
            TextBox = None
        }

        // Unit index passed to the unit system, as the parts' own forms pass it.
        private const int UnitIndex = 1;
        private const int CaptionWidth = 200;

        private readonly Label captionLabel;
        private readonly TextBox textBox;
        private readonly Label unitLabel;

        private TextBoxType type = TextBoxType.Double;
        private bool allowNegative;
        private bool labelWithUnitID;
        private double numberOfFraction = float.MaxValue;
        private int numberOfInteger = -1;

        private PxUnits units;
        private uint varId;
        private uint contextId;
        private ResolveCB callback;
        private IntPtr callbackHandle = IntPtr.Zero;
        private double internalValue = RslvConstants.LdNA;
        private string shownText;

        public TextBoxExUnit()
        {
            captionLabel = new Label { AutoSize = false, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft, Name = "captionLabel" };
            textBox = new TextBox { Name = "textBox", Width = 110, TextAlign = HorizontalAlignment.Right };
            unitLabel = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Name = "unitLabel" };
            textBox.KeyPress += TextBox_KeyPress;
            SuspendLayout();
            Controls.Add(captionLabel);
            Controls.Add(textBox);
            Controls.Add(unitLabel);
            ResumeLayout(false);
            LayoutParts();
        }

        #region Designer properties

        [DefaultValue(false)]
        public bool AllowNegative
        {
            get { return allowNegative; }
            set { allowNegative = value; }
        }

        [DefaultValue(false)]
        public bool IsReadOnlyText
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; textBox.TabStop = !value; }
        }

        public string LabelCaption
        {
            get { return captionLabel.Text; }
            set { captionLabel.Text = value ?? string.Empty; LayoutParts(); }
        }

        public string LabelUnit
        {
            get { return unitLabel.Text; }
            set { unitLabel.Text = value ?? string.Empty; LayoutParts(); }
        }

        /// <summary>When true the unit label shows the user unit of the loaded variable.</summary>
        [DefaultValue(false)]
        public bool LabelWithUnitID
        {
            get { return labelWithUnitID; }
            set { labelWithUnitID = value; UpdateUnitLabel(); }
        }

        /// <summary>Most digits after the decimal point (0 or 3.4e38: no limit).</summary>
        public double NumberOfFraction
        {
            get { return numberOfFraction; }
            set { numberOfFraction = value; }
        }

        /// <summary>Most digits before the decimal point (0 or -1: no limit).</summary>
        public int NumberOfInteger
        {
            get { return numberOfInteger; }
            set { numberOfInteger = value; }
        }

        /// <summary>The text as shown (in the user's unit).</summary>
        public string TextBoxValue
        {
            get { return textBox.Text; }
            set { textBox.Text = value ?? string.Empty; }
        }

        public TextBoxType Type
        {
            get { return type; }
            set { type = value; }
        }

        #endregion

        /// <summary>
        /// Binds the box to variable <paramref name="newVarId"/> of <paramref name="unitSystem"/>. Returns the context
        /// id the box was bound to before.
        /// </summary>
        public int LoadUnitComponents(uint newVarId, uint newContextId, ref PxUnits unitSystem, ResolveCB cb, IntPtr cbHandle,
                                      TextBoxType boxType, bool negativeAllowed, bool unitLabelFromId)
        {
            int oldContext = (int)contextId;
            units = unitSystem;
            varId = newVarId;
            contextId = newContextId;
            callback = cb;
            callbackHandle = cbHandle;
            type = boxType;
            allowNegative = negativeAllowed;
            labelWithUnitID = unitLabelFromId;
            UpdateUnitLabel();
            ShowValue();
            return oldContext;
        }

        /// <summary>Shows <paramref name="value"/> (internal units) converted to the user's unit; NA shows blank.</summary>
        public void SetValue(double value)
        {
            internalValue = value;
            ShowValue();
        }

        /// <summary>The typed value converted to internal units; NA when blank or not a number.</summary>
        public double GetInternalValue()
        {
            if (shownText != null && textBox.Text == shownText)
                return internalValue;   // not edited: no loss from the rounding of the display
            double user;
            if (!TryParse(textBox.Text, out user))
                return RslvConstants.LdNA;
            internalValue = units == null ? user : units.UserToField((int)varId, user, UnitIndex);
            return internalValue;
        }

        /// <summary>Binds the box to another variable; the internal value stays and is shown in the new unit.</summary>
        public void SetNewID(uint newVarId)
        {
            double current = GetInternalValue();
            varId = newVarId;
            internalValue = current;
            UpdateUnitLabel();
            ShowValue();
        }

        private void ShowValue()
        {
            if (RslvConstants.IsNA(internalValue))
            {
                textBox.Text = shownText = string.Empty;
                return;
            }
            double user = units == null ? internalValue : units.FieldToUser((int)varId, internalValue, UnitIndex);
            textBox.Text = shownText = Format(user);
        }

        private string Format(double user)
        {
            if (type == TextBoxType.Integer)
                return Math.Round(user).ToString("0", CultureInfo.CurrentCulture);
            if (numberOfFraction > 0 && numberOfFraction < 15)
                return Math.Round(user, (int)numberOfFraction).ToString("G", CultureInfo.CurrentCulture);
            return user.ToString("G6", CultureInfo.CurrentCulture);
        }

        private static bool TryParse(string text, out double value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(text)) return false;
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                || double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private void UpdateUnitLabel()
        {
            if (labelWithUnitID && units != null)
                unitLabel.Text = units.GetUnit((int)varId, false, UnitIndex) ?? string.Empty;
            LayoutParts();
        }

        private void LayoutParts()
        {
            int h = textBox.PreferredHeight;
            int x = 0;
            bool hasCaption = captionLabel.Text.Length > 0;
            captionLabel.Visible = hasCaption;
            if (hasCaption)
            {
                captionLabel.SetBounds(0, 3, CaptionWidth, h);
                x = CaptionWidth + 3;
            }
            textBox.SetBounds(x, 3, textBox.Width, h);
            unitLabel.Location = new Point(textBox.Right + 3, 3 + (h - unitLabel.PreferredHeight) / 2);
        }

        // Lets through only what the box type accepts: digits, one decimal point, an exponent for reals,
        // a leading minus when negatives are allowed, within the digit limits.
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (type == TextBoxType.None || char.IsControl(e.KeyChar)) return;
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string text = textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength);
            int pos = textBox.SelectionStart;
            char c = e.KeyChar;
            bool real = type != TextBoxType.Integer;
            bool ok;
            if (char.IsDigit(c))
                ok = WithinDigitLimits(text.Insert(pos, c.ToString()), sep);
            else if (c == '-')
                ok = (allowNegative && pos == 0 && !text.StartsWith("-")) || (real && pos > 0 && "eE".IndexOf(text[pos - 1]) >= 0);
            else if (sep.IndexOf(c) >= 0 || c == '.')
                ok = real && text.IndexOf(sep, StringComparison.Ordinal) < 0 && text.IndexOf('.') < 0 && text.IndexOfAny(new[] { 'e', 'E' }) < 0;
            else if (c == 'e' || c == 'E')
                ok = real && text.IndexOfAny(new[] { 'e', 'E' }) < 0 && pos > 0;
            else
                ok = false;
            if (ok && c == '.' && sep != ".")
            {
                // Take '.' as the decimal separator of the current culture.
                e.Handled = true;
                textBox.SelectedText = sep;
                return;
            }
            e.Handled = !ok;
        }

        private bool WithinDigitLimits(string text, string sep)
        {
            if (text.IndexOfAny(new[] { 'e', 'E' }) >= 0) return true;
            string t = text.TrimStart('-');
            int p = t.IndexOf(sep, StringComparison.Ordinal);
            if (p < 0) p = t.IndexOf('.');
            int intDigits = p < 0 ? t.Length : p;
            int fracDigits = p < 0 ? 0 : t.Length - p - 1;
            if (numberOfInteger > 0 && intDigits > numberOfInteger) return false;
            if (numberOfFraction > 0 && numberOfFraction < int.MaxValue && fracDigits > numberOfFraction) return false;
            return true;
        }
    }
}
