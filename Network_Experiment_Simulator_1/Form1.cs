/*
 * Runs the main window: a menu over a canvas that fills the rest. The device items add a new
 * Computer, Router or Exchange to the canvas. Ping opens a dialog seeded with the selected device,
 * and RIP runs Rip_all on the canvas and then shows the text of Rip.txt. File saves or loads the
 * whole drawing with BinaryFormatter through Save and Open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// The main window: the canvas fills it; its menu places devices, tests a path (Ping), runs
    /// RIP, and saves and opens the drawing.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// The canvas holding every device and cable; every menu action works on it.
        /// </summary>
        private NetronLight.GraphControl graphControl1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_File;
        private System.Windows.Forms.ToolStripMenuItem menu_Device;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.graphControl1 = new NetronLight.GraphControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menu_File = new System.Windows.Forms.ToolStripMenuItem("文件");
            this.menu_Device = new System.Windows.Forms.ToolStripMenuItem("添加设备");
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menu_Device.DropDownItems.Add("PC", null, new System.EventHandler(this.menu_PC_Click));
            this.menu_Device.DropDownItems.Add("路由器", null, new System.EventHandler(this.menu_Router_Click));
            this.menu_Device.DropDownItems.Add("交换机", null, new System.EventHandler(this.menu_Exchange_Click));
            this.menu_File.DropDownItems.Add("打开", null, new System.EventHandler(this.menu_Open_Click));
            this.menu_File.DropDownItems.Add("保存", null, new System.EventHandler(this.menu_Save_Click));
            this.menuStrip1.Items.Add(this.menu_File);
            this.menuStrip1.Items.Add(this.menu_Device);
            this.menuStrip1.Items.Add("Ping", null, new System.EventHandler(this.menu_Ping_Click));
            this.menuStrip1.Items.Add("RIP", null, new System.EventHandler(this.menu_Rip_Click));
            // 
            // graphControl1
            // 
            this.graphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphControl1.Name = "graphControl1";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.graphControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "网络实验模拟器";
            this.ResumeLayout(false);
        }

        private void menu_PC_Click(object sender, System.EventArgs e)
        {
            this.graphControl1.AddShape(new Computer(this.graphControl1));
        }

        private void menu_Router_Click(object sender, System.EventArgs e)
        {
            this.graphControl1.AddShape(new Router(this.graphControl1));
        }

        private void menu_Exchange_Click(object sender, System.EventArgs e)
        {
            this.graphControl1.AddShape(new Exchange(this.graphControl1));
        }

        /// <summary>
        /// A selected PC or router is the source of the test; with none, the user types it.
        /// </summary>
        private void menu_Ping_Click(object sender, System.EventArgs e)
        {
            ShapeBase shape = this.graphControl1.SelectedShape;
            string source_name = "";
            // 0 means no source, 1 a PC and 2 a router; a selected switch or no selection leaves 0
            // and an empty name.
            int source_type = 0;
            if (shape != null && shape.type == ShapeBase.what.PC)
            {
                source_name = shape.Text;
                source_type = 1;
            }
            else if (shape != null && shape.type == ShapeBase.what.ROU)
            {
                source_name = shape.Text;
                source_type = 2;
            }
            new Ping_Form(this.graphControl1, source_name, source_type).ShowDialog(this);
        }

        private void menu_Rip_Click(object sender, System.EventArgs e)
        {
            // Rip.txt is a relative path, so it is read from the process's current directory after
            // Rip_all returns.
            RIP.Rip_all(this.graphControl1);
            Form form = new Form();
            form.Text = "Rip.txt";
            form.ClientSize = new Size(760, 480);
            TextBox box = new TextBox();
            box.Multiline = true;
            box.ReadOnly = true;
            box.WordWrap = false;
            box.ScrollBars = ScrollBars.Both;
            box.Dock = DockStyle.Fill;
            box.Text = File.ReadAllText("Rip.txt");
            form.Controls.Add(box);
            form.ShowDialog(this);
        }

        private void menu_Save_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "网络实验文件 (*.net)|*.net";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                Save(this.graphControl1, dialog.FileName);
        }

        private void menu_Open_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "网络实验文件 (*.net)|*.net";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                Open(this.graphControl1, dialog.FileName);
        }

        internal static void Save(GraphControl graphControl, string file)
        {
            // FileMode.Create overwrites a file that already exists.
            using (FileStream stream = new FileStream(file, FileMode.Create))
                new BinaryFormatter().Serialize(stream, new AllCollection(graphControl));
        }

        internal static void Open(GraphControl graphControl, string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open))
            {
                AllCollection all = (AllCollection)new BinaryFormatter().Deserialize(stream);
                // Attach is needed after loading because the control references on devices and
                // ports are not serialized; it hooks each device and port to this canvas and
                // clears selection and hover.
                graphControl.Attach(all.shapes, all.connections);
            }
            // The name counters go on past the numbers in the file, so a device added next gets a
            // name of its own.
            foreach (ShapeBase shape in graphControl.Shapes)
            {
                // The number starts at the name's first digit: "Router12" gives 12, so next is 13;
                // Math.Max keeps a counter that is already higher.
                int next = int.Parse(shape.Text.Substring(shape.Text.IndexOfAny("0123456789".ToCharArray()))) + 1;
                if (shape is Computer)
                    Computer.PCnum = Math.Max(Computer.PCnum, next);
                else if (shape is Router)
                    Router.routernum = Math.Max(Router.routernum, next);
                else if (shape is Exchange)
                    Exchange.exchangenum = Math.Max(Exchange.exchangenum, next);
            }
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs the message loop on this STA thread until the main window closes; the file
            // dialogs need the single-threaded apartment.
            Application.Run(new Form1());
        }
    }
}
