/*
 * Turns a TextBox and two buttons into a bounded number input. The value setter is the single
 * place that truncates to an integer when required, clamps to minValue..maxValue and rewrites the
 * text; key filtering, text checking, Enter and the up/down buttons all end in it. Typed text is
 * committed only on Enter or on the next button click, tracked by the _isTxtChange flag. The
 * callback runs after Enter and after a step that moved the value. Defaults are 1 to 100 in steps
 * of 1, integers only.
 */
using System;
using System.Windows.Forms;

namespace Valvobex.components.numericStepper
{
    /// <summary>
    /// 数字调节控件
    /// </summary>
    public class NumericStepper
    {
        public delegate void ValueChangeCallback(Double d);
        private TextBox _txt;
        private Button _btnUp;
        private Button _btnDown;
        private double _value = 1;
        private double _minValue = 1;
        private double _maxValue = 100;
        private double _step = 1;
        private bool _isIntValue = true;
        private Boolean _isTxtChange = false;
        private ValueChangeCallback _func;
        private String _last = "";

        public NumericStepper(TextBox txt, Button up, Button down, ValueChangeCallback func = null)
        {
            _txt = txt;
            _btnUp = up;
            _btnDown = down;
            _func = func;
            init();
        }
        private void init()
        {
            // Runs before the TextChanged handler is attached, so setting the first text does not
            // go through txtChanged.
            this.value = minValue;
            _last = minValue.ToString();
            _btnUp.Click += btnUpClick;
            _btnDown.Click += btnDownClick;
            _txt.KeyDown += txtKeyPress;
            _txt.TextChanged += txtChanged;
            _txt.MouseDown += txtMouseDown;
        }

        public bool isIntValue
        {
            get
            {
                return this._isIntValue;
            }
            set
            {
                this._isIntValue = value;
                // Switching to integers re-applies the current value, so 2.7 becomes 2.
                this.value = this._value;
            }
        }
        public double value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
                // The cast to long drops the fraction toward zero before clamping: 3.9 gives 3 and
                // -2.5 gives -2.
                if (this._isIntValue)
                {
                    this._value = (long)this._value;
                }
                if (this._value > this._maxValue)
                {
                    this._value = this._maxValue;
                }
                else if (this._value < this._minValue)
                {
                    this._value = this._minValue;
                }
                // Writing the text raises txtChanged, which finds the value in range and leaves
                // it.
                this._txt.Text = _value + "";
            }
        }

        public double step
        {
            get
            {
                return this._step;
            }
            set
            {
                this._step = value;
            }
        }

        public double minValue
        {
            get
            {
                return this._minValue;
            }
            set
            {
                // A minimum that is not below the current maximum is ignored, and an accepted one
                // pulls the value up if needed; maxValue mirrors this.
                if (value < this._maxValue)
                {
                    this._minValue = value;
                    if (this.value < this._minValue)
                    {
                        this.value = this._minValue;
                    }
                }
            }
        }

        public double maxValue
        {
            get
            {
                return this._maxValue;
            }
            set
            {
                if (value > this._minValue)
                {
                    this._maxValue = value;
                    if (this.value > this._maxValue)
                    {
                        this.value = this._maxValue;
                    }
                }
            }
        }

        private void txtMouseDown(object sender, MouseEventArgs e)
        {
            _txt.ImeMode = ImeMode.Off;
        }

        /// <summary>
        /// Checks each edit. A number in range stays as typed without changing value; an
        /// out-of-range number is clamped at once with the caret moved to the end; anything else
        /// restores the last good text.
        /// </summary>
        private void txtChanged(object sender, EventArgs e)
        {
            double i;
            String s = _txt.Text;
            // "-" and "+" alone fail to parse but are kept, so a signed number can be typed.
            if (s=="-" || s=="+")
            {
                _last = s;
                return;
            }
            if (Double.TryParse(s,out i))
            {
                _last = s;
                if (i > _maxValue || i < _minValue)
                {
                    // Typing 500 with a maximum of 100 turns the text into 100.
                    value = i;
                    _txt.Select(_txt.Text.Length, _txt.Text.Length);
                }
            }
            else
            {
                _txt.Text = _last;
                _txt.Select(_last.Length, _last.Length);
            }
        }

        private void txtKeyPress(object sender, KeyEventArgs e)
        {
            // Decides for each key whether the key press reaches the text; a key that passes sets
            // _isTxtChange, which stays set until the text is committed.
            int key = e.KeyValue;
            // Enter commits the text, or minValue if the text does not parse, and always runs the
            // callback.
            if (key == (Int32)Keys.Enter)
            {
                double d;
                if (Double.TryParse(_txt.Text, out d))
                {
                    value = d;
                }
                else
                {
                    value = minValue;
                }
                _isTxtChange = false;
                e.SuppressKeyPress = false;
                if (_func != null)
                {
                    _func(_value);
                }
            }
            else
            if (key == (Int32)Keys.C || key == (Int32)Keys.V || key == (Int32)Keys.X || key == (Int32)Keys.Z)
            {
                // C, V, X and Z pass only with Ctrl, so copy, paste, cut and undo work but the
                // letters cannot be typed.
                e.SuppressKeyPress = !e.Control;
            }
            else if (key < (Int32)Keys.Pause || key == (Int32)Keys.Left || key == (Int32)Keys.Right || key == (Int32)Keys.End || key == (Int32)Keys.Home)
            {
                // Key codes below Pause include Backspace, Tab and the modifier keys; these pass,
                // along with the arrows, Home and End.
                e.SuppressKeyPress = false;
            }
            else if (key >= (Int32)Keys.D0 && key <= (Int32)Keys.D9)
            {
                e.SuppressKeyPress = false;
            }
            else if (key >= (Int32)Keys.NumPad0 && key <= (Int32)Keys.NumPad9)
            {
                e.SuppressKeyPress = false;
            }
            else if (key == (Int32)Keys.Decimal || key == (Int32)Keys.OemPeriod)
            {
                if (_isIntValue)
                {
                    e.SuppressKeyPress = true;
                }
                else
                {
                    // A decimal point passes only for non-integer values, and only if the text has
                    // none yet.
                    e.SuppressKeyPress = !(_txt.Text.IndexOf(".") == -1);
                }
            }
            else if (key == (Int32)Keys.Add || key == (Int32)Keys.OemMinus || key == (Int32)Keys.Oemplus)
            {
                // Add, minus and plus keys pass, so signs can be typed; txtChanged then rejects
                // text that does not parse.
                e.SuppressKeyPress = false;
            }
            else
            {
                e.SuppressKeyPress = true;
            }
            _isTxtChange |= !e.SuppressKeyPress;
        }

        /// <summary>
        /// Commits typed text before a button step, so the step starts from what the user sees;
        /// text that does not parse becomes minValue.
        /// </summary>
        private void handleChange()
        {
            if (_isTxtChange)
            {
                _isTxtChange = false;
                double d;
                if (Double.TryParse(_txt.Text, out d))
                {
                    value = d;
                }
                else
                {
                    value = minValue;
                }
            }
        }

        private void btnUpClick(object sender, EventArgs e)
        {
            handleChange();
            // The step runs only below the maximum, and the setter clamps the result. At 98 with
            // step 5 and maximum 100, the value becomes 100 and the callback receives 100;
            // btnDownClick mirrors this at the minimum.
            if (_value < _maxValue)
            {
                _value += _step;
                value = _value;
                if (_func != null)
                {
                    _func(_value);
                }
            }
        }

        private void btnDownClick(object sender, EventArgs e)
        {
            handleChange();
            if (_value > _minValue)
            {
                _value -= _step;
                value = _value;
                if (_func != null)
                {
                    _func(_value);
                }
            }
        }
    }
}
