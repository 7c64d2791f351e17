using System;
using System.Windows.Forms;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// The main window: the canvas fills it.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private NetronLight.GraphControl graphControl1;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.graphControl1 = new NetronLight.GraphControl();
            this.SuspendLayout();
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
            this.Name = "Form1";
            this.Text = "网络实验模拟器";
            this.ResumeLayout(false);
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
