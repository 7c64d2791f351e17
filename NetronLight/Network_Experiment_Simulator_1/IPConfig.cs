/*
 * Builds the PC settings window: three rows of four boxes named after ShapeBase's ipaddress,
 * submask and gateway fields, loaded from the shape; it doesn't show itself.
 */
using System;
using NetronLight;

namespace Network_Experiment_Simulator_1
{
    /// <summary>
    /// PC settings: address, mask and default gateway.
    /// </summary>
    public class IPConfig : ConfigForm
    {
        public IPConfig(ShapeBase shape) : base(shape, "PC设置")
        {
            AddRow("IP地址：", Octets("ipaddress"));
            AddRow("子网掩码：", Octets("submask"));
            AddRow("默认网关：", Octets("gateway"));
            AddButtons();
            LoadFields(shape, edits);
        }
    }
}
