using System;
using System.Drawing;
using System.Windows.Forms;

namespace NetronLight
{
    /// <summary>
    /// The drawing surface. It paints every cable and device; a click selects a device and a drag
    /// moves it; pressing on a port and releasing on a port of another device wires the two; a
    /// double click opens the device's settings.
    /// </summary>
    public class GraphControl : Control
    {
        private ShapeCollection shapes = new ShapeCollection();
        private ConnectionCollection connections = new ConnectionCollection();
        private ShapeBase dragged;
        private Connector wiringFrom;
        private Point mouse;

        public GraphControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public ShapeCollection Shapes
        {
            get { return shapes; }
        }

        public ConnectionCollection Connections
        {
            get { return connections; }
        }

        /// <summary>
        /// The device the user clicked last, or null.
        /// </summary>
        public ShapeBase SelectedShape { get; private set; }

        /// <summary>
        /// Puts a drawing on the canvas, attaching its devices and their ports to this control.
        /// </summary>
        public void Attach(ShapeCollection shapes, ConnectionCollection connections)
        {
            this.shapes = shapes;
            this.connections = connections;
            SelectedShape = null;
            foreach (ShapeBase shape in shapes)
            {
                shape.site = this;
                shape.hovered = shape.isSelected = false;
                foreach (Connector port in shape.connectors)
                    port.Site = this;
            }
            Invalidate();
        }

        /// <summary>
        /// Adds a device, moved right and down until it covers no other device.
        /// </summary>
        public void AddShape(ShapeBase shape)
        {
            while (shapes.Exists(s => s.Bounds.IntersectsWith(Rectangle.Inflate(shape.Bounds, 20, 20))))
            {
                if (shape.Bounds.Right + 140 < Math.Max(Width, 400))
                    shape.Move(140, 0);
                else
                    shape.Move(-shape.Bounds.Left + 20, 100);
            }
            shapes.Add(shape);
            Invalidate();
        }

        /// <summary>
        /// Wires two ports with a new cable whose ends are plugged into them.
        /// </summary>
        public Connection Connect(Connector from, Connector to)
        {
            Connection con = new Connection();
            con.From = new Connector(from.Point, this) { Con = con, AttachedTo = from };
            con.To = new Connector(to.Point, this) { Con = con, AttachedTo = to };
            from.attachedConnectors.Add(con.From);
            to.attachedConnectors.Add(con.To);
            connections.Add(con);
            Invalidate();
            return con;
        }

        private ShapeBase ShapeAt(Point p)
        {
            return shapes.FindLast(s => s.Hit(p));
        }

        private Connector PortAt(Point p)
        {
            for (int i = shapes.Count - 1; i >= 0; i--)
                foreach (Connector port in shapes[i].connectors)
                    if (Math.Abs(port.Point.X - p.X) <= 5 && Math.Abs(port.Point.Y - p.Y) <= 5)
                        return port;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Connection con in connections)
                e.Graphics.DrawLine(Pens.Black, con.From.AttachedTo.Point, con.To.AttachedTo.Point);
            foreach (ShapeBase shape in shapes)
                shape.Paint(e.Graphics);
            if (wiringFrom != null)
                e.Graphics.DrawLine(Pens.Gray, wiringFrom.Point, mouse);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mouse = e.Location;
            wiringFrom = PortAt(e.Location);
            if (wiringFrom != null)
                return;
            if (SelectedShape != null)
                SelectedShape.isSelected = false;
            SelectedShape = dragged = ShapeAt(e.Location);
            if (SelectedShape != null)
                SelectedShape.isSelected = true;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged != null)
                dragged.Move(e.X - mouse.X, e.Y - mouse.Y);
            ShapeBase hit = ShapeAt(e.Location);
            foreach (ShapeBase shape in shapes)
                shape.hovered = shape == hit;
            mouse = e.Location;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Connector to = PortAt(e.Location);
            if (wiringFrom != null && to != null && to.Shape != wiringFrom.Shape)
                Connect(wiringFrom, to);
            wiringFrom = null;
            dragged = null;
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ShapeBase shape = ShapeAt(e.Location);
            if (shape != null)
                shape.Config(shape);
        }
    }
}
