/*
 * Builds the switch settings window on ConfigForm's rows: a VLAN picker with an add button, boxes
 * for one VLAN's number, address, mask, gateway and ports, and the trunk port checks. The VLAN
 * array and count are copied from the shape. Picking another VLAN stores the boxes into the copy
 * and loads the next entry. Only Save, run by OK, puts the copy and the trunk boxes back on the
 * shape, and the constructor ends in ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// Switch settings: each VLAN (number, address, mask, gateway and its ports), adding a VLAN,
    /// and the trunk ports. The VLANs are edited in a copy that OK writes back. It opens itself
    /// as a dialog.
    /// </summary>
    public class ExchangeConfig : ConfigForm
    {
        private static readonly string[] ports = { "E0/1", "E0/2", "E0/3", "E0/4", "E0/5", "E0/6", "E0/7", "E0/8" };
        private ShapeBase.vlan[] vlans;
        private int vlannum;
        /// <summary>
        /// 1-based index of the VLAN the boxes show; the combo box's index 0 stands for VLAN 1.
        /// </summary>
        private int current = 1;
        private List<Control> vlanEdits;
        private List<Control> trunkEdits;
        private ComboBox cbx_vlan;

        public ExchangeConfig(ShapeBase shape) : base(shape, "交换机设置")
        {
            vlans = (ShapeBase.vlan[])shape.vlans.Clone();
            vlannum = shape.vlannum;

            AddLabel("VLAN：", 95);
            cbx_vlan = new ComboBox();
            cbx_vlan.Name = "cbx_vlan";
            cbx_vlan.DropDownStyle = ComboBoxStyle.DropDownList;
            cbx_vlan.Location = new Point(115, 15);
            cbx_vlan.Size = new Size(100, 20);
            for (int i = 1; i <= vlannum; i++)
                cbx_vlan.Items.Add(i);
            Button btn_add = new Button();
            btn_add.Name = "btn_AddVlan";
            btn_add.Text = "添加VLAN";
            btn_add.Location = new Point(225, 14);
            btn_add.Click += new EventHandler(this.btn_AddVlan_Click);
            this.Controls.Add(cbx_vlan);
            this.Controls.Add(btn_add);
            top += 28;

            AddRow("VLAN号：", "NO");
            AddRow("网络地址：", Octets("net"));
            AddRow("子网掩码：", Octets("sub"));
            AddRow("网关：", Octets("gate"));
            AddChecks("所属端口：", ports, new string[] { "e01", "e02", "e03", "e04", "e05", "e06", "e07", "e08" });
            // Copied before the trunk row is added, so it holds only the 21 VLAN controls: the NO
            // box, twelve octet boxes and eight port checks.
            vlanEdits = new List<Control>(edits);
            AddChecks("Trunk端口：", ports, new string[] { "trunk1", "trunk2", "trunk3", "trunk4", "trunk5", "trunk6", "trunk7", "trunk8" });
            trunkEdits = edits.GetRange(vlanEdits.Count, edits.Count - vlanEdits.Count);
            AddButtons();

            LoadFields(shape, trunkEdits);
            LoadFields(vlans[current], vlanEdits);
            cbx_vlan.SelectedIndex = current - 1;
            cbx_vlan.SelectedIndexChanged += new EventHandler(this.cbx_vlan_SelectedIndexChanged);
            ShowDialog();
        }

        private void StoreVlan()
        {
            // StoreFields sets fields by reflection on an object, so passing vlans[current]
            // directly would change a throwaway boxed copy; the box is kept and unboxed back into
            // the array.
            object boxed = vlans[current];
            StoreFields(boxed, vlanEdits);
            vlans[current] = (ShapeBase.vlan)boxed;
        }

        private void cbx_vlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The boxes go into the VLAN being left before current moves, then the picked VLAN is
            // loaded.
            StoreVlan();
            current = cbx_vlan.SelectedIndex + 1;
            LoadFields(vlans[current], vlanEdits);
        }

        private void btn_AddVlan_Click(object sender, EventArgs e)
        {
            // Ping copies at most eight VLANs of a switch.
            if (vlannum >= 8)
            {
                MessageBox.Show("最多只能有8个VLAN");
                return;
            }
            // Example: with vlannum 1 this makes VLAN 2 with NO "2", adds item 2 and selects index
            // 1, which fires the change handler, storing VLAN 1's boxes and loading VLAN 2.
            vlannum++;
            vlans[vlannum].NO = vlannum.ToString();
            cbx_vlan.Items.Add(vlannum);
            cbx_vlan.SelectedIndex = vlannum - 1;
        }

        protected override void Save()
        {
            // StoreVlan runs first so edits to the VLAN still on screen reach the copy before it
            // replaces the shape's array.
            StoreVlan();
            StoreFields(shape, trunkEdits);
            shape.vlans = vlans;
            shape.vlannum = vlannum;
        }
    }
}
