/*
 * Builds a small drawing of two PCs on different /24 networks joined by a router, either directly
 * or through a switch on each side, then drives Ping_Form by typing into its boxes and clicking
 * buttons, and checks the text of its result control. Draw fills the shared fields pc1 and pc2 as
 * well as returning the graph, so each new drawing replaces the PCs that PingFromPc1 pings
 * between. The last test saves the switched drawing through Form1.Save, opens it into an empty
 * graph with Form1.Open and pings across the copy.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetronLight;
using Network_Experiment_Simulator_1;
using Xunit;
using static Drawing;

public class PingFormTests
{
    GraphControl g;
    Computer pc1, pc2;

    static void SetPc(ShapeBase pc, string ip, string gate)
    {
        string[] a = ip.Split('.'), b = gate.Split('.');
        pc.ipaddress1 = a[0]; pc.ipaddress2 = a[1]; pc.ipaddress3 = a[2]; pc.ipaddress4 = a[3];
        pc.gateway1 = b[0]; pc.gateway2 = b[1]; pc.gateway3 = b[2]; pc.gateway4 = b[3];
        pc.submask1 = pc.submask2 = pc.submask3 = "255";
        pc.submask4 = "0";
    }

    public PingFormTests()
    {
        // xUnit creates a new instance for each test, so every test starts from its own switched
        // drawing.
        g = Draw(true);
    }

    /// <summary>
    /// PC – switch – router – switch – PC, or with no switches PC – router – PC, with the
    /// router's E0 and E1 in the two PCs' networks.
    /// </summary>
    GraphControl Draw(bool switches)
    {
        GraphControl graph = new GraphControl();
        pc1 = new Computer(graph);
        Exchange sw1 = new Exchange(graph);
        Router r = new Router(graph);
        Exchange sw2 = new Exchange(graph);
        pc2 = new Computer(graph);
        // Without switches only the three shapes in the second array are added to the graph.
        foreach (ShapeBase s in switches ? new ShapeBase[] { pc1, sw1, r, sw2, pc2 } : new ShapeBase[] { pc1, r, pc2 })
            graph.AddShape(s);
        if (switches)
        {
            Wire(graph, pc1, "PC", sw1, "E0/1");
            Wire(graph, sw1, "E0/2", r, "E0");
            Wire(graph, r, "E1", sw2, "E0/1");
            Wire(graph, sw2, "E0/2", pc2, "PC");
        }
        else
        {
            Wire(graph, pc1, "PC", r, "E0");
            Wire(graph, r, "E1", pc2, "PC");
        }
        SetPc(pc1, "10.0.1.2", "10.0.1.1");
        SetPc(pc2, "10.0.2.2", "10.0.2.1");
        r.e0ip1 = r.e1ip1 = "10"; r.e0ip2 = r.e1ip2 = "0"; r.e0ip3 = "1"; r.e1ip3 = "2"; r.e0ip4 = r.e1ip4 = "1";
        r.e0sub1 = r.e0sub2 = r.e0sub3 = r.e1sub1 = r.e1sub2 = r.e1sub3 = "255";
        r.e0sub4 = r.e1sub4 = "0";
        return graph;
    }

    string PingFromPc1(GraphControl graph)
    {
        using (Ping_Form form = new Ping_Form(graph, pc1.Text, 1))
        {
            form.Show();
            Find(form, "tbx_des").Text = pc2.Text;
            ((Button)Find(form, "button1")).PerformClick();
            return Find(form, "result").Text;
        }
    }

    [Fact]
    public void PingAnswersWhetherTheRouterJoinsTheTwoPcs()
    {
        Assert.Equal("能够通信", PingFromPc1(g));
        SetPc(pc2, "10.0.3.2", "10.0.3.1");
        Assert.Equal("不能够通信", PingFromPc1(g));
        // Draw(false) runs before PingFromPc1's body, so pc1 and pc2 already name the new
        // drawing's PCs.
        Assert.Equal("能够通信", PingFromPc1(Draw(false)));
    }

    /// <summary>
    /// Presses 开始测试, closing any message it shows, and returns the result box.
    /// </summary>
    static string Test(Form form)
    {
        // A WinForms timer ticks inside the message loop of a modal box, so it can close any
        // message the click opens; otherwise PerformClick would not return.
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box != null)
                    box.Close();
            };
            timer.Start();
            ((Button)Find(form, "button1")).PerformClick();
        }
        return Find(form, "result").Text;
    }

    [Fact]
    public void PingRefusesAnUnknownSourceAndARouterPortPastThree()
    {
        using (Ping_Form form = new Ping_Form(g, "", 0))
        {
            form.Show();
            Find(form, "tbx_source").Text = "PC99";
            Find(form, "tbx_des").Text = pc2.Text;
            // The unknown source name leaves the result empty.
            Assert.Equal("", Test(form));
            Find(form, "tbx_source").Text = pc1.Text;
            // Shapes[2] is the router, the third shape added in the switched drawing.
            Find(form, "tbx_des").Text = g.Shapes[2].Text;
            ((RadioButton)Find(form, "rbt_des_Router")).Checked = true;
            // Port 4 is refused and leaves the result empty, while port 1 gets the reachable
            // answer.
            Find(form, "tbx_des_port").Text = "4";
            Assert.Equal("", Test(form));
            Find(form, "tbx_des_port").Text = "1";
            Assert.Equal("能够通信", Test(form));
        }
    }

    [Fact]
    public void SavedDrawingOpensWithItsDevicesAddressesAndCables()
    {
        string file = Path.GetTempFileName();
        Form1.Save(g, file);
        GraphControl opened = new GraphControl();
        // PCnum is reset before opening, and the next assertion checks that a new Computer still
        // gets a name that no opened shape uses.
        Computer.PCnum = 1;
        Form1.Open(opened, file);
        File.Delete(file);
        Assert.DoesNotContain(new Computer(opened).Text, opened.Shapes.Select(s => s.Text));

        // Five shapes and four cables match the switched drawing.
        Assert.Equal(5, opened.Shapes.Count);
        Assert.Equal(4, opened.Connections.Count);
        Assert.Equal(pc1.Text, opened.Shapes[0].Text);
        Assert.Equal("1", opened.Shapes[2].e0ip3);
        Assert.Equal(opened.Shapes[1].Text, opened.Shapes[0].GetAttachNamePC());
        // Expected to be E0, the router port that sw1's E0/2 was wired to.
        Assert.Equal("E0", opened.Shapes[1].GetAttachConnectorNamee02());
        Assert.Equal("能够通信", PingFromPc1(opened));
    }
}
