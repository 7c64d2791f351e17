using System;
using System.Windows.Forms;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// Asks for a source and a destination device and port, then reports whether the topology built
    /// from the graph lets them communicate.
    /// </summary>
    public class Form2 : Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.label1.Location = new System.Drawing.Point(42, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "起始设备：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(42, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "端口：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(42, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "目的设备：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(44, 201);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "端口：";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(188, 269);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 11;
            this.button1.Text = "开始测试";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbx_source
            // 
            this.tbx_source.Location = new System.Drawing.Point(111, 22);
            this.tbx_source.Name = "tbx_source";
            this.tbx_source.Size = new System.Drawing.Size(100, 21);
            this.tbx_source.TabIndex = 1;
            // 
            // tbx_source_port
            // 
            this.tbx_source_port.Location = new System.Drawing.Point(111, 87);
            this.tbx_source_port.Name = "tbx_source_port";
            this.tbx_source_port.ReadOnly = true;
            this.tbx_source_port.Size = new System.Drawing.Size(100, 21);
            this.tbx_source_port.TabIndex = 5;
            this.tbx_source_port.Text = "0";
            this.tbx_source_port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_source_port_KeyPress);
            // 
            // tbx_des_port
            // 
            this.tbx_des_port.Location = new System.Drawing.Point(111, 202);
            this.tbx_des_port.Name = "tbx_des_port";
            this.tbx_des_port.ReadOnly = true;
            this.tbx_des_port.Size = new System.Drawing.Size(100, 21);
            this.tbx_des_port.TabIndex = 10;
            this.tbx_des_port.Text = "0";
            this.tbx_des_port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbx_des_port_KeyPress);
            // 
            // tbx_des
            // 
            this.tbx_des.Location = new System.Drawing.Point(111, 118);
            this.tbx_des.Name = "tbx_des";
            this.tbx_des.Size = new System.Drawing.Size(100, 21);
            this.tbx_des.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "设备类型：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(42, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "设备类型：";
            // 
            // rbt_Source_Pc
            // 
            this.rbt_Source_Pc.AutoSize = true;
            this.rbt_Source_Pc.Checked = true;
            this.rbt_Source_Pc.Location = new System.Drawing.Point(13, 9);
            this.rbt_Source_Pc.Name = "rbt_Source_Pc";
            this.rbt_Source_Pc.Size = new System.Drawing.Size(35, 16);
            this.rbt_Source_Pc.TabIndex = 3;
            this.rbt_Source_Pc.TabStop = true;
            this.rbt_Source_Pc.Text = "PC";
            this.rbt_Source_Pc.UseVisualStyleBackColor = true;
            this.rbt_Source_Pc.CheckedChanged += new System.EventHandler(this.rbt_Source_Pc_CheckedChanged);
            // 
            // rbt_Source_Router
            // 
            this.rbt_Source_Router.AutoSize = true;
            this.rbt_Source_Router.Location = new System.Drawing.Point(57, 8);
            this.rbt_Source_Router.Name = "rbt_Source_Router";
            this.rbt_Source_Router.Size = new System.Drawing.Size(59, 16);
            this.rbt_Source_Router.TabIndex = 4;
            this.rbt_Source_Router.Text = "Router";
            this.rbt_Source_Router.UseVisualStyleBackColor = true;
            this.rbt_Source_Router.CheckedChanged += new System.EventHandler(this.rbt_Source_Router_CheckedChanged);
            // 
            // rbt_des_Pc
            // 
            this.rbt_des_Pc.AutoSize = true;
            this.rbt_des_Pc.Checked = true;
            this.rbt_des_Pc.Location = new System.Drawing.Point(13, 11);
            this.rbt_des_Pc.Name = "rbt_des_Pc";
            this.rbt_des_Pc.Size = new System.Drawing.Size(35, 16);
            this.rbt_des_Pc.TabIndex = 8;
            this.rbt_des_Pc.TabStop = true;
            this.rbt_des_Pc.Text = "PC";
            this.rbt_des_Pc.UseVisualStyleBackColor = true;
            this.rbt_des_Pc.CheckedChanged += new System.EventHandler(this.rbt_des_Pc_CheckedChanged);
            // 
            // rbt_des_Router
            // 
            this.rbt_des_Router.AutoSize = true;
            this.rbt_des_Router.Location = new System.Drawing.Point(57, 11);
            this.rbt_des_Router.Name = "rbt_des_Router";
            this.rbt_des_Router.Size = new System.Drawing.Size(59, 16);
            this.rbt_des_Router.TabIndex = 9;
            this.rbt_des_Router.Text = "Router";
            this.rbt_des_Router.UseVisualStyleBackColor = true;
            this.rbt_des_Router.CheckedChanged += new System.EventHandler(this.rbt_des_Router_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbt_Source_Pc);
            this.panel1.Controls.Add(this.rbt_Source_Router);
            this.panel1.Location = new System.Drawing.Point(111, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(132, 32);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbt_des_Pc);
            this.panel2.Controls.Add(this.rbt_des_Router);
            this.panel2.Location = new System.Drawing.Point(111, 147);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(132, 35);
            this.panel2.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(30, 295);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(233, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "router的E0,E1,S0,S1端口对应数字0,1,2,3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(42, 243);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "测试结果:";
            // 
            // result
            // 
            this.result.Location = new System.Drawing.Point(107, 240);
            this.result.Name = "result";
            this.result.ReadOnly = true;
            this.result.Size = new System.Drawing.Size(100, 21);
            this.result.TabIndex = 6;
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 316);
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
            this.Name = "Form2";
            this.Text = "Form2";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Set only by the constructor that builds the topology.
        /// </summary>
        private GraphControl graphControl2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button button1;
        private TextBox tbx_source;
        private TextBox tbx_source_port;
        private TextBox tbx_des_port;
        private TextBox tbx_des;
        private Label label5;
        private Label label6;
        private RadioButton rbt_Source_Pc;
        private RadioButton rbt_Source_Router;
        private RadioButton rbt_des_Pc;
        private RadioButton rbt_des_Router;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Uses the same codes as device_ty: 1 for PC, 2 for router. The radio button handlers set
        /// it.
        /// </summary>
        private int source_type;
        private int des_type;

        /// <summary>
        /// net_structt holds one entry per PC, switch or router, in shape order; net_len counts the
        /// filled entries.
        /// </summary>
        private Ping.net_struct net;

        private Label label7;
        private Label label8;
        private TextBox result;

        /// <summary>
        /// Returns the net_structt index of the device with this name, or -1 if there is none.
        /// </summary>
        private int findPosByName(string name)
        {
            int name_pos=-1;
            // Loops over Shapes.Count entries of net_structt, so every shape needs an entry for
            // this to stay in range.
            for (int i = 0; i < graphControl2.Shapes.Count; i++)
            {
                string item_name=net.net_structt[i].d.dname;
                // No break, so when several entries share a name the last one wins. -1 means no
                // match. dname was stored trimmed and lowercased, but name is only lowercased
                // here.
                if (name.ToLower().Equals(item_name)) name_pos = i;
            }
            return name_pos;
        }

        /// <summary>
        /// Builds no topology. button1_Click relies on the graph and net that the other constructor
        /// sets.
        /// </summary>
        public Form2()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Copies every PC, switch and router shape into net, then resolves each edge's destination
        /// index and port. A non-empty source_name locks the source name and type.
        /// </summary>
        public Form2(GraphControl gc,string source_name,int source_type)
        {
            this.graphControl2 = gc;
            InitializeComponent();

            /*
              构造拓扑结构体数组
             */
            this.net = new Ping.net_struct();
            // The first pass creates the device entries and one empty edge per attached port. The
            // destinations can only be resolved once every device has an index.
            for (int r = 0; r < graphControl2.Shapes.Count; r++)
            {
                //begin pc
                if (graphControl2.Shapes[r].type == ShapeBase.what.PC)
                {

                    Ping.pcc device = new Ping.pcc();
                    // The device_ty codes are 1 for PC, 2 for router and 3 for switch. The second
                    // pass uses them to choose how to turn a connector name into a port index.
                    device.device_ty = 1;
                    device.dname = graphControl2.Shapes[r].Text.Trim().ToLower();

                    device.Default_Gateway = new int[4];
                    // A null or empty octet counts as 0. Any other non-numeric text makes
                    // int.Parse throw a FormatException, and an out-of-range value an
                    // OverflowException, which ends the constructor.
                    device.Default_Gateway[0] = int.Parse(graphControl2.Shapes[r].gateway1 != null && graphControl2.Shapes[r].gateway1 != "" ? graphControl2.Shapes[r].gateway1 : "0");
                    device.Default_Gateway[1] = int.Parse(graphControl2.Shapes[r].gateway2 != null && graphControl2.Shapes[r].gateway2 != "" ? graphControl2.Shapes[r].gateway2 : "0");
                    device.Default_Gateway[2] = int.Parse(graphControl2.Shapes[r].gateway3 != null && graphControl2.Shapes[r].gateway3 != "" ? graphControl2.Shapes[r].gateway3 : "0");
                    device.Default_Gateway[3] = int.Parse(graphControl2.Shapes[r].gateway4 != null && graphControl2.Shapes[r].gateway4 != "" ? graphControl2.Shapes[r].gateway4 : "0");

                    device.inf = new Ping.interfacee();
                    device.inf.ip = new int[4];
                    device.inf.ip[0]=int.Parse(graphControl2.Shapes[r].ipaddress1 != null && graphControl2.Shapes[r].ipaddress1 != "" ? graphControl2.Shapes[r].ipaddress1 : "0");
                    device.inf.ip[1]=int.Parse(graphControl2.Shapes[r].ipaddress2 != null && graphControl2.Shapes[r].ipaddress2 != "" ? graphControl2.Shapes[r].ipaddress2 : "0");
                    device.inf.ip[2]=int.Parse(graphControl2.Shapes[r].ipaddress3 != null && graphControl2.Shapes[r].ipaddress3 != "" ? graphControl2.Shapes[r].ipaddress3 : "0");
                    device.inf.ip[3]=int.Parse(graphControl2.Shapes[r].ipaddress4 != null && graphControl2.Shapes[r].ipaddress4 != "" ? graphControl2.Shapes[r].ipaddress4 : "0");
                    device.inf.subnet_mask = new int[4];
                    device.inf.subnet_mask[0]=int.Parse(graphControl2.Shapes[r].submask1 != null && graphControl2.Shapes[r].submask1 != "" ? graphControl2.Shapes[r].submask1 : "0");
                    device.inf.subnet_mask[1]=int.Parse(graphControl2.Shapes[r].submask2 != null && graphControl2.Shapes[r].submask2 != "" ? graphControl2.Shapes[r].submask2 : "0");
                    device.inf.subnet_mask[2]=int.Parse(graphControl2.Shapes[r].submask3 != null && graphControl2.Shapes[r].submask3 != "" ? graphControl2.Shapes[r].submask3 : "0");
                    device.inf.subnet_mask[3] = int.Parse(graphControl2.Shapes[r].submask4 != null && graphControl2.Shapes[r].submask4 != "" ? graphControl2.Shapes[r].submask4 : "0");

                    // This entry's index is what findPosByName returns and what other devices'
                    // edges store in dest.
                    net.net_structt[net.net_len] = new Ping.item();
                    net.net_structt[net.net_len].d = device;

                    // A PC has a single port, so it gets at most one edge with its own port 0. The
                    // edge's dest and p2 are filled in by the second pass.
                    if (!graphControl2.Shapes[r].GetAttachNamePC().Equals("") && graphControl2.Shapes[r].GetAttachNamePC() != null)
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 0;
                        net.net_structt[net.net_len].adj = ee;
                    }

                    net.net_len += 1;
                }
                //end pc
                //begin switch
                else if (graphControl2.Shapes[r].type == ShapeBase.what.EXCH)
                {
                    // Tail of this device's edge list, so that each new edge is appended in O(1).
                    Ping.edgee adj = null;

                    Ping.Switchh device = new Ping.Switchh();
                    device.device_ty = 3;
                    device.dname = graphControl2.Shapes[r].Text.Trim().ToLower();
                    // Ports 0 to 7 stand for the switch ports E0/1 to E0/8.
                    device.p = new Ping.portt[8];
                    device.p[0] = new Ping.portt();
                    device.p[0].is_trunk = graphControl2.Shapes[r].trunk1;
                    device.p[1] = new Ping.portt();
                    device.p[1].is_trunk = graphControl2.Shapes[r].trunk2;
                    device.p[2] = new Ping.portt();
                    device.p[2].is_trunk = graphControl2.Shapes[r].trunk3;
                    device.p[3] = new Ping.portt();
                    device.p[3].is_trunk = graphControl2.Shapes[r].trunk4;
                    device.p[4] = new Ping.portt();
                    device.p[4].is_trunk = graphControl2.Shapes[r].trunk5;
                    device.p[5] = new Ping.portt();
                    device.p[5].is_trunk = graphControl2.Shapes[r].trunk6;
                    device.p[6] = new Ping.portt();
                    device.p[6].is_trunk = graphControl2.Shapes[r].trunk7;
                    device.p[7] = new Ping.portt();
                    device.p[7].is_trunk = graphControl2.Shapes[r].trunk8;
                    int ok_count = 0;
                    // Shape VLANs run from 1 to vlannum, and slot 0 is skipped.
                    for (int j = 1; j <= graphControl2.Shapes[r].vlannum; j++)
                    {
                        ShapeBase.vlan temp=graphControl2.Shapes[r].vlans[j];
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
                        // A VLAN listed later overwrites an earlier VLAN's claim on the same port.
                        // Counting stops the scan once eight assignments have been made.
                        if (ok_count == 8) break;

                    }
                    // Eight fixed slots. ExchangeConfig refuses a ninth VLAN, so vlannum fits
                    // here.
                    device.v = new Ping.Vlann[8];

                    // VLANs are numbered from 1 on the shape but stored from 0 here; VLAN k goes
                    // to v[k-1].
                    for (int k = 1; k <= graphControl2.Shapes[r].vlannum; k++)
                    {
                        device.v[k - 1] = new Ping.Vlann();
                        device.v[k - 1].id=graphControl2.Shapes[r].vlans[k].NO;
                        device.v[k - 1].ip = new int[4];
                        device.v[k - 1].ip[0]=int.Parse(graphControl2.Shapes[r].vlans[k].net1!=null && graphControl2.Shapes[r].vlans[k].net1!=""?graphControl2.Shapes[r].vlans[k].net1:"0");
                        device.v[k - 1].ip[1]=int.Parse(graphControl2.Shapes[r].vlans[k].net2!=null && graphControl2.Shapes[r].vlans[k].net2!=""?graphControl2.Shapes[r].vlans[k].net2:"0");
                        device.v[k - 1].ip[2]=int.Parse(graphControl2.Shapes[r].vlans[k].net3!=null && graphControl2.Shapes[r].vlans[k].net3!=""?graphControl2.Shapes[r].vlans[k].net3:"0");
                        device.v[k - 1].ip[3] = int.Parse(graphControl2.Shapes[r].vlans[k].net4 != null && graphControl2.Shapes[r].vlans[k].net4 != "" ? graphControl2.Shapes[r].vlans[k].net4 : "0");
                        device.v[k - 1].Subnet_Mask = new int[4];
                        device.v[k - 1].Subnet_Mask[0] = int.Parse(graphControl2.Shapes[r].vlans[k].sub1 != null && graphControl2.Shapes[r].vlans[k].sub1 != "" ? graphControl2.Shapes[r].vlans[k].sub1 : "0");
                        device.v[k - 1].Subnet_Mask[1]=int.Parse(graphControl2.Shapes[r].vlans[k].sub2 != null && graphControl2.Shapes[r].vlans[k].sub2 != "" ? graphControl2.Shapes[r].vlans[k].sub2 : "0");
                        device.v[k - 1].Subnet_Mask[2]=int.Parse(graphControl2.Shapes[r].vlans[k].sub3 != null && graphControl2.Shapes[r].vlans[k].sub3 != "" ? graphControl2.Shapes[r].vlans[k].sub3 : "0");
                        device.v[k - 1].Subnet_Mask[3]= int.Parse(graphControl2.Shapes[r].vlans[k].sub4 != null && graphControl2.Shapes[r].vlans[k].sub4 != "" ? graphControl2.Shapes[r].vlans[k].sub4 : "0");

                        if ( //default config
                            device.v[k - 1].ip[0] != 192 || device.v[k - 1].ip[1] != 168
                            || device.v[k - 1].ip[2] != 0 || device.v[k - 1].ip[3] != 100
                            )
                            device.v[k - 1].default_conf = false;

                    }
                    net.net_structt[net.net_len] = new Ping.item();
                    net.net_structt[net.net_len].d = device;
                    // Edges are chained in port order e01 to e08. p1 is this switch's own port
                    // index, 0 to 7; dest and p2 come later.
                    if (!graphControl2.Shapes[r].GetAttachNamee01().Equals("") &&
                         graphControl2.Shapes[r].GetAttachNamee01() != null) 
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 0;

                        net.net_structt[net.net_len].adj = ee;
                        adj = ee;
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee02() != null && !graphControl2.Shapes[r].GetAttachNamee02().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 1;

                        // The first attached port becomes the head of the list and later ones are
                        // appended at the tail.
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee03() != null && !graphControl2.Shapes[r].GetAttachNamee03().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 2;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee04() != null && !graphControl2.Shapes[r].GetAttachNamee04().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 3;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee05() != null && !graphControl2.Shapes[r].GetAttachNamee05().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 4;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee06() != null && !graphControl2.Shapes[r].GetAttachNamee06().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 5;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee07() != null && !graphControl2.Shapes[r].GetAttachNamee07().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 6;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee08() != null && !graphControl2.Shapes[r].GetAttachNamee08().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 7;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    // Counted only after the entry and its edge list are complete, so net_len is
                    // also the index of the next free entry.
                    net.net_len += 1;

                }
                //end switch
                //begin router
                else if (graphControl2.Shapes[r].type == ShapeBase.what.ROU)
                {
                    Ping.edgee adj = null;

                    Ping.router device = new Ping.router();
                    device.device_ty = 2;
                    device.dname = graphControl2.Shapes[r].Text.Trim().ToLower();
                    // Interfaces 0 to 3 are E0, E1, S0 and S1. These numbers match the hint in
                    // label7 and the 0 to 3 port range accepted in button1_Click.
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

                    device.inf[0].id = "E0";
                    device.inf[0].ip[0]=int.Parse(graphControl2.Shapes[r].e0ip1 != null && graphControl2.Shapes[r].e0ip1 != "" ? graphControl2.Shapes[r].e0ip1 : "0");
                    device.inf[0].ip[1]=int.Parse(graphControl2.Shapes[r].e0ip2 != null && graphControl2.Shapes[r].e0ip2 != "" ? graphControl2.Shapes[r].e0ip2 : "0");
                    device.inf[0].ip[2]=int.Parse(graphControl2.Shapes[r].e0ip3 != null && graphControl2.Shapes[r].e0ip3 != "" ? graphControl2.Shapes[r].e0ip3 : "0");
                    device.inf[0].ip[3]=int.Parse(graphControl2.Shapes[r].e0ip4 != null && graphControl2.Shapes[r].e0ip4 != "" ? graphControl2.Shapes[r].e0ip4 : "0");

                    device.inf[1].id = "E1";
                    device.inf[1].ip[0]=int.Parse(graphControl2.Shapes[r].e1ip1 != null && graphControl2.Shapes[r].e1ip1 != "" ? graphControl2.Shapes[r].e1ip1 : "0");
                    device.inf[1].ip[1]=int.Parse(graphControl2.Shapes[r].e1ip2 != null && graphControl2.Shapes[r].e1ip2 != "" ? graphControl2.Shapes[r].e1ip2 : "0");
                    device.inf[1].ip[2]=int.Parse(graphControl2.Shapes[r].e1ip3 != null && graphControl2.Shapes[r].e1ip3 != "" ? graphControl2.Shapes[r].e1ip3 : "0");
                    device.inf[1].ip[3]=int.Parse(graphControl2.Shapes[r].e1ip4 != null && graphControl2.Shapes[r].e1ip4 != "" ? graphControl2.Shapes[r].e1ip4 : "0");

                    device.inf[2].id = "S0";
                    device.inf[2].ip[0]=int.Parse(graphControl2.Shapes[r].s0ip1 != null && graphControl2.Shapes[r].s0ip1 != "" ? graphControl2.Shapes[r].s0ip1 : "0");
                    device.inf[2].ip[1]=int.Parse(graphControl2.Shapes[r].s0ip2 != null && graphControl2.Shapes[r].s0ip2 != "" ? graphControl2.Shapes[r].s0ip2 : "0");
                    device.inf[2].ip[2]=int.Parse(graphControl2.Shapes[r].s0ip3 != null && graphControl2.Shapes[r].s0ip3 != "" ? graphControl2.Shapes[r].s0ip3 : "0");
                    device.inf[2].ip[3]=int.Parse(graphControl2.Shapes[r].s0ip4 != null && graphControl2.Shapes[r].s0ip4 != "" ? graphControl2.Shapes[r].s0ip4 : "0");

                    device.inf[3].id = "S1";
                    device.inf[3].ip[0]=int.Parse(graphControl2.Shapes[r].s1ip1 != null && graphControl2.Shapes[r].s1ip1 != "" ? graphControl2.Shapes[r].s1ip1 : "0");
                    device.inf[3].ip[1]=int.Parse(graphControl2.Shapes[r].s1ip2 != null && graphControl2.Shapes[r].s1ip2 != "" ? graphControl2.Shapes[r].s1ip2 : "0");
                    device.inf[3].ip[2]=int.Parse(graphControl2.Shapes[r].s1ip3 != null && graphControl2.Shapes[r].s1ip3 != "" ? graphControl2.Shapes[r].s1ip3 : "0");
                    device.inf[3].ip[3] = int.Parse(graphControl2.Shapes[r].s1ip4 != null && graphControl2.Shapes[r].s1ip4 != "" ? graphControl2.Shapes[r].s1ip4 : "0");

                    device.inf[0].subnet_mask[0]=int.Parse(graphControl2.Shapes[r].e0sub1 != null && graphControl2.Shapes[r].e0sub1 != "" ? graphControl2.Shapes[r].e0sub1 : "0");
                    device.inf[0].subnet_mask[1]=int.Parse(graphControl2.Shapes[r].e0sub2 != null && graphControl2.Shapes[r].e0sub2 != "" ? graphControl2.Shapes[r].e0sub2 : "0");
                    device.inf[0].subnet_mask[2]=int.Parse(graphControl2.Shapes[r].e0sub3 != null && graphControl2.Shapes[r].e0sub3 != "" ? graphControl2.Shapes[r].e0sub3 : "0");
                    device.inf[0].subnet_mask[3]=int.Parse(graphControl2.Shapes[r].e0sub4 != null && graphControl2.Shapes[r].e0sub4 != "" ? graphControl2.Shapes[r].e0sub4 : "0");

                    device.inf[1].subnet_mask[0]=int.Parse(graphControl2.Shapes[r].e1sub1 != null && graphControl2.Shapes[r].e1sub1 != "" ? graphControl2.Shapes[r].e1sub1 : "0");
                    device.inf[1].subnet_mask[1]=int.Parse(graphControl2.Shapes[r].e1sub2 != null && graphControl2.Shapes[r].e1sub2 != "" ? graphControl2.Shapes[r].e1sub2 : "0");
                    device.inf[1].subnet_mask[2]=int.Parse(graphControl2.Shapes[r].e1sub3 != null && graphControl2.Shapes[r].e1sub3 != "" ? graphControl2.Shapes[r].e1sub3 : "0");
                    device.inf[1].subnet_mask[3]=int.Parse(graphControl2.Shapes[r].e1sub4 != null && graphControl2.Shapes[r].e1sub4 != "" ? graphControl2.Shapes[r].e1sub4 : "0");


                    device.inf[2].subnet_mask[0]=int.Parse(graphControl2.Shapes[r].s0sub1 != null && graphControl2.Shapes[r].s0sub1 != "" ? graphControl2.Shapes[r].s0sub1 : "0");
                    device.inf[2].subnet_mask[1]=int.Parse(graphControl2.Shapes[r].s0sub2 != null && graphControl2.Shapes[r].s0sub2 != "" ? graphControl2.Shapes[r].s0sub2 : "0");
                    device.inf[2].subnet_mask[2]=int.Parse(graphControl2.Shapes[r].s0sub3 != null && graphControl2.Shapes[r].s0sub3 != "" ? graphControl2.Shapes[r].s0sub3 : "0");
                    device.inf[2].subnet_mask[3]=int.Parse(graphControl2.Shapes[r].s0sub4 != null && graphControl2.Shapes[r].s0sub4 != "" ? graphControl2.Shapes[r].s0sub4 : "0");

                    device.inf[3].subnet_mask[0]=int.Parse(graphControl2.Shapes[r].s1sub1 != null && graphControl2.Shapes[r].s1sub1 != "" ? graphControl2.Shapes[r].s1sub1 : "0");
                    device.inf[3].subnet_mask[1]=int.Parse(graphControl2.Shapes[r].s1sub2 != null && graphControl2.Shapes[r].s1sub2 != "" ? graphControl2.Shapes[r].s1sub2 : "0");
                    device.inf[3].subnet_mask[2]=int.Parse(graphControl2.Shapes[r].s1sub3 != null && graphControl2.Shapes[r].s1sub3 != "" ? graphControl2.Shapes[r].s1sub3 : "0");
                    device.inf[3].subnet_mask[3] = int.Parse(graphControl2.Shapes[r].s1sub4 != null && graphControl2.Shapes[r].s1sub4 != "" ? graphControl2.Shapes[r].s1sub4 : "0");

                    // The table has 100 rows, so statnum must not exceed 100. len_router_item
                    // tells the reader how many rows are filled.
                    device.router_table = new Ping.router_item[100];
                    device.len_router_item = graphControl2.Shapes[r].statnum;
                    // Static routes are numbered from 1 on the shape, and route j goes to row j-1.
                    for (int j = 1; j <= graphControl2.Shapes[r].statnum; j++)
                    {
                        device.router_table[j - 1] = new Ping.router_item();
                        device.router_table[j - 1].target_net = new int[4];
                        device.router_table[j - 1].target_net[0] = int.Parse(graphControl2.Shapes[r].statitems[j].net1 != null && graphControl2.Shapes[r].statitems[j].net1 != "" ? graphControl2.Shapes[r].statitems[j].net1 : "0");
                        device.router_table[j - 1].target_net[1] = int.Parse(graphControl2.Shapes[r].statitems[j].net2 != null && graphControl2.Shapes[r].statitems[j].net2 != "" ? graphControl2.Shapes[r].statitems[j].net2 : "0");
                        device.router_table[j - 1].target_net[2] = int.Parse(graphControl2.Shapes[r].statitems[j].net3 != null && graphControl2.Shapes[r].statitems[j].net3 != "" ? graphControl2.Shapes[r].statitems[j].net3 : "0");
                        device.router_table[j - 1].target_net[3] = int.Parse(graphControl2.Shapes[r].statitems[j].net4 != null && graphControl2.Shapes[r].statitems[j].net4 != "" ? graphControl2.Shapes[r].statitems[j].net4 : "0");

                        device.router_table[j - 1].subnet_mask = new int[4];
                        device.router_table[j - 1].subnet_mask[0] = int.Parse(graphControl2.Shapes[r].statitems[j].sub1 != null && graphControl2.Shapes[r].statitems[j].sub1 != "" ? graphControl2.Shapes[r].statitems[j].sub1 : "0");
                        device.router_table[j - 1].subnet_mask[1] = int.Parse(graphControl2.Shapes[r].statitems[j].sub2 != null && graphControl2.Shapes[r].statitems[j].sub2 != "" ? graphControl2.Shapes[r].statitems[j].sub2 : "0");
                        device.router_table[j - 1].subnet_mask[2] = int.Parse(graphControl2.Shapes[r].statitems[j].sub3 != null && graphControl2.Shapes[r].statitems[j].sub3 != "" ? graphControl2.Shapes[r].statitems[j].sub3 : "0");
                        device.router_table[j - 1].subnet_mask[3] = int.Parse(graphControl2.Shapes[r].statitems[j].sub4 != null && graphControl2.Shapes[r].statitems[j].sub4 != "" ? graphControl2.Shapes[r].statitems[j].sub4 : "0");

                        device.router_table[j - 1].next_router = new int[4];
                        device.router_table[j - 1].next_router[0] = int.Parse(graphControl2.Shapes[r].statitems[j].next1 != null && graphControl2.Shapes[r].statitems[j].next1 != "" ? graphControl2.Shapes[r].statitems[j].next1 : "0");
                        device.router_table[j - 1].next_router[1] = int.Parse(graphControl2.Shapes[r].statitems[j].next2 != null && graphControl2.Shapes[r].statitems[j].next2 != "" ? graphControl2.Shapes[r].statitems[j].next2 : "0");
                        device.router_table[j - 1].next_router[2] = int.Parse(graphControl2.Shapes[r].statitems[j].next3 != null && graphControl2.Shapes[r].statitems[j].next3 != "" ? graphControl2.Shapes[r].statitems[j].next3 : "0");
                        device.router_table[j - 1].next_router[3] = int.Parse(graphControl2.Shapes[r].statitems[j].next4 != null && graphControl2.Shapes[r].statitems[j].next4 != "" ? graphControl2.Shapes[r].statitems[j].next4 : "0");

                        device.router_table[j - 1].transport = graphControl2.Shapes[r].statitems[j].door;
                    }

                    net.net_structt[net.net_len] = new Ping.item();
                    net.net_structt[net.net_len].d = device;


                    // Router edges are chained in interface order E0, E1, S0, S1, with p1 from 0
                    // to 3.
                    if (graphControl2.Shapes[r].GetAttachNamee0() != null && !graphControl2.Shapes[r].GetAttachNamee0().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 0;
                        
                        net.net_structt[net.net_len].adj = ee;
                        adj = ee;
                        
                    }
                    if (graphControl2.Shapes[r].GetAttachNamee1() != null && !graphControl2.Shapes[r].GetAttachNamee1().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 1;

                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNames0() != null && !graphControl2.Shapes[r].GetAttachNames0().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 2;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }
                    if (graphControl2.Shapes[r].GetAttachNames1() != null && !graphControl2.Shapes[r].GetAttachNames1().Equals(""))
                    {
                        Ping.edgee ee = new Ping.edgee();
                        ee.p1 = 3;
                        if (adj == null)
                        {
                            net.net_structt[net.net_len].adj = ee;
                            adj = ee;
                        }
                        else
                        {
                            adj.next = ee;
                            adj = ee;
                        }
                    }

                    net.net_len += 1;
                }
            }
            /**
            begin to construct pc's adj,switch's adj,router's adj

             */
            for (int k = 0; k < graphControl2.Shapes.Count; k++)
            {
                if (graphControl2.Shapes[k].type == ShapeBase.what.PC)
                {
                    // A null head means the first pass found no attached ports, so there is
                    // nothing to resolve.
                    if (net.net_structt[k].adj != null)
                    {
                        int tpos2 = findPosByName(graphControl2.Shapes[k].GetAttachNamePC());
                        // Returning here leaves every later edge without dest and p2, and skips
                        // presetting the source fields below. The form is still built.
                        if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamePC()); return; }
                        // Reads the digits after the first three characters and makes them
                        // zero-based. For example, a name such as "E0/3" gives "3", which becomes
                        // 2.
                        int tport2 = int.Parse(graphControl2.Shapes[k].GetAttachConnectorNamePC().Substring(3)) - 1;
                        net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                    }
                }
                else if (graphControl2.Shapes[k].type == ShapeBase.what.ROU)
                {
                    if (net.net_structt[k].adj != null)//router
                    {
                        // pos tracks the last chain node filled so far; it stays null until the
                        // first attached port is resolved.
                        Ping.edgee pos = null;
                        #region router.e0
                        if (!graphControl2.Shapes[k].GetAttachNamee0().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee0();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee0()); return; }
                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee0();
                            int tport2 = -1;
                            // For a router target, the connector name maps to 0 to 3; for a switch
                            // target, the trailing number is used. Any other name leaves tport2 at
                            // -1.
                            if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 3)
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }
                            net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                            pos = net.net_structt[k].adj;
                        }
                        #endregion
                        #region router.e1
                        if (!graphControl2.Shapes[k].GetAttachNamee1().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee1();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee1()); return; }
                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee1();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 3)
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }
                            // The first pass built one chain node per attached port, in the order
                            // E0, E1, S0, S1. So after the head, pos.next is the node for this
                            // port, and only dest and p2 are still missing.
                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                            
                        }
                        #endregion
                        #region router.s0
                        if (!graphControl2.Shapes[k].GetAttachNames0().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNames0();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNames0()); return; }
                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNames0();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }
                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }
                        #endregion
                        #region router.s1
                        if (!graphControl2.Shapes[k].GetAttachNames1().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNames1();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNames1()); return; }
                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNames1();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 3)
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }
                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }
                        #endregion
                    }
                }
                else if (graphControl2.Shapes[k].type == ShapeBase.what.EXCH)
                {
                    if (net.net_structt[k].adj != null)//switch
                    {
                        Ping.edgee pos = null;
                        #region switch.01
                        if (!graphControl2.Shapes[k].GetAttachNamee01().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee01();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee01()); return; }
                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee01();
                            int tport2 = -1;
                            // A PC has only port 0.
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }

                            // Same rule as the router chain: the first pass linked nodes in port
                            // order e01 to e08, so pos.next belongs to this port.
                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
                        #region switch.02
                        if (!graphControl2.Shapes[k].GetAttachNamee02().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee02();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee02()); return; }
                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee02();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }

                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
                        #region switch.03
                        if (!graphControl2.Shapes[k].GetAttachNamee03().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee03();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee03()); return; }

                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee03();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }

                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
                        #region switch.04
                        if (!graphControl2.Shapes[k].GetAttachNamee04().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee04();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee04()); return; }

                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee04();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }

                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
                        #region switch.05
                        if (!graphControl2.Shapes[k].GetAttachNamee05().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee05();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee05()); return; }

                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee05();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }

                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
                        #region switch.06
                        if (!graphControl2.Shapes[k].GetAttachNamee06().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee06();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee06()); return; }

                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee06();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }

                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
                        #region switch.07
                        if (!graphControl2.Shapes[k].GetAttachNamee07().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee07();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee07()); return; }

                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee07();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }
                            
                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
                        #region switch.08
                        if (!graphControl2.Shapes[k].GetAttachNamee08().Equals(""))
                        {
                            string dest_name = graphControl2.Shapes[k].GetAttachNamee08();
                            int tpos2 = findPosByName(dest_name);
                            if (tpos2 < 0) { System.Windows.Forms.MessageBox.Show("未找到设备" + graphControl2.Shapes[k].GetAttachNamee08()); return; }

                            string con_name = graphControl2.Shapes[k].GetAttachConnectorNamee08();
                            int tport2 = -1;
                            if (net.net_structt[tpos2].d.device_ty == 1)
                            {
                                tport2 = 0;
                            }
                            else if (net.net_structt[tpos2].d.device_ty == 2)
                            {
                                switch (con_name)
                                {
                                    case "E0": tport2 = 0; break;
                                    case "E1": tport2 = 1; break;
                                    case "S0": tport2 = 2; break;
                                    case "S1": tport2 = 3; break;
                                }
                            }
                            else if ((net.net_structt[tpos2].d.device_ty == 3))
                            {
                                tport2 = int.Parse(con_name.Substring(3)) - 1;
                            }
                            
                            if (pos == null)
                            {
                                net.net_structt[k].adj.dest = tpos2; net.net_structt[k].adj.p2 = tport2;
                                pos = net.net_structt[k].adj;
                            }
                            else
                            {
                                pos.next.dest = tpos2; pos.next.p2 = tport2;
                                pos = pos.next;
                            }
                        }

                        #endregion
               }

                }
            }

            // An empty source_name leaves the source fields editable.
            if (!source_name.Equals(""))
            {
                this.tbx_source.Text = source_name;
                this.tbx_source.ReadOnly = true;
                // 1 selects PC; any other value selects router. The other radio button is disabled
                // so the type cannot change.
                if(source_type==1)
                {
                    this.rbt_Source_Pc.Checked = true;
                    this.rbt_Source_Router.Enabled = false;
                }
                else
                {
                    this.rbt_Source_Router.Checked = true;
                    this.rbt_Source_Pc.Enabled = false;
                }
                // Tab order starts at the first field still editable: the destination name when
                // the PC port is fixed, or the source port for a router.
                if (this.tbx_source_port.ReadOnly == true)
                {
                    this.tbx_des.TabIndex = 1;
                }
                else
                {
                    this.tbx_source_port.TabIndex = 1;
                }
            }
        }
        
        private void button1_Click(object sender, EventArgs e)
        {
            if (tbx_source.Text.Trim().Equals(""))
            { System.Windows.Forms.MessageBox.Show("请输入起始设备名"); return; }
            if (tbx_source_port.Text.Trim().Equals(""))
            { System.Windows.Forms.MessageBox.Show("请输入起始设备的端口号"); return; }
            if (tbx_des.Text.Trim().Equals(""))
            { System.Windows.Forms.MessageBox.Show("请输入目的设备名"); return; }
            if (tbx_des_port.Text.Trim().Equals(""))
            { System.Windows.Forms.MessageBox.Show("请输入目的设备的端口号"); return; }
            string name_start = tbx_source.Text.Trim().ToLower();
            string name_des = tbx_des.Text.Trim().ToLower();
            // Names are lowercased to match the stored dname.
            int start_pos = findPosByName(name_start);
            int des_pos = findPosByName(name_des);
            if (start_pos < 0)
            { System.Windows.Forms.MessageBox.Show("未找到设备" + tbx_source.Text.Trim()); return; }
            int start_port, des_port;
            // A PC's port is fixed at 0 and a router has ports 0 to 3, so both ends must fall in 0
            // to 3.
            if (!int.TryParse(tbx_source_port.Text.Trim(), out start_port) || !int.TryParse(tbx_des_port.Text.Trim(), out des_port)
                || start_port < 0 || start_port > 3 || des_port < 0 || des_port > 3)
            { System.Windows.Forms.MessageBox.Show("端口号只能是0,1,2,3"); return; }
            // path decides reachability between the two device indices and ports.
            if (net.path(start_pos, start_port, des_pos, des_port)) { result.Text = "能够通信"; }
            else { result.Text = "不能够通信"; }
        }

        private void rbt_Source_Pc_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked == true)
            {
                this.source_type = 1;
                // A PC has only port 0, so the port is fixed and locked.
                this.tbx_source_port.Text = "0";
                this.tbx_source_port.ReadOnly = true;
            }  
            
        }

        private void rbt_Source_Router_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked == true)
            {
                this.source_type = 2;
                // The port is cleared so a router port has to be typed; button1_Click rejects an
                // empty one.
                this.tbx_source_port.Text = "";
                this.tbx_source_port.ReadOnly = false;
            }

        }

        private void rbt_des_Pc_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked == true)
            {
                this.des_type = 1;
                this.tbx_des_port.Text = "0";
                this.tbx_des_port.ReadOnly = true;

            }
        }

        private void rbt_des_Router_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked == true)
            {
                this.des_type = 2;
                this.tbx_des_port.Text = "";
                this.tbx_des_port.ReadOnly = false;

            }
        }

        
        private void tbx_source_port_KeyPress(object sender, KeyPressEventArgs e)
        {
            char k = e.KeyChar;
            // Lets through number characters, Enter and Backspace. char.IsNumber also accepts
            // non-ASCII numerals, and the TryParse and range check in button1_Click are what
            // finally limit the port.
            if ((!char.IsNumber(k) && k != '\r' && k != '\b')) e.Handled = true /*如果输入的不是数字，就忽略该动作*/;
        }

        private void tbx_des_port_KeyPress(object sender, KeyPressEventArgs e)
        {
            char k = e.KeyChar;
            if ((!char.IsNumber(k) && k != '\r' && k != '\b')) e.Handled = true /*如果输入的不是数字，就忽略该动作*/;
        }

    }
}
