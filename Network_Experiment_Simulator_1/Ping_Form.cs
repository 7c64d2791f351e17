/*
 * Turns the PCs, routers and switches drawn on a NetronLight graph control into a Ping.net_struct
 * model, then tests whether a source device and port can reach a destination device and port. The
 * three-argument constructor makes two passes over Shapes. The first stores one item per device in
 * Shapes order, with its addresses, VLANs or static routes and one edge per connected local port.
 * The second fills each edge with the far device's index and port. findPosByName maps a lowercase
 * name to that index, and the test button checks the inputs, looks up both names and shows the
 * boolean result of net.path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Ping;



namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// Dialog that holds the network model built from a graph control. Indexes into net.net_structt
    /// and into graphControl2.Shapes are used as the same thing throughout. That holds while every
    /// shape is a PC, router or switch, since the first pass adds one item for each shape of those
    /// kinds and none for any other kind.
    /// </summary>
    public class Ping_Form : System.Windows.Forms.Form
    {
        #region 添加部分

        #region "结构定义"


        /// <summary>
        /// Model filled by the three-argument constructor. net_structt holds the device items, and
        /// net_len is both the count stored so far and the slot the next device goes into.
        /// button1_Click passes indexes into this array to path.
        /// </summary>
        private Ping.net_struct net;
        /// <summary>
        /// Set to 1 by the source PC radio button and to 2 by the source Router radio button. These
        /// are the same codes the model stores in device_ty for PCs and routers.
        /// </summary>
        private int source_type;
        /// <summary>
        /// Same codes for the destination side, set by the two destination radio buttons.
        /// </summary>
        private int des_type;


        /// <summary>
        /// Returns the index in net.net_structt of the device whose stored name equals name after
        /// lowercasing, or -1 when no device matches. Stored names are already trimmed and
        /// lowercased, but name is only lowercased here, so callers trim it first. The lookup reads
        /// the items built by the first constructor pass, so it must not run before that pass has
        /// finished.
        /// </summary>
        private int findPosByName(string name)
        {
            int name_pos = -1;
            // Bounded by Shapes.Count rather than net_len. The two agree when every shape produced
            // an item.
            for (int i = 0; i < graphControl2.Shapes.Count; i++)
            {
                string item_name = net.net_structt[i].d.dname;
                if (name.ToLower().Equals(item_name))
                {
                    // The loop has no break, so when two devices share a name the later index
                    // wins. For example, with items named pc1 at 0 and at 3, the result is 3.
                    name_pos = i;
                }
            }
            return name_pos;
        }


        /// <summary>
        /// Designer constructor that creates only the controls. net and graphControl2 stay null
        /// here, so the lookup and the test need the three-argument constructor.
        /// </summary>
        public Ping_Form()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        //用户选择的源名字,这样用户就不需要在源名字这个地方再填一遍了
        public Ping_Form(NetronLight.GraphControl gc, string source_name, int source_type)
        {

            // Stored before anything reads Shapes. The constructor parameter source_type hides the
            // field of the same name; that field is set only through the radio-button handlers.
            this.graphControl2 = gc;
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            
            // A new model for each dialog, so nothing from an earlier dialog carries over into
            // this one.
            this.net = new Ping.net_struct();

            //先将所有的点都放到结点数组中
            for (int i = 0; i < this.graphControl2.Shapes.Count; i++)
            {

                // First pass. The shape's kind picks the device class and its device_ty code: 1
                // for a PC, 3 for a switch and 2 for a router. A shape of any other kind is
                // skipped and adds no item.
                if (this.graphControl2.Shapes[i].type == NetronLight.ShapeBase.what.PC)
                {

                    Ping.pcc device = new Ping.pcc();
                    // Code 1 is what the second pass checks when it gives any link ending on this
                    // device the far port 0.
                    device.device_ty = 1;//PC
                    // Names are trimmed and lowercased once here. This stored form is what
                    // findPosByName compares against.
                    device.dname = this.graphControl2.Shapes[i].Text.Trim().ToLower();

                    device.Default_Gateway = new int[4];

                    // Each octet comes from a separate string on the shape, and null or empty
                    // reads as 0, so a PC with no gateway gets 0.0.0.0. Text that int.Parse cannot
                    // read throws, and the exception leaves the constructor. There is no range
                    // check, so 300 is stored as 300.
                    device.Default_Gateway[0] = int.Parse((this.graphControl2.Shapes[i].gateway1 != null && !this.graphControl2.Shapes[i].gateway1.Equals("")) ? this.graphControl2.Shapes[i].gateway1 : "0");
                    device.Default_Gateway[1] = int.Parse((this.graphControl2.Shapes[i].gateway2 != null && !this.graphControl2.Shapes[i].gateway2.Equals("")) ? this.graphControl2.Shapes[i].gateway2 : "0");
                    device.Default_Gateway[2] = int.Parse((this.graphControl2.Shapes[i].gateway3 != null && !this.graphControl2.Shapes[i].gateway3.Equals("")) ? this.graphControl2.Shapes[i].gateway3 : "0");
                    device.Default_Gateway[3] = int.Parse((this.graphControl2.Shapes[i].gateway4 != null && !this.graphControl2.Shapes[i].gateway4.Equals("")) ? this.graphControl2.Shapes[i].gateway4 : "0");



                    // A PC has a single interface. It holds the PC's address and mask, both read
                    // with the same rule that null or empty means 0.
                    device.inf = new Ping.interfacee();
                    device.inf.ip = new int[4];
                    device.inf.ip[0] = int.Parse((this.graphControl2.Shapes[i].ipaddress1 != null && !this.graphControl2.Shapes[i].ipaddress1.Equals("")) ? this.graphControl2.Shapes[i].ipaddress1 : "0");
                    device.inf.ip[1] = int.Parse((this.graphControl2.Shapes[i].ipaddress2 != null && !this.graphControl2.Shapes[i].ipaddress2.Equals("")) ? this.graphControl2.Shapes[i].ipaddress2 : "0");
                    device.inf.ip[2] = int.Parse((this.graphControl2.Shapes[i].ipaddress3 != null && !this.graphControl2.Shapes[i].ipaddress3.Equals("")) ? this.graphControl2.Shapes[i].ipaddress3 : "0");
                    device.inf.ip[3] = int.Parse((this.graphControl2.Shapes[i].ipaddress4 != null && !this.graphControl2.Shapes[i].ipaddress4.Equals("")) ? this.graphControl2.Shapes[i].ipaddress4 : "0");

                    device.inf.subnet_mask = new int[4];
                    device.inf.subnet_mask[0] = int.Parse((this.graphControl2.Shapes[i].submask1 != null && !this.graphControl2.Shapes[i].submask1.Equals("")) ? this.graphControl2.Shapes[i].submask1 : "0");
                    device.inf.subnet_mask[1] = int.Parse((this.graphControl2.Shapes[i].submask2 != null && !this.graphControl2.Shapes[i].submask2.Equals("")) ? this.graphControl2.Shapes[i].submask2 : "0");
                    device.inf.subnet_mask[2] = int.Parse((this.graphControl2.Shapes[i].submask3 != null && !this.graphControl2.Shapes[i].submask3.Equals("")) ? this.graphControl2.Shapes[i].submask3 : "0");
                    device.inf.subnet_mask[3] = int.Parse((this.graphControl2.Shapes[i].submask4 != null && !this.graphControl2.Shapes[i].submask4.Equals("")) ? this.graphControl2.Shapes[i].submask4 : "0");

                    // The item goes into slot net_len, the next free one. That slot number is the
                    // index findPosByName later returns for this device's name.
                    this.net.net_structt[this.net.net_len] = new Ping.item();
                    this.net.net_structt[this.net.net_len].d = device;

                    // A PC gets at most one edge. When something is attached, an edge with local
                    // port 0 becomes the head of its list. The far end of that edge is filled in
                    // only by the second pass.
                    if (!this.graphControl2.Shapes[i].GetAttachNamePC().Equals("") && this.graphControl2.Shapes[i].GetAttachNamePC() != null)
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 0;

                        this.net.net_structt[this.net.net_len].adj = ee;

                    }
                    // Advanced only after the item and its edges are complete, for every device
                    // kind, so the slots stay consecutive.
                    this.net.net_len++;

                }
                else if (this.graphControl2.Shapes[i].type == NetronLight.ShapeBase.what.EXCH)
                {
                    // Tail of this switch's edge list while it is being built. Null means no edge
                    // exists yet, so the next edge becomes the head.
                    Ping.edgee adj = null;
                    //switch的数组申请放在代码的最后


                    Ping.Switchh device = new Ping.Switchh();
                    // Code 3 marks a switch. The second pass turns a connector name on a far
                    // switch into a port index because of this code.
                    device.device_ty = 3; //switch
                    device.dname = this.graphControl2.Shapes[i].Text.Trim().ToLower();

                    // Eight ports, with index 0 to 7 standing for e01 to e08. Each port takes its
                    // trunk flag from the matching trunk1 to trunk8 on the shape.
                    device.p = new Ping.portt[8];
                    device.p[0] = new Ping.portt();
                    device.p[0].is_trunk = this.graphControl2.Shapes[i].trunk1;

                    device.p[1] = new Ping.portt();
                    device.p[1].is_trunk = this.graphControl2.Shapes[i].trunk2;

                    device.p[2] = new Ping.portt();
                    device.p[2].is_trunk = this.graphControl2.Shapes[i].trunk3;

                    device.p[3] = new Ping.portt();
                    device.p[3].is_trunk = this.graphControl2.Shapes[i].trunk4;

                    device.p[4] = new Ping.portt();
                    device.p[4].is_trunk = this.graphControl2.Shapes[i].trunk5;

                    device.p[5] = new Ping.portt();
                    device.p[5].is_trunk = this.graphControl2.Shapes[i].trunk6;

                    device.p[6] = new Ping.portt();
                    device.p[6].is_trunk = this.graphControl2.Shapes[i].trunk7;

                    device.p[7] = new Ping.portt();
                    device.p[7].is_trunk = this.graphControl2.Shapes[i].trunk8;


                    // Counts port assignments across all VLANs read so far, not distinct ports.
                    int ok_count = 0;
                    // VLANs on the shape are numbered from 1 to vlannum, and slot 0 of vlans is
                    // not read. When a port is flagged in more than one VLAN, the later VLAN's
                    // number overwrites the earlier one.
                    for (int j = 1; j <= this.graphControl2.Shapes[i].vlannum; j++)
                    {

                        NetronLight.ShapeBase.vlan temp = this.graphControl2.Shapes[i].vlans[j];

                        // Each flag from e01 to e08 marks one port as a member, and that port
                        // records this VLAN's NO. A port flagged in no VLAN keeps the vlan value
                        // that portt starts with.
                        if (temp.e01)
                        {
                            device.p[0].vlan = temp.NO;
                            ok_count++;
                        }

                        if (temp.e02)
                        {
                            device.p[1].vlan = temp.NO;
                            ok_count++;

                        }

                        if (temp.e03)
                        {
                            device.p[2].vlan = temp.NO;
                            ok_count++;
                        }

                        if (temp.e04)
                        {
                            device.p[3].vlan = temp.NO;
                            ok_count++;
                        }


                        if (temp.e05)
                        {
                            device.p[4].vlan = temp.NO;
                            ok_count++;
                        }

                        if (temp.e06)
                        {
                            device.p[5].vlan = temp.NO;
                            ok_count++;
                        }

                        if (temp.e07)
                        {
                            device.p[6].vlan = temp.NO;
                            ok_count++;

                        }

                        if (temp.e08)
                        {
                            device.p[7].vlan = temp.NO;
                            ok_count++;

                        }


                        //前面的循环不是总会结束的，所以这里添加break
                        if (ok_count == 8)
                        {
                            // Stops once eight assignments have been counted. If VLAN 1 flags all
                            // eight ports, ok_count is 8 after j = 1, and later VLANs are not read
                            // for membership. If VLAN 1 flags 5 ports and VLAN 2 flags 4, the
                            // count goes 5 then 9, never equals 8, and the loop ends at vlannum.
                            break;

                        }
                    }

                    // Room for eight VLAN entries: slot k - 1 holds shape VLAN k, and slots past
                    // vlannum stay null. This loop has no early exit, so every VLAN up to vlannum
                    // is stored even when the membership loop above broke.
                    device.v = new Ping.Vlann[8];
                    for (int k = 1; k <= this.graphControl2.Shapes[i].vlannum; k++)
                    {
                        device.v[k - 1] = new Ping.Vlann();
                        // id is the VLAN number NO, the same value written into the member ports
                        // above, so a port's vlan can be matched to an entry in v.
                        device.v[k - 1].id = this.graphControl2.Shapes[i].vlans[k].NO;

                        device.v[k - 1].ip = new int[4];
                        device.v[k - 1].ip[0] = int.Parse((this.graphControl2.Shapes[i].vlans[k].net1 != null && !this.graphControl2.Shapes[i].vlans[k].net1.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].net1 : "0");
                        device.v[k - 1].ip[1] = int.Parse((this.graphControl2.Shapes[i].vlans[k].net2 != null && !this.graphControl2.Shapes[i].vlans[k].net2.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].net2 : "0");
                        device.v[k - 1].ip[2] = int.Parse((this.graphControl2.Shapes[i].vlans[k].net3 != null && !this.graphControl2.Shapes[i].vlans[k].net3.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].net3 : "0");
                        device.v[k - 1].ip[3] = int.Parse((this.graphControl2.Shapes[i].vlans[k].net4 != null && !this.graphControl2.Shapes[i].vlans[k].net4.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].net4 : "0");

                        device.v[k - 1].Subnet_Mask = new int[4];
                        device.v[k - 1].Subnet_Mask[0] = int.Parse((this.graphControl2.Shapes[i].vlans[k].sub1 != null && !this.graphControl2.Shapes[i].vlans[k].sub1.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].sub1 : "0");
                        device.v[k - 1].Subnet_Mask[1] = int.Parse((this.graphControl2.Shapes[i].vlans[k].sub2 != null && !this.graphControl2.Shapes[i].vlans[k].sub2.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].sub2 : "0");
                        device.v[k - 1].Subnet_Mask[2] = int.Parse((this.graphControl2.Shapes[i].vlans[k].sub3 != null && !this.graphControl2.Shapes[i].vlans[k].sub3.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].sub3 : "0");
                        device.v[k - 1].Subnet_Mask[3] = int.Parse((this.graphControl2.Shapes[i].vlans[k].sub4 != null && !this.graphControl2.Shapes[i].vlans[k].sub4.Equals("")) ? this.graphControl2.Shapes[i].vlans[k].sub4 : "0");

                        if (device.v[k - 1].ip[0] != 192 || device.v[k - 1].ip[1] != 168 ||
                            device.v[k - 1].ip[2] != 0 || device.v[k - 1].ip[3] != 100)
                        {
                            device.v[k - 1].default_conf = false;
                        }

                    }


                    // Stored once the ports and VLANs are ready. Edges are then attached below in
                    // port order.
                    this.net.net_structt[this.net.net_len] = new Ping.item();
                    this.net.net_structt[this.net.net_len].d = device;


                    // One check per port, from e01 to e08, and each connected port adds an edge
                    // whose p1 is that port's index 0 to 7. The second pass relies on this exact
                    // order and on the same ports being skipped.
                    if (!this.graphControl2.Shapes[i].GetAttachNamee01().Equals("") && this.graphControl2.Shapes[i].GetAttachNamee01() != null)
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 0;
                        this.net.net_structt[this.net.net_len].adj = ee;
                        adj = ee;

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNamee02() != null && !this.graphControl2.Shapes[i].GetAttachNamee02().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        // e02 is port index 1. The same pattern continues up to e08 with index 7.
                        ee.p1 = 1;

                        // Appends at the tail. If only the ports at indexes 1 and 4 are connected,
                        // the p1 = 1 edge becomes the head and the p1 = 4 edge becomes its next.
                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            // The new edge is linked first and the tail is moved after, so the
                            // list keeps port order.
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNamee03() != null && !this.graphControl2.Shapes[i].GetAttachNamee03().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 2;
                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNamee04() != null && !this.graphControl2.Shapes[i].GetAttachNamee04().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 3;

                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNamee05() != null && !this.graphControl2.Shapes[i].GetAttachNamee05().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 4;

                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNamee06() != null && !this.graphControl2.Shapes[i].GetAttachNamee06().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 5;

                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNamee07() != null && !this.graphControl2.Shapes[i].GetAttachNamee07().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 6;

                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNamee08() != null && !this.graphControl2.Shapes[i].GetAttachNamee08().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 7;

                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }
                    // Incremented even when no port is connected. Such a switch has a null adj,
                    // and the second pass leaves it alone.
                    this.net.net_len++;

                }
                else if (this.graphControl2.Shapes[i].type == NetronLight.ShapeBase.what.ROU)//router
                {
                    // Tail pointer for the router's edge list, used the same way as for switches.
                    Ping.edgee adj = null;


                    Ping.router device = new Ping.router();
                    // Code 2 marks a router. The second pass maps a connector name on a far router
                    // to a number from 0 to 3 because of this code.
                    device.device_ty = 2;//router
                    device.dname = this.graphControl2.Shapes[i].Text.Trim().ToLower();

                    // Four interfaces in a fixed order: index 0 is E0, 1 is E1, 2 is S0 and 3 is
                    // S1. Edge p1 values, the router connector mapping in the second pass and the
                    // port number the user types all refer to this order.
                    device.inf = new Ping.interfacee[4];
                    device.inf[0] = new Ping.interfacee();
                    device.inf[0].ip = new int[4];
                    device.inf[0].subnet_mask = new int[4];
                    device.inf[1] = new Ping.interfacee();
                    device.inf[1].ip = new int[4];
                    device.inf[1].subnet_mask = new int[4];
                    device.inf[2] = new Ping.interfacee();
                    device.inf[2].ip = new int[4];
                    device.inf[2].subnet_mask = new int[4];
                    device.inf[3] = new Ping.interfacee();
                    device.inf[3].ip = new int[4];
                    device.inf[3].subnet_mask = new int[4];


                    // The id names each interface. Its address comes from the matching e0, e1, s0
                    // or s1 fields on the shape, with an empty part read as 0.
                    device.inf[0].id = "E0";
                    device.inf[0].ip[0] = int.Parse((this.graphControl2.Shapes[i].e0ip1 != null && !this.graphControl2.Shapes[i].e0ip1.Equals("")) ? this.graphControl2.Shapes[i].e0ip1 : "0");
                    device.inf[0].ip[1] = int.Parse((this.graphControl2.Shapes[i].e0ip2 != null && !this.graphControl2.Shapes[i].e0ip2.Equals("")) ? this.graphControl2.Shapes[i].e0ip2 : "0");
                    device.inf[0].ip[2] = int.Parse((this.graphControl2.Shapes[i].e0ip3 != null && !this.graphControl2.Shapes[i].e0ip3.Equals("")) ? this.graphControl2.Shapes[i].e0ip3 : "0");
                    device.inf[0].ip[3] = int.Parse((this.graphControl2.Shapes[i].e0ip4 != null && !this.graphControl2.Shapes[i].e0ip4.Equals("")) ? this.graphControl2.Shapes[i].e0ip4 : "0");

                    device.inf[1].id = "E1";
                    device.inf[1].ip[0] = int.Parse((this.graphControl2.Shapes[i].e1ip1 != null && !this.graphControl2.Shapes[i].e1ip1.Equals("")) ? this.graphControl2.Shapes[i].e1ip1 : "0");
                    device.inf[1].ip[1] = int.Parse((this.graphControl2.Shapes[i].e1ip2 != null && !this.graphControl2.Shapes[i].e1ip2.Equals("")) ? this.graphControl2.Shapes[i].e1ip2 : "0");
                    device.inf[1].ip[2] = int.Parse((this.graphControl2.Shapes[i].e1ip3 != null && !this.graphControl2.Shapes[i].e1ip3.Equals("")) ? this.graphControl2.Shapes[i].e1ip3 : "0");
                    device.inf[1].ip[3] = int.Parse((this.graphControl2.Shapes[i].e1ip4 != null && !this.graphControl2.Shapes[i].e1ip4.Equals("")) ? this.graphControl2.Shapes[i].e1ip4 : "0");

                    device.inf[2].id = "S0";
                    device.inf[2].ip[0] = int.Parse((this.graphControl2.Shapes[i].s0ip1 != null && !this.graphControl2.Shapes[i].s0ip1.Equals("")) ? this.graphControl2.Shapes[i].s0ip1 : "0");
                    device.inf[2].ip[1] = int.Parse((this.graphControl2.Shapes[i].s0ip2 != null && !this.graphControl2.Shapes[i].s0ip2.Equals("")) ? this.graphControl2.Shapes[i].s0ip2 : "0");
                    device.inf[2].ip[2] = int.Parse((this.graphControl2.Shapes[i].s0ip3 != null && !this.graphControl2.Shapes[i].s0ip3.Equals("")) ? this.graphControl2.Shapes[i].s0ip3 : "0");
                    device.inf[2].ip[3] = int.Parse((this.graphControl2.Shapes[i].s0ip4 != null && !this.graphControl2.Shapes[i].s0ip4.Equals("")) ? this.graphControl2.Shapes[i].s0ip4 : "0");

                    device.inf[3].id = "S1";
                    device.inf[3].ip[0] = int.Parse((this.graphControl2.Shapes[i].s1ip1 != null && !this.graphControl2.Shapes[i].s1ip1.Equals("")) ? this.graphControl2.Shapes[i].s1ip1 : "0");
                    device.inf[3].ip[1] = int.Parse((this.graphControl2.Shapes[i].s1ip2 != null && !this.graphControl2.Shapes[i].s1ip2.Equals("")) ? this.graphControl2.Shapes[i].s1ip2 : "0");
                    device.inf[3].ip[2] = int.Parse((this.graphControl2.Shapes[i].s1ip3 != null && !this.graphControl2.Shapes[i].s1ip3.Equals("")) ? this.graphControl2.Shapes[i].s1ip3 : "0");
                    device.inf[3].ip[3] = int.Parse((this.graphControl2.Shapes[i].s1ip4 != null && !this.graphControl2.Shapes[i].s1ip4.Equals("")) ? this.graphControl2.Shapes[i].s1ip4 : "0");

                    // Masks are read separately from addresses but land in the same interface, so
                    // inf[n] ends up with both the address and the mask of interface n.
                    device.inf[0].subnet_mask[0] = int.Parse((this.graphControl2.Shapes[i].e0sub1 != null && !this.graphControl2.Shapes[i].e0sub1.Equals("")) ? this.graphControl2.Shapes[i].e0sub1 : "0");
                    device.inf[0].subnet_mask[1] = int.Parse((this.graphControl2.Shapes[i].e0sub2 != null && !this.graphControl2.Shapes[i].e0sub2.Equals("")) ? this.graphControl2.Shapes[i].e0sub2 : "0");
                    device.inf[0].subnet_mask[2] = int.Parse((this.graphControl2.Shapes[i].e0sub3 != null && !this.graphControl2.Shapes[i].e0sub3.Equals("")) ? this.graphControl2.Shapes[i].e0sub3 : "0");
                    device.inf[0].subnet_mask[3] = int.Parse((this.graphControl2.Shapes[i].e0sub4 != null && !this.graphControl2.Shapes[i].e0sub4.Equals("")) ? this.graphControl2.Shapes[i].e0sub4 : "0");

                    device.inf[1].subnet_mask[0] = int.Parse((this.graphControl2.Shapes[i].e1sub1 != null && !this.graphControl2.Shapes[i].e1sub1.Equals("")) ? this.graphControl2.Shapes[i].e1sub1 : "0");
                    device.inf[1].subnet_mask[1] = int.Parse((this.graphControl2.Shapes[i].e1sub2 != null && !this.graphControl2.Shapes[i].e1sub2.Equals("")) ? this.graphControl2.Shapes[i].e1sub2 : "0");
                    device.inf[1].subnet_mask[2] = int.Parse((this.graphControl2.Shapes[i].e1sub3 != null && !this.graphControl2.Shapes[i].e1sub3.Equals("")) ? this.graphControl2.Shapes[i].e1sub3 : "0");
                    device.inf[1].subnet_mask[3] = int.Parse((this.graphControl2.Shapes[i].e1sub4 != null && !this.graphControl2.Shapes[i].e1sub4.Equals("")) ? this.graphControl2.Shapes[i].e1sub4 : "0");

                    device.inf[2].subnet_mask[0] = int.Parse((this.graphControl2.Shapes[i].s0sub1 != null && !this.graphControl2.Shapes[i].s0sub1.Equals("")) ? this.graphControl2.Shapes[i].s0sub1 : "0");
                    device.inf[2].subnet_mask[1] = int.Parse((this.graphControl2.Shapes[i].s0sub2 != null && !this.graphControl2.Shapes[i].s0sub2.Equals("")) ? this.graphControl2.Shapes[i].s0sub2 : "0");
                    device.inf[2].subnet_mask[2] = int.Parse((this.graphControl2.Shapes[i].s0sub3 != null && !this.graphControl2.Shapes[i].s0sub3.Equals("")) ? this.graphControl2.Shapes[i].s0sub3 : "0");
                    device.inf[2].subnet_mask[3] = int.Parse((this.graphControl2.Shapes[i].s0sub4 != null && !this.graphControl2.Shapes[i].s0sub4.Equals("")) ? this.graphControl2.Shapes[i].s0sub4 : "0");

                    device.inf[3].subnet_mask[0] = int.Parse((this.graphControl2.Shapes[i].s1sub1 != null && !this.graphControl2.Shapes[i].s1sub1.Equals("")) ? this.graphControl2.Shapes[i].s1sub1 : "0");
                    device.inf[3].subnet_mask[1] = int.Parse((this.graphControl2.Shapes[i].s1sub2 != null && !this.graphControl2.Shapes[i].s1sub2.Equals("")) ? this.graphControl2.Shapes[i].s1sub2 : "0");
                    device.inf[3].subnet_mask[2] = int.Parse((this.graphControl2.Shapes[i].s1sub3 != null && !this.graphControl2.Shapes[i].s1sub3.Equals("")) ? this.graphControl2.Shapes[i].s1sub3 : "0");
                    device.inf[3].subnet_mask[3] = int.Parse((this.graphControl2.Shapes[i].s1sub4 != null && !this.graphControl2.Shapes[i].s1sub4.Equals("")) ? this.graphControl2.Shapes[i].s1sub4 : "0");

                    // Room for 100 static routes. Only slots 0 to statnum - 1 are created and the
                    // rest stay null, so len_router_item is the count to read up to.
                    device.router_table = new Ping.router_item[100];

                    device.len_router_item = this.graphControl2.Shapes[i].statnum;
                    // Routes on the shape are numbered from 1 to statnum and go into slots 0 to
                    // statnum - 1. A statnum of 0 leaves the table with no entries.
                    for (int j = 1; j <= this.graphControl2.Shapes[i].statnum; j++)
                    {

                        device.router_table[j - 1] = new Ping.router_item();
                        device.router_table[j - 1].target_net = new int[4];

                        device.router_table[j - 1].target_net[0] = int.Parse((this.graphControl2.Shapes[i].statitems[j].net1 != null && !this.graphControl2.Shapes[i].statitems[j].net1.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].net1 : "0");
                        device.router_table[j - 1].target_net[1] = int.Parse((this.graphControl2.Shapes[i].statitems[j].net2 != null && !this.graphControl2.Shapes[i].statitems[j].net2.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].net2 : "0");
                        device.router_table[j - 1].target_net[2] = int.Parse((this.graphControl2.Shapes[i].statitems[j].net3 != null && !this.graphControl2.Shapes[i].statitems[j].net3.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].net3 : "0");
                        device.router_table[j - 1].target_net[3] = int.Parse((this.graphControl2.Shapes[i].statitems[j].net4 != null && !this.graphControl2.Shapes[i].statitems[j].net4.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].net4 : "0");


                        device.router_table[j - 1].subnet_mask = new int[4];
                        device.router_table[j - 1].subnet_mask[0] = int.Parse((this.graphControl2.Shapes[i].statitems[j].sub1 != null && !this.graphControl2.Shapes[i].statitems[j].sub1.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].sub1 : "0");
                        device.router_table[j - 1].subnet_mask[1] = int.Parse((this.graphControl2.Shapes[i].statitems[j].sub2 != null && !this.graphControl2.Shapes[i].statitems[j].sub2.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].sub2 : "0");
                        device.router_table[j - 1].subnet_mask[2] = int.Parse((this.graphControl2.Shapes[i].statitems[j].sub3 != null && !this.graphControl2.Shapes[i].statitems[j].sub3.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].sub3 : "0");
                        device.router_table[j - 1].subnet_mask[3] = int.Parse((this.graphControl2.Shapes[i].statitems[j].sub4 != null && !this.graphControl2.Shapes[i].statitems[j].sub4.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].sub4 : "0");

                        device.router_table[j - 1].next_router = new int[4];
                        device.router_table[j - 1].next_router[0] = int.Parse((this.graphControl2.Shapes[i].statitems[j].next1 != null && !this.graphControl2.Shapes[i].statitems[j].next1.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].next1 : "0");
                        device.router_table[j - 1].next_router[1] = int.Parse((this.graphControl2.Shapes[i].statitems[j].next2 != null && !this.graphControl2.Shapes[i].statitems[j].next2.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].next2 : "0");
                        device.router_table[j - 1].next_router[2] = int.Parse((this.graphControl2.Shapes[i].statitems[j].next3 != null && !this.graphControl2.Shapes[i].statitems[j].next3.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].next3 : "0");
                        device.router_table[j - 1].next_router[3] = int.Parse((this.graphControl2.Shapes[i].statitems[j].next4 != null && !this.graphControl2.Shapes[i].statitems[j].next4.Equals("")) ? this.graphControl2.Shapes[i].statitems[j].next4 : "0");

                        // transport is copied unchanged from the shape's door value.
                        device.router_table[j - 1].transport = this.graphControl2.Shapes[i].statitems[j].door;
                    }

                    // Stored at net_len like the other kinds. Edges for E0, E1, S0 and S1 follow,
                    // with p1 from 0 to 3.
                    this.net.net_structt[this.net.net_len] = new Ping.item();
                    this.net.net_structt[this.net.net_len].d = device;

                    // E0 is checked first, so when it is connected its edge becomes the head
                    // without any test of adj.
                    if (this.graphControl2.Shapes[i].GetAttachNamee0() != null && !this.graphControl2.Shapes[i].GetAttachNamee0().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 0;

                        this.net.net_structt[this.net.net_len].adj = ee;
                        adj = ee;

                    }


                    if (this.graphControl2.Shapes[i].GetAttachNamee1() != null && !this.graphControl2.Shapes[i].GetAttachNamee1().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 1;
                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNames0() != null && !this.graphControl2.Shapes[i].GetAttachNames0().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 2;

                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }

                    }

                    if (this.graphControl2.Shapes[i].GetAttachNames1() != null && !this.graphControl2.Shapes[i].GetAttachNames1().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 3;

                        // S1 is the last interface, so its edge is linked without moving adj,
                        // because nothing is appended after it.
                        if (adj == null)
                        {
                            this.net.net_structt[this.net.net_len].adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                        }

                    }

                    // Every router takes one slot whether or not it has links.
                    this.net.net_len++;

                }

            }

            //处理连接关系


            for (int i = 0; i < this.graphControl2.Shapes.Count; i++)
            {
                // Second pass. It reads item i for shape i, so it depends on the first pass having
                // stored one item per shape in the same order. Only edges change here; device data
                // stays as it was built.
                if (this.graphControl2.Shapes[i].type == NetronLight.ShapeBase.what.PC)
                {

                    // A PC with nothing attached has no edge and is skipped.
                    if (this.net.net_structt[i].adj != null)
                    {
                        string dest_name = this.graphControl2.Shapes[i].GetAttachNamePC();

                        // The name comes straight from the shape. findPosByName lowercases it but
                        // does not trim it.
                        int dest = findPosByName(dest_name);
                        // An unknown name shows a message and leaves the constructor at once.
                        // Edges of this shape and of all later shapes keep dest and p2 unset, and
                        // the source name below is not applied.
                        if (dest < 0)
                        {
                            MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamePC());
                            return;
                        }

                        string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamePC();
                        // The far port number is taken from the connector name: a PC's only port
                        // is 0, a router's E0, E1, S0, S1 are 0 to 3, and a switch's E0/n is n - 1.
                        int con = 0;
                        if (this.net.net_structt[dest].d.device_ty == 2)
                        {
                            // IndexOf gives -1 for a connector name outside the four, and that -1
                            // is stored as p2. For S0 it gives 2.
                            con = Array.IndexOf(new string[] { "E0", "E1", "S0", "S1" }, con_name);
                        }
                        else if (this.net.net_structt[dest].d.device_ty == 3)
                        {
                            // Everything after the first three characters of the connector name
                            // must be a number, or the conversion throws. For a connector named
                            // E0/3 this reads 3 and stores port 2.
                            con = Convert.ToInt32(con_name.Substring(3)) - 1;
                        }


                        // A PC's single edge is the head of its list, so dest and p2 go straight
                        // onto adj.
                        this.net.net_structt[i].adj.dest = dest;
                        this.net.net_structt[i].adj.p2 = con;

                    }


                }
                else if (this.graphControl2.Shapes[i].type == NetronLight.ShapeBase.what.ROU)
                {

                    // Same resolution for routers. The far port is mapped by the far device's
                    // type: a PC gives 0, a router connector name becomes 0 to 3, and a switch
                    // connector name becomes its numeric suffix minus 1.
                    if (this.net.net_structt[i].adj != null)
                    {
                        // Walks the router's edge list in step with its interfaces. It is null
                        // until the first connected interface is handled, and after that it points
                        // at the edge filled last.
                        Ping.edgee ptr = null;

                        // The checks run E0, E1, S0, S1, the order in which the first pass
                        // appended edges. So the k-th connected interface here fills the k-th edge
                        // in the list.
                        if (!this.graphControl2.Shapes[i].GetAttachNamee0().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee0();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee0());
                                return;
                            }


                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee0();
                            // Stays -1 when a router connector name is not one of E0, E1, S0,
                            // S1. That -1 is stored as p2.
                            int con = -1;

                            // The only port on a far PC is 0.
                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            // This is a separate if rather than an else-if. Because device_ty
                            // holds one value, a far PC still keeps 0.
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                // The switch has no default case, so any other name leaves con at
                                // -1.
                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                // Same rule as for a PC's link: a connector named E0/8 gives port
                                // 7.
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }


                            // E0 comes first, so its edge is the head of the list.
                            this.net.net_structt[i].adj.dest = dest;
                            this.net.net_structt[i].adj.p2 = con;

                            // ptr now marks the E0 edge, and the next connected interface fills
                            // ptr.next.
                            ptr = this.net.net_structt[i].adj;

                        }

                        // The same resolution repeats for E1, S0 and S1; only the attach and
                        // connector getters differ.
                        if (!this.graphControl2.Shapes[i].GetAttachNamee1().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee1();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee1());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee1();
                            int con = -1;


                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }


                            // When E0 was not connected, the E1 edge is the head. Otherwise it is
                            // the node after ptr.
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                // ptr.next exists because the first pass added an edge for this
                                // same connected interface right after the one ptr points to.
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }

                        // S0, the third interface. Its edge is the head only when neither E0 nor
                        // E1 is connected.
                        if (!this.graphControl2.Shapes[i].GetAttachNames0().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNames0();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNames0());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNames0();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }

                        // S1, the last interface. For example, with only E1 and S1 connected, E1
                        // fills the head and S1 fills head.next.
                        if (!this.graphControl2.Shapes[i].GetAttachNames1().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNames1();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNames1());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNames1();
                            int con = -1;


                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }


                    }


                }
                else if (this.graphControl2.Shapes[i].type == NetronLight.ShapeBase.what.EXCH)
                {

                    // A switch with no connected port has a null adj and is skipped.
                    if (this.net.net_structt[i].adj != null)
                    {
                        // Same tail walk as for routers, over up to eight edges in port order e01
                        // to e08.
                        Ping.edgee ptr = null;
                        // Port e01. For a far switch, the connector name gives the far port index.
                        // For a far router, it is matched against E0, E1, S0 and S1.
                        if (!this.graphControl2.Shapes[i].GetAttachNamee01().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee01();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee01());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee01();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }

                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }

                            // ptr is always null at this first check, so a connected e01 always
                            // fills the head.
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }

                        }

                        // Ports e02 to e08 repeat the same steps with their own getters. ptr
                        // carries over, so each port fills the edge after the one filled last.
                        if (!this.graphControl2.Shapes[i].GetAttachNamee02().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee02();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee02());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee02();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }

                        }

                        if (!this.graphControl2.Shapes[i].GetAttachNamee03().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee03();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee03());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee03();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }

                        if (!this.graphControl2.Shapes[i].GetAttachNamee04().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee04();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee04());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee04();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }

                        if (!this.graphControl2.Shapes[i].GetAttachNamee05().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee05();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee05());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee05();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }

                        if (!this.graphControl2.Shapes[i].GetAttachNamee06().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee06();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee06());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee06();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }

                        if (!this.graphControl2.Shapes[i].GetAttachNamee07().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee07();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee07());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee07();
                            int con = -1;

                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }

                        // e08, the last port. For example, with only e03 and e08 connected, e03
                        // fills the head and e08 fills head.next.
                        if (!this.graphControl2.Shapes[i].GetAttachNamee08().Equals(""))
                        {
                            string dest_name = this.graphControl2.Shapes[i].GetAttachNamee08();


                            int dest = findPosByName(dest_name);
                            if (dest < 0)
                            {
                                MessageBox.Show("未找到设备" + this.graphControl2.Shapes[i].GetAttachNamee08());
                                return;
                            }
                            string con_name = this.graphControl2.Shapes[i].GetAttachConnectorNamee08();
                            int con = -1;
                            if (this.net.net_structt[dest].d.device_ty == 1)
                            {
                                con = 0;
                            }
                            if (this.net.net_structt[dest].d.device_ty == 2)
                            {

                                switch (con_name)
                                {
                                    case "E0":
                                        con = 0;
                                        break;
                                    case "E1":
                                        con = 1;
                                        break;
                                    case "S0":
                                        con = 2;
                                        break;
                                    case "S1":
                                        con = 3;
                                        break;


                                }
                            }
                            else if (this.net.net_structt[dest].d.device_ty == 3)
                            {
                                con = Convert.ToInt32(con_name.Substring(3)) - 1;
                            }
                            if (ptr == null)
                            {
                                this.net.net_structt[i].adj.dest = dest;
                                this.net.net_structt[i].adj.p2 = con;
                                ptr = this.net.net_structt[i].adj;
                            }
                            else
                            {
                                ptr.next.dest = dest;
                                ptr.next.p2 = con;
                                ptr = ptr.next;
                            }
                        }
                    }
                }
            }

            // Prefills the source when the caller supplied a device name. An empty name leaves the
            // form as the designer built it, with both source radio buttons usable.
            if (!source_name.Equals(""))
            {
                // The name box is made read-only, so the test runs from the device the caller
                // chose.
                this.tbx_source.Text = source_name;
                this.tbx_source.ReadOnly = true;

                // This is the constructor argument, not the field. A value of 1 selects PC, and
                // any other value selects Router.
                if (source_type == 1)
                {//pc
                    // InitializeComponent already checks PC, so setting it again raises no
                    // CheckedChanged, and the port box keeps the designer's read-only 0. Disabling
                    // Router leaves PC as the only choice.
                    this.rbt_Source_Pc.Checked = true;
                    this.rbt_Source_Router.Enabled = false;

                }
                else
                {

                    // Checking Router unchecks PC in the same panel and raises
                    // rbt_Source_Router_CheckedChanged. That handler sets the source_type field to
                    // 2, empties the port box and makes it editable.
                    this.rbt_Source_Router.Checked = true;
                    this.rbt_Source_Pc.Enabled = false;

                }

                // ReadOnly now shows which source type was chosen: it is true for a PC, whose port
                // is fixed at 0.
                if(this.tbx_source_port.ReadOnly)
                {
                    // Gives TabIndex 1 to the first box the user still has to fill. That is the
                    // destination name when the source port is fixed, and the source port
                    // otherwise.
                    this.tbx_des.TabIndex = 1;
                }
                else
                {
                    this.tbx_source_port.TabIndex = 1;
                }

            }
        }
        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components that need disposing, and they are
            // released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //处理当click的时候开始测试
        private void button1_Click(object sender, System.EventArgs e)
        {
            //检查参数是否合法

            if (this.tbx_source.Text.Trim().Equals(""))
            {
                // The required boxes are checked in turn. The first empty one shows its message
                // and stops the test, so later boxes are not checked.
                MessageBox.Show("请输入起始设备名");
                return;
            }
            if (this.tbx_source_port.Text.Trim().Equals(""))
            {
                MessageBox.Show("请输入起始设备的端口号");
                return;
            }
            if (this.tbx_des.Text.Trim().Equals(""))
            {
                MessageBox.Show("请输入目的设备名");
                return;
            }
            if (this.tbx_des_port.Text.Trim().Equals(""))
            {
                MessageBox.Show("请输入目的设备的端口号");
                return;
            }

            //获得起始设备名和目的设备名


            string name_start = this.tbx_source.Text.Trim().ToLower();
            // Both names are trimmed and lowercased to match the stored form of device names.
            string name_des = this.tbx_des.Text.Trim().ToLower();


            // A name that is not found gives -1. A destination of -1 is never reached, but path
            // cannot start from -1, so an unknown source is reported here.
            int start_pos = findPosByName(name_start);
            int des_pos = findPosByName(name_des);
            if (start_pos < 0)
            {
                MessageBox.Show("未找到设备" + this.tbx_source.Text.Trim());
                return;
            }

            // The KeyPress handlers filter typed keys only, so pasted text is checked here too: a
            // port is one of the numbers 0 to 3.
            int start_port, des_port;
            if (!int.TryParse(this.tbx_source_port.Text.Trim(), out start_port) || !int.TryParse(this.tbx_des_port.Text.Trim(), out des_port)
                || start_port < 0 || start_port > 3 || des_port < 0 || des_port > 3)
            {
                MessageBox.Show("端口号只能是0,1,2,3");
                return;
            }
            //下面调用执行函数
            if (this.net.path(start_pos, start_port, des_pos, des_port))
            {
                // path gets both device indexes and both port numbers, each from 0 to 3. Its
                // boolean chooses which message goes into the read-only result box, replacing any
                // earlier result.
                this.result.Text = "能够通信";
            }
            else
            {
                this.result.Text = "不能够通信";
            
            }

        }

        #endregion
        #region 获得起始设备类型（PC || Router），以及端口
        /// <summary>
        /// Source PC chosen: a PC has only port 0, so the port box is set to 0 and locked. The
        /// handler also runs when the button is unchecked, and the Checked test makes that call do
        /// nothing.
        /// </summary>
        private void rbt_Source_Pc_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;

            if (rbt.Checked)
            {
                // Stores the PC code for the source side.
                this.source_type = 1;
                this.tbx_source_port.Text = "0";
                this.tbx_source_port.ReadOnly = true;

            }
        }

        /// <summary>
        /// Source Router chosen: the port box is cleared and unlocked. The user must then type 0 to
        /// 3, standing for E0, E1, S0 or S1, before the test accepts it.
        /// </summary>
        private void rbt_Source_Router_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;

            if (rbt.Checked)
            {
                this.source_type = 2;
                // Clearing the box means an untouched router port fails the empty-port check in
                // button1_Click.
                this.tbx_source_port.Text = "";
                this.tbx_source_port.ReadOnly = false;

            }
        }

        /// <summary>
        /// Destination version of the source PC handler: des_type becomes 1 and the port is fixed
        /// at 0.
        /// </summary>
        private void rbt_des_Pc_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked)
            {
                this.des_type = 1;
                this.tbx_des_port.Text = "0";
                this.tbx_des_port.ReadOnly = true;
            }
        }
        /// <summary>
        /// Destination version of the source Router handler: des_type becomes 2 and the port box is
        /// empty and editable.
        /// </summary>
        private void rbt_des_Router_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked)
            {
                this.des_type = 2;
                this.tbx_des_port.Text = "";
                this.tbx_des_port.ReadOnly = false;
            }
        }
        #endregion

        #region 处理端口只能为数字 的函数

        /// <summary>
        /// Accepts only numeric characters, Enter and Backspace. Setting Handled keeps any other
        /// key out of the text box.
        /// </summary>
        private void tbx_source_port_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // char.IsNumber accepts any Unicode numeric character, and nothing limits length, so
            // values such as 7 or 12 can still be typed. The range check in button1_Click rejects
            // them.
            if (!(char.IsNumber(e.KeyChar) || e.KeyChar == '\r' || e.KeyChar == '\b'))
            {
                e.Handled = true;
            }

        }

        /// <summary>
        /// Same key filter for the destination port box.
        /// </summary>
        private void tbx_des_port_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!(char.IsNumber(e.KeyChar) || e.KeyChar == '\r' || e.KeyChar == '\b'))
            {
                e.Handled = true;
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Designer container for components that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Not created by InitializeComponent. The three-argument constructor stores the caller's
        /// graph control here, and both passes and findPosByName read Shapes from it.
        /// </summary>
        NetronLight.GraphControl graphControl2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Starts the test through button1_Click.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Source device name. button1_Click trims and lowercases it before the lookup.
        /// </summary>
        private System.Windows.Forms.TextBox tbx_source;
        /// <summary>
        /// Source port, from 0 to 3. It starts as a read-only 0 because the PC radio button starts
        /// checked.
        /// </summary>
        private System.Windows.Forms.TextBox tbx_source_port;
        /// <summary>
        /// Destination port, with the same starting state and rules as the source port.
        /// </summary>
        private System.Windows.Forms.TextBox tbx_des_port;
        /// <summary>
        /// Destination device name, looked up the same way as the source name.
        /// </summary>
        private System.Windows.Forms.TextBox tbx_des;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Inside panel1 with the source Router button, so checking one unchecks the other.
        /// </summary>
        private System.Windows.Forms.RadioButton rbt_Source_Pc;
        private System.Windows.Forms.RadioButton rbt_Source_Router;
        /// <summary>
        /// Inside panel2 with the destination Router button, so checking one unchecks the other.
        /// </summary>
        private System.Windows.Forms.RadioButton rbt_des_Pc;
        private System.Windows.Forms.RadioButton rbt_des_Router;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Read-only box where button1_Click writes the outcome of the test.
        /// </summary>
        private System.Windows.Forms.TextBox result;

        /// <summary>
        /// P/Invoke declaration of the user32 function mouse_event, with every argument marshalled
        /// as a 32-bit int.
        /// </summary>
        [DllImport("user32")]
        private static extern int mouse_event(int dwFlags, int dx, int dy, int cButtons, int dwExtraInfo);


        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.tbx_source = new System.Windows.Forms.TextBox();
            this.tbx_source_port = new System.Windows.Forms.TextBox();
            this.tbx_des_port = new System.Windows.Forms.TextBox();
            this.tbx_des = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.rbt_Source_Pc = new System.Windows.Forms.RadioButton();
            this.rbt_Source_Router = new System.Windows.Forms.RadioButton();
            this.rbt_des_Pc = new System.Windows.Forms.RadioButton();
            this.rbt_des_Router = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.result = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(84, 50);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "起始设备：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(84, 192);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 24);
            this.label2.TabIndex = 1;
            this.label2.Text = "端口：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(84, 254);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.TabIndex = 1;
            this.label3.Text = "目的设备：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(88, 402);
            this.label4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 24);
            this.label4.TabIndex = 1;
            this.label4.Text = "端口：";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(376, 538);
            this.button1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(150, 46);
            this.button1.TabIndex = 10;
            this.button1.Text = "开始测试";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbx_source
            // 
            this.tbx_source.Location = new System.Drawing.Point(222, 44);
            this.tbx_source.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.tbx_source.Name = "tbx_source";
            this.tbx_source.Size = new System.Drawing.Size(196, 35);
            this.tbx_source.TabIndex = 1;
            // 
            // tbx_source_port
            // 
            this.tbx_source_port.Location = new System.Drawing.Point(222, 174);
            this.tbx_source_port.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.tbx_source_port.Name = "tbx_source_port";
            this.tbx_source_port.ReadOnly = true;
            this.tbx_source_port.Size = new System.Drawing.Size(196, 35);
            this.tbx_source_port.TabIndex = 4;
            this.tbx_source_port.Text = "0";
            this.tbx_source_port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_source_port_KeyPress);
            // 
            // tbx_des_port
            // 
            this.tbx_des_port.Location = new System.Drawing.Point(222, 404);
            this.tbx_des_port.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.tbx_des_port.Name = "tbx_des_port";
            this.tbx_des_port.ReadOnly = true;
            this.tbx_des_port.Size = new System.Drawing.Size(196, 35);
            this.tbx_des_port.TabIndex = 8;
            this.tbx_des_port.Text = "0";
            this.tbx_des_port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_des_port_KeyPress);
            // 
            // tbx_des
            // 
            this.tbx_des.Location = new System.Drawing.Point(222, 236);
            this.tbx_des.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.tbx_des.Name = "tbx_des";
            this.tbx_des.Size = new System.Drawing.Size(196, 35);
            this.tbx_des.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(84, 122);
            this.label5.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 24);
            this.label5.TabIndex = 1;
            this.label5.Text = "设备类型：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(84, 324);
            this.label6.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 24);
            this.label6.TabIndex = 1;
            this.label6.Text = "设备类型：";
            // 
            // rbt_Source_Pc
            // 
            this.rbt_Source_Pc.AutoSize = true;
            this.rbt_Source_Pc.Checked = true;
            this.rbt_Source_Pc.Location = new System.Drawing.Point(26, 18);
            this.rbt_Source_Pc.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.rbt_Source_Pc.Name = "rbt_Source_Pc";
            this.rbt_Source_Pc.Size = new System.Drawing.Size(65, 28);
            this.rbt_Source_Pc.TabIndex = 2;
            this.rbt_Source_Pc.TabStop = true;
            this.rbt_Source_Pc.Text = "PC";
            this.rbt_Source_Pc.UseVisualStyleBackColor = true;
            this.rbt_Source_Pc.CheckedChanged += new System.EventHandler(this.rbt_Source_Pc_CheckedChanged);
            // 
            // rbt_Source_Router
            // 
            this.rbt_Source_Router.AutoSize = true;
            this.rbt_Source_Router.Location = new System.Drawing.Point(114, 16);
            this.rbt_Source_Router.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.rbt_Source_Router.Name = "rbt_Source_Router";
            this.rbt_Source_Router.Size = new System.Drawing.Size(113, 28);
            this.rbt_Source_Router.TabIndex = 3;
            this.rbt_Source_Router.Text = "Router";
            this.rbt_Source_Router.UseVisualStyleBackColor = true;
            this.rbt_Source_Router.CheckedChanged += new System.EventHandler(this.rbt_Source_Router_CheckedChanged);
            // 
            // rbt_des_Pc
            // 
            this.rbt_des_Pc.AutoSize = true;
            this.rbt_des_Pc.Checked = true;
            this.rbt_des_Pc.Location = new System.Drawing.Point(26, 22);
            this.rbt_des_Pc.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.rbt_des_Pc.Name = "rbt_des_Pc";
            this.rbt_des_Pc.Size = new System.Drawing.Size(65, 28);
            this.rbt_des_Pc.TabIndex = 6;
            this.rbt_des_Pc.TabStop = true;
            this.rbt_des_Pc.Text = "PC";
            this.rbt_des_Pc.UseVisualStyleBackColor = true;
            this.rbt_des_Pc.CheckedChanged += new System.EventHandler(this.rbt_des_Pc_CheckedChanged);
            // 
            // rbt_des_Router
            // 
            this.rbt_des_Router.AutoSize = true;
            this.rbt_des_Router.Location = new System.Drawing.Point(114, 22);
            this.rbt_des_Router.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.rbt_des_Router.Name = "rbt_des_Router";
            this.rbt_des_Router.Size = new System.Drawing.Size(113, 28);
            this.rbt_des_Router.TabIndex = 7;
            this.rbt_des_Router.Text = "Router";
            this.rbt_des_Router.UseVisualStyleBackColor = true;
            this.rbt_des_Router.CheckedChanged += new System.EventHandler(this.rbt_des_Router_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbt_Source_Pc);
            this.panel1.Controls.Add(this.rbt_Source_Router);
            this.panel1.Location = new System.Drawing.Point(222, 98);
            this.panel1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 64);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbt_des_Pc);
            this.panel2.Controls.Add(this.rbt_des_Router);
            this.panel2.Location = new System.Drawing.Point(222, 294);
            this.panel2.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(264, 70);
            this.panel2.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(60, 590);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(466, 24);
            this.label7.TabIndex = 8;
            this.label7.Text = "router的E0,E1,S0,S1端口对应数字0,1,2,3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(84, 486);
            this.label8.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(118, 24);
            this.label8.TabIndex = 12;
            this.label8.Text = "测试结果:";
            // 
            // result
            // 
            this.result.Location = new System.Drawing.Point(214, 480);
            this.result.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.result.Name = "result";
            this.result.ReadOnly = true;
            this.result.Size = new System.Drawing.Size(196, 35);
            this.result.TabIndex = 9;
            // 
            // Ping_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 632);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.result);
            this.Controls.Add(this.tbx_des);
            this.Controls.Add(this.tbx_des_port);
            this.Controls.Add(this.tbx_source_port);
            this.Controls.Add(this.tbx_source);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "Ping_Form";
            this.Text = "Ping";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
