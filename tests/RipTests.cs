/*
 * Builds routers in a GraphControl, where a shape's graph index is the order it was added, and
 * checks their routing tables. Each table is statitems read from index 1 up to statnum. Two tests
 * run RIP.Rip_all over wired routers and check the learned hop counts and outgoing ports, and one
 * also checks the Rip.txt report it writes in the working directory. The last test calls each
 * table routine directly, using the graph index, and tracks the table through every step.
 */
using System.IO;
using System.Linq;
using NetronLight;
using Xunit;
using static Drawing;

public class RipTests
{
    GraphControl g = new GraphControl();

    /// <summary>
    /// Only E0 and E1 are set, with /24 masks; S0 and S1 keep their defaults unless a test sets
    /// them.
    /// </summary>
    Router NewRouter(string e0, string e1)
    {
        Router r = new Router(g);
        string[] a = e0.Split('.'), b = e1.Split('.');
        r.e0ip1 = a[0]; r.e0ip2 = a[1]; r.e0ip3 = a[2]; r.e0ip4 = a[3];
        r.e1ip1 = b[0]; r.e1ip2 = b[1]; r.e1ip3 = b[2]; r.e1ip4 = b[3];
        r.e0sub1 = r.e0sub2 = r.e0sub3 = r.e1sub1 = r.e1sub2 = r.e1sub3 = "255";
        r.e0sub4 = r.e1sub4 = "0";
        g.AddShape(r);
        return r;
    }

    static ShapeBase.statitem Route(ShapeBase s, string net)
    {
        // Slot 0 is skipped because entries start at 1, and Single throws unless exactly one entry
        // has that network.
        return s.statitems.Skip(1).Take(s.statnum).Single(e => string.Join(".", e.net1, e.net2, e.net3, e.net4) == net);
    }

    [Fact]
    public void RipCarriesEachRoutersFarNetworkToTheOther()
    {
        Router r1 = NewRouter("10.0.1.1", "10.0.12.1");
        Router r2 = NewRouter("10.0.12.2", "10.0.2.1");
        Wire(g, r1, "E1", r2, "E0");

        RIP.Rip_all(g);

        Assert.Equal(2, Route(r1, "10.0.2.0").hop);
        Assert.Equal("E1", Route(r1, "10.0.2.0").door);
        Assert.Equal(2, Route(r2, "10.0.1.0").hop);
        Assert.Equal("E0", Route(r2, "10.0.1.0").door);
        Assert.Equal(1, Route(r1, "10.0.1.0").hop);
        // Rip_all is expected to have written this file in the current directory.
        string text = File.ReadAllText("Rip.txt");
        Assert.Contains("路由器" + r1.Text + "共" + r1.statnum, text);
        Assert.Contains("路由器" + r2.Text + "共" + r2.statnum, text);
        Assert.Contains("10.0.2.0", text);
    }

    [Fact]
    public void RoundWithAChangeReportsItThoughALaterLinkDisagrees()
    {
        Router other = NewRouter("10.0.99.1", "0.0.0.0");
        Router r1 = NewRouter("10.0.1.1", "10.0.12.1");
        Router r2 = NewRouter("10.0.12.2", "10.0.23.1");
        Router r3 = NewRouter("10.0.23.2", "10.0.3.1");
        r3.s0ip1 = "10"; r3.s0ip2 = "0"; r3.s0ip3 = "34"; r3.s0ip4 = "1";
        r3.s0sub1 = r3.s0sub2 = r3.s0sub3 = "255"; r3.s0sub4 = "0";
        Wire(g, r1, "E1", r2, "E0");
        Wire(g, r2, "E1", r3, "E0");
        Wire(g, r3, "S0", other, "E0");

        RIP.Rip_all(g);

        Assert.Equal(3, Route(r1, "10.0.3.0").hop);
        Assert.Equal(3, Route(r3, "10.0.1.0").hop);
    }

    static void Add(ShapeBase s, string net, string next, string door, int hop)
    {
        string[] n = net.Split('.'), x = next.Split('.');
        // statnum is incremented before the write, so the first entry lands in slot 1.
        s.statnum++;
        s.statitems[s.statnum] = new ShapeBase.statitem
        {
            net1 = n[0], net2 = n[1], net3 = n[2], net4 = n[3], sub1 = "255", sub2 = "255", sub3 = "255", sub4 = "0",
            next1 = x[0], next2 = x[1], next3 = x[2], next4 = x[3], door = door, hop = hop
        };
    }

    static string Next(ShapeBase s, string net)
    {
        ShapeBase.statitem e = Route(s, net);
        return string.Join(".", e.next1, e.next2, e.next3, e.next4);
    }

    [Fact]
    public void TableCallsKeepTheirRules()
    {
        // r is graph index 0 because the field initializer gives each test a fresh graph.
        Router r = NewRouter("10.0.1.1", "10.0.12.1");
        Add(r, "10.0.1.0", "10.0.1.1", "E0", 1);
        Add(r, "10.0.2.0", "10.0.12.2", "E1", 2);
        Add(r, "10.0.3.0", "10.0.12.2", "E1", 3);
        Add(r, "10.0.4.0", "10.0.13.2", "S0", 2);

        // Next hops change on learned entries only, matched by old next hop, by port, or both.
        Assert.True(RIP.adjust_neighbByOip(g, 0, "10", "0", "12", "2", "10", "0", "12", "9", "255", "255", "255", "0"));
        Assert.Equal("10.0.12.9", Next(r, "10.0.3.0"));
        Assert.True(RIP.adjust_neighbByPort(g, 0, "S0", "10", "0", "13", "9", "255", "255", "255", "0"));
        Assert.Equal("10.0.13.9", Next(r, "10.0.4.0"));
        // E0 carries only the direct entry, so nothing changes and the call reports false.
        Assert.False(RIP.adjust_neighbByPort(g, 0, "E0", "10", "0", "1", "9", "255", "255", "255", "0"));
        Assert.False(RIP.adjust_neighbByOipAndPort(g, 0, "E0", "10", "0", "12", "9", "10", "0", "12", "7", "255", "255", "255", "0"));
        Assert.True(RIP.adjust_neighbByOipAndPort(g, 0, "E1", "10", "0", "12", "9", "10", "0", "12", "7", "255", "255", "255", "0"));
        Assert.Equal("10.0.12.7", Next(r, "10.0.2.0"));

        // Both learned entries on E1, one after the other, go; the direct one stays.
        Assert.True(RIP.delete_ItemByInf(g, 0, "E1"));
        Assert.Equal(2, r.statnum);

        // An entry appended after a delete leaves the entries before it intact.
        Assert.True(RIP.alter_item(g, 0, "0", "0", "0", "0", "10", "0", "5", "1", "255", "255", "255", "0"));
        Assert.Equal(3, r.statnum);
        Assert.Equal(new[] { "10.0.1.0", "10.0.4.0", "10.0.5.0" },
            r.statitems.Skip(1).Take(3).Select(e => string.Join(".", e.net1, e.net2, e.net3, e.net4)));
        Assert.Equal(1, Route(r, "10.0.5.0").hop);
        // A new address with an empty octet is rejected and the table keeps three entries.
        Assert.False(RIP.alter_item(g, 0, "10", "0", "5", "1", "10", "0", "", "1", "255", "255", "255", "0"));
        Assert.Equal(3, r.statnum);

        // delete_item_SR takes a direct entry by network, delete_Item a learned one by next hop.
        Assert.True(RIP.delete_item_SR(g, 0, "10", "0", "5", "0"));
        Assert.False(RIP.delete_item_SR(g, 0, "10", "0", "4", "0"));
        Assert.False(RIP.delete_Item(g, 0, "10", "0", "1", "1"));
        Assert.True(RIP.delete_Item(g, 0, "10", "0", "13", "9"));
        RIP.delete_ItemByPos(g, 0, 1);
        Assert.Equal(0, r.statnum);

        // The direct entries follow the interfaces: a changed address rewrites its entry.
        Assert.True(RIP.adjust_routerTable_directNet(g, 0));
        Assert.Equal("E0", Route(r, "10.0.1.0").door);
        Assert.Equal("E1", Route(r, "10.0.12.0").door);
        r.e0ip3 = "7";
        RIP.adjust_routerTable_directNet(g, 0);
        Assert.Equal(2, r.statnum);
        Assert.Equal("E0", Route(r, "10.0.7.0").door);

        // A switch's VLAN becomes a direct entry; the default VLAN does not.
        Exchange sw = new Exchange(g);
        g.AddShape(sw);
        Assert.False(RIP.add_item(g, 1));
        sw.vlannum = 2;
        sw.vlans[2].net1 = "10"; sw.vlans[2].net2 = "0"; sw.vlans[2].net3 = "9"; sw.vlans[2].net4 = "1";
        sw.vlans[2].sub1 = sw.vlans[2].sub2 = sw.vlans[2].sub3 = "255"; sw.vlans[2].sub4 = "0";
        Assert.True(RIP.add_item(g, 1));
        // A second call still returns true but adds no duplicate, so statnum stays 1.
        Assert.True(RIP.add_item(g, 1));
        Assert.Equal(1, sw.statnum);
        Assert.Equal("", Route(sw, "10.0.9.0").door);

        // Clearing S1, the only interface set, removes its entry and reports the change.
        Router serial = NewRouter("0.0.0.0", "0.0.0.0");
        serial.s1ip1 = "10"; serial.s1ip2 = "0"; serial.s1ip3 = "14"; serial.s1ip4 = "1";
        serial.s1sub1 = serial.s1sub2 = serial.s1sub3 = "255"; serial.s1sub4 = "0";
        Assert.True(RIP.adjust_routerTable_directNet(g, 2));
        Assert.Equal("S1", Route(serial, "10.0.14.0").door);
        serial.s1ip1 = serial.s1ip2 = serial.s1ip3 = serial.s1ip4 = "0";
        Assert.True(RIP.adjust_routerTable_directNet(g, 2));
        Assert.Equal(0, serial.statnum);
    }
}
