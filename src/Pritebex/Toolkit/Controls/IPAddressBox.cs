#region Using Directives

using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using MessageBox = System.Windows.MessageBox;

#endregion

namespace Pritebex.Toolkit.Controls
{
    [TemplatePart(Name = "PART_TextBox3", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_TextBox2", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_TextBox4", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_TextBox1", Type = typeof(TextBox))]
    public class IPAddressBox : Control
    {
        public static readonly DependencyProperty AddressProperty = DependencyProperty.Register("Address", typeof(IPAddress), typeof(IPAddressBox), new FrameworkPropertyMetadata(IPAddress.None, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnAddressChanged));
        /// <summary>
        /// Read by TextBox_TextChanged on each edit. Its change callback does nothing, so switching
        /// it does not re-check text already in the boxes.
        /// </summary>
        public static readonly DependencyProperty IsSubnetMaskProperty = DependencyProperty.Register("IsSubnetMask", typeof(bool), typeof(IPAddressBox), new FrameworkPropertyMetadata(false, OnIsSubnetMaskChanged));

        /// <summary>
        /// Holds the four template parts in order, with index 0 being PART_TextBox1. It stays null
        /// until the template is applied.
        /// </summary>
        private TextBox[] _textBoxs;

        static IPAddressBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IPAddressBox), new FrameworkPropertyMetadata(typeof(IPAddressBox)));
        }

        public IPAddress Address
        {
            get { return (IPAddress)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _textBoxs = new TextBox[4];

            ResetTextBox(0);
            ResetTextBox(1);
            ResetTextBox(2);
            ResetTextBox(3);

            // Pushes the current Address into the freshly found boxes, since a value set before
            // the template existed could not be shown yet.
            OnAddressChanged(IPAddress.None, Address);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            if (_textBoxs != null &&
                _textBoxs.Length > 0)
            {
                // Passing focus on to the first octet means focusing the control lands the caret
                // in an editable box.
                _textBoxs[0].Focus();
            }
        }

        /// <summary>
        /// Looks up PART_TextBox{index + 1}, so index 0 gives PART_TextBox1. It detaches the
        /// handlers from any box already in that slot, attaches them to the new box and stores it,
        /// or stores null if the part is missing.
        /// </summary>
        private void ResetTextBox(int index)
        {
            TextBox textBox = _textBoxs[index];

            if (textBox != null)
            {
                textBox.PreviewTextInput -= TextBox_PreviewTextInput;
                textBox.TextChanged -= TextBox_TextChanged;
                textBox.PreviewKeyDown -= TextBox_PreviewKeyDown;
            }

            string name = String.Format("PART_TextBox{0}", index + 1);

            textBox = GetTemplateChild(name) as TextBox;

            if (textBox != null)
            {
                textBox.PreviewTextInput += TextBox_PreviewTextInput;
                textBox.TextChanged += TextBox_TextChanged;
                textBox.PreviewKeyDown += TextBox_PreviewKeyDown;
            }

            _textBoxs[index] = textBox;
        }

        /// <summary>
        /// Clamps an octet after each edit, then refreshes Address. Empty text parses to 0 and is
        /// left alone, so a box can be cleared. In PART_TextBox1 without IsSubnetMask, 0 becomes 1
        /// and 230 becomes 223; with IsSubnetMask, 0 stays and 300 becomes 255. In the other boxes,
        /// 300 becomes 255 and 0 stays. Assigning Text here raises TextChanged again, and that
        /// second pass sees a value already in range.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = (TextBox)sender;

            int num = 0;
            int.TryParse(textBox.Text, out num);

            if ((num > 255) || (num <= 0))
            {
                if (textBox.Name == "PART_TextBox1")
                {
                    if (num == 0)
                    {
                        if ((textBox.Text != string.Empty) && !IsSubnetMask)
                        {
                            textBox.Text = 1.ToString();
                            textBox.SelectAll();
                        }
                    }
                    else if (num > 223 && !IsSubnetMask)
                    {
                        textBox.Text = 223.ToString();
                        textBox.SelectAll();
                    }
                    else if (num > 255)
                    {
                        textBox.Text = 255.ToString();
                        textBox.SelectAll();
                    }
                    else if (num < 0)
                    {
                        textBox.Text = 1.ToString();
                        textBox.SelectAll();
                    }
                }
                else if ((num > 0) && (textBox.Text != string.Empty))
                {
                    textBox.Text = 255.ToString();
                    textBox.SelectAll();
                }
                else if (num < 0)
                {
                    if (textBox.Text != string.Empty)
                    {
                        textBox.Text = 1.ToString();
                        textBox.SelectAll();
                    }
                }
            }
            else if ((textBox.Name == "PART_TextBox1") && ((num > 223) && !IsSubnetMask))
            {
                textBox.Text = 223.ToString();
                textBox.SelectAll();
            }

            // Runs even when nothing was clamped, so every edit that leaves four parseable octets
            // updates Address.
            UpdateAddress();
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Rejects input only when every character is non-numeric, so a typed '.' or a letter
            // is dropped while digits pass.
            e.Handled = e.Text.All(c => !Char.IsNumber(c));
        }

        /// <summary>
        /// Space is swallowed here at key level. Left or Up at caret 0, and Right or Down at the
        /// end of the text, move to the neighbouring box with its caret at the end. A period jumps
        /// to the next box wherever the caret is.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }

            if ((e.Key == Key.Left) || (e.Key == Key.Up))
            {
                TextBox textBox = (TextBox)sender;

                if (textBox.CaretIndex == 0)
                {
                    // IndexOf gives -1 for a box not in the array, which makes this -2, and the
                    // check below stops the move. From the first box the result is -1.
                    int iTextBox = Array.IndexOf(_textBoxs, textBox) - 1;

                    if (iTextBox >= 0)
                    {
                        TextBox textBox2 = _textBoxs[iTextBox];

                        textBox2.Focus();
                        textBox2.CaretIndex = (textBox2.Text != null) ? textBox2.Text.Length : 0;

                        e.Handled = true;
                    }
                }
            }
            else if ((e.Key == Key.Right) || (e.Key == Key.Down))
            {
                TextBox textBox = (TextBox)sender;

                if (textBox.Text != null)
                {
                    if (textBox.CaretIndex == textBox.Text.Length)
                    {
                        // For the fourth box the result is 4, and for a box not in the array it is
                        // -1 + 1 = 0; the range check rejects both.
                        int iTextBox = Array.IndexOf(_textBoxs, textBox) + 1;

                        if ((iTextBox > 0) && (iTextBox < _textBoxs.Length))
                        {
                            TextBox textBox2 = _textBoxs[iTextBox];

                            textBox2.Focus();
                            textBox2.CaretIndex = (textBox2.Text != null) ? textBox2.Text.Length : 0;

                            e.Handled = true;
                        }
                    }
                }
            }
            else if ((e.Key == Key.OemPeriod) || (e.Key == Key.Decimal))
            {
                // On the fourth box the key is left unhandled, and the '.' character is then
                // dropped by TextBox_PreviewTextInput.
                int iTextBox = Array.IndexOf(_textBoxs, sender) + 1;

                if ((iTextBox > 0) && (iTextBox < _textBoxs.Length))
                {
                    TextBox textBox2 = _textBoxs[iTextBox];

                    textBox2.Focus();
                    textBox2.CaretIndex = (textBox2.Text != null) ? textBox2.Text.Length : 0;

                    e.Handled = true;
                }
            }
        }

        private static void OnAddressChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            IPAddressBox addressBox = (IPAddressBox)obj;
            addressBox.OnAddressChanged((IPAddress)e.OldValue, (IPAddress)e.NewValue);
        }

        /// <summary>
        /// Only four-byte addresses are shown; IPv6 values and null leave the boxes unchanged. Each
        /// Text assignment raises TextChanged, which calls UpdateAddress with the boxes as written
        /// so far.
        /// </summary>
        private void OnAddressChanged(IPAddress oldAddress, IPAddress newAddress)
        {
            if (newAddress == null)
            {
                return;
            }

            byte[] addressBytes = newAddress.GetAddressBytes();

            if ((addressBytes.Length == 4) && _textBoxs != null)
            {
                _textBoxs[0].Text = addressBytes[0].ToString();
                _textBoxs[1].Text = addressBytes[1].ToString();
                _textBoxs[2].Text = addressBytes[2].ToString();
                _textBoxs[3].Text = addressBytes[3].ToString();
            }
        }

        public bool IsSubnetMask
        {
            get { return (bool)GetValue(IsSubnetMaskProperty); }
            set { SetValue(IsSubnetMaskProperty, value); }
        }

        private static void OnIsSubnetMaskChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            IPAddressBox addressBox = (IPAddressBox)obj;
            addressBox.OnIsSubnetMaskChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        private void OnIsSubnetMaskChanged(bool oldValue, bool newValue)
        {
        }

        /// <summary>
        /// Joins the four texts with dots in box order. Address is assigned only when
        /// IPAddress.TryParse accepts the result, so failed parses leave the previous Address in
        /// place.
        /// </summary>
        private void UpdateAddress()
        {
            IPAddress address = null;

            string[] strs = new string[_textBoxs.Length];

            for (int i = strs.Length - 1; i >= 0; i--)
            {
                strs[i] = _textBoxs[i].Text;
            }

            if (IPAddress.TryParse(string.Join(".", strs), out address))
            {
                Address = address;
            }
        }
    }
}
