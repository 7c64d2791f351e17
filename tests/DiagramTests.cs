/*
 * Checks the canvas and the settings windows through their real controls. Devices are wired with
 * the Drawing helpers, and each settings window is opened through ConfigWith. ConfigWith's
 * callback fills boxes found by name before the assertions read the shape's fields.
 */
using System.Windows.Forms;
using NetronLight;
using Xunit;
using static Drawing;

public class DiagramTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so every test gets a fresh canvas.
    /// </summary>
    GraphControl g = new GraphControl();

    [Fact]
    public void WiringNamesTheFarDeviceAndPortOnBothEnds()
    {
        Computer pc = new Computer(g);
        Exchange sw = new Exchange(g);
        g.AddShape(pc);
        g.AddShape(sw);
        Wire(g, pc, "PC", sw, "E0/3");

        Assert.Equal(pc.Text, sw.GetAttachNamee03());
        Assert.Equal("PC", sw.GetAttachConnectorNamee03());
        Assert.Equal(sw.Text, pc.GetAttachNamePC());
        Assert.Equal("E0/3", pc.GetAttachConnectorNamePC());
        Assert.Equal("", sw.GetAttachNamee04());
        // Both devices start at the same rectangle, so AddShape moves the switch 140 right, from x
        // 20 to 160. Its box inflated by 20 then spans 140 to 280 and no longer meets the PC's 20
        // to 120.
        Assert.False(pc.Bounds.IntersectsWith(sw.Bounds));
    }

    [Fact]
    public void PcSettingsWindowKeepsWhatOkWrites()
    {
        Computer pc = new Computer(g);
        ConfigWith(() => pc.Config(pc), f =>
        {
            Type(f, "ipaddress", "10.0.0.1");
            Type(f, "submask", "255.255.255.0");
            Type(f, "gateway", "10.0.0.254");
        });

        Assert.Equal(new[] { "10", "0", "0", "1", "255", "0", "254" },
            new[] { pc.ipaddress1, pc.ipaddress2, pc.ipaddress3, pc.ipaddress4, pc.submask1, pc.submask4, pc.gateway4 });
    }

    [Fact]
    public void RouterSettingsWindowKeepsEachInterface()
    {
        Router r = new Router(g);
        ConfigWith(() => r.Config(r), f =>
        {
            Type(f, "e0ip", "10.0.1.1");
            Type(f, "e1sub", "255.255.0.0");
            Type(f, "s0ip", "10.0.3.1");
            Type(f, "s1sub", "255.0.0.0");
        });

        Assert.Equal(new[] { "10", "1", "1", "255", "3", "255", "0" },
            new[] { r.e0ip1, r.e0ip3, r.e0ip4, r.e1sub2, r.s0ip3, r.s1sub1, r.s1sub2 });

        // Opened again, the window shows what was kept.
        string shown = null;
        ConfigWith(() => r.Config(r), f => shown = Find(f, "e0ip3").Text);
        Assert.Equal("1", shown);
    }

    [Fact]
    public void SwitchSettingsWindowAddsAVlanAndSetsTrunks()
    {
        Exchange sw = new Exchange(g);
        ConfigWith(() => sw.Config(sw), f =>
        {
            ((Button)Find(f, "btn_AddVlan")).PerformClick();
            Type(f, "net", "10.0.2.1");
            ((CheckBox)Find(f, "e02")).Checked = true;
            ((CheckBox)Find(f, "trunk8")).Checked = true;
            ((ComboBox)Find(f, "cbx_vlan")).SelectedIndex = 0;
            ((CheckBox)Find(f, "e02")).Checked = false;
        });

        // Picking VLAN 1 stored VLAN 2's boxes first, so clearing e02 afterwards went only to VLAN
        // 1, which OK then saved.
        Assert.Equal(2, sw.vlannum);
        Assert.Equal("2", sw.vlans[2].NO);
        Assert.Equal("10", sw.vlans[2].net1);
        Assert.True(sw.vlans[2].e02);
        Assert.False(sw.vlans[1].e02);
        Assert.True(sw.vlans[1].e01);
        Assert.Equal("192", sw.vlans[1].net1);
        Assert.True(sw.trunk8);
        Assert.False(sw.trunk1);
    }
}
