/*
 * Builds a net_struct topology by hand and checks what net.path(source, port, destination, port)
 * answers. Each helper appends a device at index net_len and returns that index. Link then pushes
 * an edge onto the adjacency lists of both ends. The tests cover PCs in one subnet or in two, a
 * router joining two subnets, a loop of two switches and a router, and switch-to-switch links with
 * and without trunking.
 */
using Ping;
using Xunit;

public class PingModelTests
{
    net_struct net = new net_struct();

    /// <summary>
    /// The name includes the current net_len, so every device gets a distinct name.
    /// </summary>
    int Pc(string ip, string mask, string gate)
    {
        pcc pc = new pcc { device_ty = 1, dname = "pc" + net.net_len };
        pc.inf = new interfacee { ip = Ip(ip), subnet_mask = Ip(mask) };
        pc.Default_Gateway = Ip(gate);
        return Add(pc);
    }

    int Switch(bool trunks)
    {
        // Eight ports, all in VLAN "1" and all with the same trunk flag, plus eight VLAN entries
        // with ids "1" to "8" that share one address.
        Switchh s = new Switchh { device_ty = 3, dname = "sw" + net.net_len, p = new portt[8], v = new Vlann[8] };
        for (int k = 0; k < 8; k++)
        {
            s.p[k] = new portt { vlan = "1", is_trunk = trunks };
            s.v[k] = new Vlann { id = (k + 1).ToString(), ip = Ip("192.168.0.100"), Subnet_Mask = Ip("255.255.255.0") };
        }
        return Add(s);
    }

    int Router(string e0, string e1)
    {
        router r = new router { device_ty = 2, dname = "r" + net.net_len, inf = new interfacee[4], router_table = new router_item[100] };
        string[] ips = { e0, e1, "0.0.0.0", "0.0.0.0" };
        string[] ids = { "E0", "E1", "S0", "S1" };
        for (int k = 0; k < 4; k++)
            r.inf[k] = new interfacee { id = ids[k], ip = Ip(ips[k]), subnet_mask = Ip("255.255.255.0") };
        return Add(r);
    }

    int Add(devicee d)
    {
        net.net_structt[net.net_len] = new item { d = d };
        // Post-increment returns the slot just filled, so the first device is 0.
        return net.net_len++;
    }

    void Link(int a, int pa, int b, int pb)
    {
        // The new edge becomes the list head, and the mirror edge swaps the ports, so p1 is always
        // the port on the node that owns the list.
        net.net_structt[a].adj = new edgee { dest = b, p1 = pa, p2 = pb, next = net.net_structt[a].adj };
        net.net_structt[b].adj = new edgee { dest = a, p1 = pb, p2 = pa, next = net.net_structt[b].adj };
    }

    static int[] Ip(string s)
    {
        // int.Parse throws on an empty or non-numeric octet.
        return System.Array.ConvertAll(s.Split('.'), int.Parse);
    }

    [Fact]
    public void PcsBehindOneSwitchVlanReachEachOtherOnlyInOneSubnet()
    {
        int a = Pc("10.0.0.1", "255.255.255.0", "10.0.0.254");
        int b = Pc("10.0.0.2", "255.255.255.0", "10.0.0.254");
        int c = Pc("10.0.1.2", "255.255.255.0", "10.0.1.254");
        int s = Switch(false);
        Link(a, 0, s, 0);
        Link(b, 0, s, 1);
        Link(c, 0, s, 2);

        Assert.True(net.path(a, 0, b, 0));
        Assert.False(net.path(a, 0, c, 0));
        // A switch is not a reachable destination.
        Assert.False(net.path(a, 0, s, 0));
    }

    [Fact]
    public void RouterWithAnInterfaceInEachSubnetJoinsThem()
    {
        int a = Pc("10.0.0.1", "255.255.255.0", "10.0.0.254");
        int b = Pc("10.0.1.2", "255.255.255.0", "10.0.1.254");
        int r = Router("10.0.0.254", "10.0.1.254");
        Link(a, 0, r, 0);
        Link(r, 1, b, 0);

        Assert.True(net.path(a, 0, b, 0));
        Assert.True(net.path(a, 0, r, 1));
    }

    [Fact]
    public void SearchStopsAtThePathFoundFirstThoughAnotherRouteIsLeft()
    {
        int a = Pc("10.0.0.1", "255.255.255.0", "10.0.0.254");
        int s1 = Switch(true);
        int s2 = Switch(true);
        // Both router ports are in a's subnet, and a reaches them two ways: through s1 to E1, or
        // through s1 and s2 to E0.
        int r = Router("10.0.0.254", "10.0.0.253");
        Link(a, 0, s1, 0);
        Link(s1, 2, r, 1);
        Link(s1, 1, s2, 1);
        Link(s2, 2, r, 0);

        Assert.True(net.path(a, 0, r, 0));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TwoSwitchesInARowPassThePacketOnlyOverTrunks(bool trunks)
    {
        int a = Pc("10.0.0.1", "255.255.255.0", "10.0.0.254");
        int b = Pc("10.0.0.2", "255.255.255.0", "10.0.0.254");
        int s1 = Switch(trunks);
        int s2 = Switch(trunks);
        Link(a, 0, s1, 0);
        // The two switches meet on port index 7; only trunk ports carry the packet between them.
        Link(s1, 7, s2, 7);
        Link(s2, 0, b, 0);

        Assert.Equal(trunks, net.path(a, 0, b, 0));
    }
}
