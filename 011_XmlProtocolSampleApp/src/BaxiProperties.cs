/*
 * Shows a dictionary of settings by writing each value into the text box named "txt" plus its key,
 * and on save sends only the edited values to the controller. The constructor builds the controls
 * before filling them, since the lookup is by name. Saving compares each box with its stored value
 * and passes the differences to SetBaxiProperties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace XmlProtocolSampleApp
{
    public partial class BaxiProperties : Form
    {

        private XmlProtocolController _ctrl;

        public Dictionary<string, string> Properties {
            get;set;
        }

        public BaxiProperties(XmlProtocolController ctrl, Dictionary<string, string> values)
        {
            this._ctrl = ctrl;
            this.Properties = values;
            InitializeComponent();
            SetPropertiesOnWindow();
        }

        private void SetPropertiesOnWindow()
        {
            Control[] controls;

            foreach (KeyValuePair<string, string> kv in this.Properties)
            {
                // Searches nested controls too, so boxes inside group boxes are found; keys with
                // no matching box are skipped.
                controls = this.Controls.Find($"txt{kv.Key}", true);
                if (controls != null && controls.Count()>0) 
                {
                    controls[0].Text = kv.Value;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> changes = new Dictionary<string, string>();
            Control[] controls;
            foreach (KeyValuePair<string, string> kv in this.Properties)
            {
                controls = this.Controls.Find($"txt{kv.Key}", true);
                if (controls != null && controls.Count() > 0 && controls[0].Text != kv.Value)
                {
                    changes.Add(kv.Key, controls[0].Text);
                }
            }
            // The controller is called only when something changed; the form closes either way.
            if (changes.Any()) 
            {
                this._ctrl.SetBaxiProperties(changes);
                foreach (KeyValuePair<string, string> kv in changes)
                {
                    // Runs after the controller call, so Properties is updated only if that call
                    // returns.
                    this.Properties[kv.Key] = kv.Value;
                }
            }

            this.Close();
        }
    }
}
