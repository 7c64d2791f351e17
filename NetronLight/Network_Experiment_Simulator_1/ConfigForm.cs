using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// The settings windows' common part: rows of text boxes and check boxes, each named after
    /// the field it shows, and OK and Cancel. OK writes the boxes back into the fields.
    /// </summary>
    public class ConfigForm : System.Windows.Forms.Form
    {
        protected ShapeBase shape;
        protected List<Control> edits = new List<Control>();
        protected int top = 15;

        public ConfigForm(ShapeBase shape, string title)
        {
            this.shape = shape;
            this.Text = title + " - " + shape.Text;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected static string[] Octets(string field)
        {
            return new string[] { field + "1", field + "2", field + "3", field + "4" };
        }

        protected void AddLabel(string text, int width)
        {
            Label label = new Label();
            label.Location = new Point(15, top + 3);
            label.Size = new Size(width, 20);
            label.Text = text;
            this.Controls.Add(label);
        }

        /// <summary>
        /// A row of text boxes, one for each field.
        /// </summary>
        protected void AddRow(string label, params string[] fields)
        {
            AddLabel(label, 95);
            for (int i = 0; i < fields.Length; i++)
            {
                TextBox box = new TextBox();
                box.Name = fields[i];
                box.Location = new Point(115 + i * 55, top);
                box.Size = new Size(45, 20);
                this.Controls.Add(box);
                edits.Add(box);
            }
            top += 28;
        }

        /// <summary>
        /// A label, then a row of check boxes under it, one for each field.
        /// </summary>
        protected void AddChecks(string label, string[] texts, string[] fields)
        {
            AddLabel(label, 300);
            top += 24;
            for (int i = 0; i < fields.Length; i++)
            {
                CheckBox box = new CheckBox();
                box.Name = fields[i];
                box.Text = texts[i];
                box.Location = new Point(15 + i * 60, top);
                box.Size = new Size(58, 20);
                this.Controls.Add(box);
                edits.Add(box);
            }
            top += 30;
        }

        protected void AddButtons()
        {
            Button ok = new Button();
            ok.Name = "btn_OK";
            ok.Text = "确定";
            ok.Location = new Point(260, top + 10);
            ok.Click += new EventHandler(this.btn_OK_Click);
            Button cancel = new Button();
            cancel.Name = "btn_Cancel";
            cancel.Text = "取消";
            cancel.Location = new Point(360, top + 10);
            cancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.ClientSize = new Size(500, top + 50);
        }

        /// <summary>
        /// Shows the target's fields in the given boxes.
        /// </summary>
        protected static void LoadFields(object target, IEnumerable<Control> controls)
        {
            foreach (Control c in controls)
            {
                object value = target.GetType().GetField(c.Name).GetValue(target);
                if (c is CheckBox)
                    ((CheckBox)c).Checked = (bool)value;
                else
                    c.Text = (string)value;
            }
        }

        /// <summary>
        /// Writes the given boxes into the target's fields; a struct is written in its boxed copy.
        /// </summary>
        protected static void StoreFields(object target, IEnumerable<Control> controls)
        {
            foreach (Control c in controls)
            {
                object value = c is CheckBox ? (object)((CheckBox)c).Checked : c.Text.Trim();
                target.GetType().GetField(c.Name).SetValue(target, value);
            }
        }

        protected virtual void Save()
        {
            StoreFields(shape, edits);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Save();
            this.DialogResult = DialogResult.OK;
        }
    }
}
