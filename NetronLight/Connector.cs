using System;
using System.Collections.Generic;
using System.Drawing;

namespace NetronLight
{
    /// <summary>
    /// A device port, or one end of a cable. A port lists in attachedConnectors the cable ends
    /// plugged into it; a cable end knows its Connection (Con) and the port it is plugged into
    /// (AttachedTo).
    /// </summary>
    [Serializable]
    public class Connector
    {
        public ConnectorCollection attachedConnectors = new ConnectorCollection();

        public Connector(Point p, GraphControl site)
        {
            Point = p;
            Site = site;
        }

        [field: NonSerialized]
        public GraphControl Site { get; set; }
        public string Name { get; set; }
        public ShapeBase Shape { get; set; }
        public Point Point { get; set; }
        public Connection Con { get; set; }
        public Connector AttachedTo { get; set; }

        public void Paint(Graphics g)
        {
            g.FillRectangle(attachedConnectors.Count > 0 ? Brushes.Green : Brushes.SteelBlue, Point.X - 3, Point.Y - 3, 7, 7);
        }
    }

    /// <summary>
    /// A cable: its two ends, each plugged into a device port.
    /// </summary>
    [Serializable]
    public class Connection
    {
        public Connector From { get; set; }
        public Connector To { get; set; }
    }

    [Serializable]
    public class ShapeCollection : List<ShapeBase>
    {
    }

    [Serializable]
    public class ConnectionCollection : List<Connection>
    {
    }

    [Serializable]
    public class ConnectorCollection : List<Connector>
    {
    }
}
