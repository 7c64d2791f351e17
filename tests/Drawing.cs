using System;
using System.Linq;
using System.Windows.Forms;
using NetronLight;

/// <summary>
/// Test helpers: a device's port by name, and a settings window filled in and closed with OK.
/// </summary>
static class Drawing
{
    public static Connector Port(ShapeBase shape, string name)
    {
        return shape.connectors.Single(c => c.Name == name);
    }

    public static void Wire(GraphControl g, ShapeBase a, string pa, ShapeBase b, string pb)
    {
        g.Connect(Port(a, pa), Port(b, pb));
    }

    /// <summary>
    /// Runs open, which shows a modal window; once it shows, fill enters values and OK is pressed.
    /// </summary>
    public static void ConfigWith(Action open, Action<Form> fill)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (form == null)
                return;
            timer.Stop();
            fill(form);
            ((Button)Find(form, "btn_OK")).PerformClick();
        };
        timer.Start();
        open();
        timer.Dispose();
    }

    public static Control Find(Form form, string name)
    {
        return form.Controls.Find(name, true).Single();
    }

    public static void Type(Form form, string field, string dotted)
    {
        string[] octets = dotted.Split('.');
        for (int i = 0; i < octets.Length; i++)
            Find(form, field + (i + 1)).Text = octets[i];
    }
}
