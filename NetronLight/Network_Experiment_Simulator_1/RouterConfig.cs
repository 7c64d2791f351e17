using System;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// Router settings: address and mask of E0, E1, S0 and S1. It opens itself as a dialog.
    /// </summary>
    public class RouterConfig : ConfigForm
    {
        public RouterConfig(ShapeBase shape) : base(shape, "路由器设置")
        {
            foreach (string port in new string[] { "e0", "e1", "s0", "s1" })
            {
                AddRow(port.ToUpper() + " IP地址：", Octets(port + "ip"));
                AddRow(port.ToUpper() + " 子网掩码：", Octets(port + "sub"));
            }
            AddButtons();
            LoadFields(shape, edits);
            ShowDialog();
        }
    }
}
