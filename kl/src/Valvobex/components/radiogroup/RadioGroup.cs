/*
 * Makes any set of RadioButtons act as one exclusive group, even across containers, by taking over
 * their checking. Clicks only check a button, and the CheckedChanged handler unchecks the previous
 * one and dispatches "changed".
 */
using Valvobex.events;
using System;
using System.Windows.Forms;

namespace Valvobex.components.radiogroup
{
    class RadioGroup : EventDispatcher
    {
        private RadioButton _lastRadio;

        public void addRadio(RadioButton rb)
        {
            if (rb.Checked) 
            {
                _lastRadio = rb;
            }
            // With AutoCheck off, Windows Forms no longer unchecks siblings or toggles the button
            // itself, so Rb_Click and Rb_CheckedChanged do that work.
            rb.AutoCheck = false;
            rb.Click += Rb_Click;
            rb.CheckedChanged += Rb_CheckedChanged;
        }

        private void Rb_Click(object sender, EventArgs e)
        {
            ((RadioButton)sender).Checked = true;
        }

        public RadioButton currentSelected
        {
            get
            {
                return _lastRadio;
            }
        }

        private void Rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // Unchecking the previous button raises this handler again with Checked false, which
            // is ignored. Clicking the button that is already checked changes nothing and
            // dispatches nothing.
            if (rb.Checked)
            {
                if (_lastRadio != null)
                {
                    _lastRadio.Checked = false;
                }
                _lastRadio = rb;
                dispatchEvent("changed");
            }
        }
    }
}
