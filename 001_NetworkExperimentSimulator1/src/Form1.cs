using System;
using System.Windows.Forms;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// The main window: the canvas fills it, and its menu places devices on it.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private NetronLight.GraphControl graphControl1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_Device;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.graphControl1 = new NetronLight.GraphControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menu_Device = new System.Windows.Forms.ToolStripMenuItem("添加设备");
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menu_Device.DropDownItems.Add("PC", null, new System.EventHandler(this.menu_PC_Click));
            this.menu_Device.DropDownItems.Add("路由器", null, new System.EventHandler(this.menu_Router_Click));
            this.menu_Device.DropDownItems.Add("交换机", null, new System.EventHandler(this.menu_Exchange_Click));
            this.menuStrip1.Items.Add(this.menu_Device);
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
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
