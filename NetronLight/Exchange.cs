namespace NetronLight
{
	using System;
	using System.Drawing;
	using System.Xml.Serialization;
using Network_Experiment_Simulator_1;
    /// <summary>
    /// Summary description for Exchange base class.
    /// </summary>
    [Serializable]
	public class Exchange: ShapeBase
	{
        /// <summary>
        /// Shared by every switch and never reset, so each new switch takes the next number in its
        /// default label: the first is "Switch1", the second "Switch2", and so on.
        /// </summary>
        public static int exchangenum = 1;

        protected Connector e01;
        protected Connector e02;
        protected Connector e03;
        protected Connector e04;
        protected Connector e05;
        protected Connector e06;
        protected Connector e07;
        protected Connector e08;

       
        /// <summary>
        /// Instantiate a new instance of type Exchange.
        /// </summary>
        /// <param name="s">The GraphControl that this Exchange instance is attached to.</param>
        public Exchange(GraphControl s): base(s)
		{
            // Each port's x is a fixed fraction of the width along the bottom edge. For a 100
            // pixel wide shape at Left 0, E0/1 sits at x 22 and E0/8 at x 90, since the cast to
            // int truncates. These fractions must match the ones in Resize or ports jump when the
            // shape is resized.
            e01 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.225), rectangle.Bottom), site);
            e01.Site = site;
            e01.Name = "E0/1";

            // The owning shape is set on the port so the attach lookups can walk from a cable end
            // back to this switch and read its Text.
            e01.Shape = this;

            // Ports are added in order E0/1 to E0/8, and Paint draws them in this list order.
            connectors.Add(e01);

            e02 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.322), rectangle.Bottom), site);
            e02.Site = site;
            e02.Name = "E0/2";

            e02.Shape = this;

            connectors.Add(e02);

            e03 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.419), rectangle.Bottom), site);
            e03.Site = site;
            e03.Name = "E0/3";

            e03.Shape = this;

            connectors.Add(e03);

            e04 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.516), rectangle.Bottom), site);
            e04.Site = site;
            e04.Name = "E0/4";

            e04.Shape = this;

            connectors.Add(e04);


            e05 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.613), rectangle.Bottom), site);
            e05.Site = site;
            e05.Name = "E0/5";

            e05.Shape = this;

            connectors.Add(e05);

            e06 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.710), rectangle.Bottom), site);
            e06.Site = site;
            e06.Name = "E0/6";

            e06.Shape = this;

            connectors.Add(e06);

            e07 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.807), rectangle.Bottom), site);
            e07.Site = site;
            e07.Name = "E0/7";

            e07.Shape = this;

            connectors.Add(e07);

            e08 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.905), rectangle.Bottom), site);
            e08.Site = site;
            e08.Name = "E0/8";

            e08.Shape = this;

            connectors.Add(e08);

            // The bitmap is loaded from the process working directory by a relative name; if the
            // file is absent, construction throws before the label and the counter are set.
            ima = System.Drawing.Image.FromFile("Exchange.bmp");

            this.type = what.EXCH;
            // The counter is read before it is incremented, so the number in the label is the one
            // this switch owns.
            this.Text = "Switch" + Convert.ToString(exchangenum);
            exchangenum++;

            // The default VLAN is slot 1 of the vlans array, and its NO is kept as the string "1"
            // rather than a number.
            vlans[1].NO = "1";

           
            // All eight ports start as members of the default VLAN, so a new switch forwards
            // between every port until it is reconfigured.
            vlans[1].e01 = true;
            vlans[1].e02 = true;
            vlans[1].e03 = true;
            vlans[1].e04 = true;
            vlans[1].e05 = true;
            vlans[1].e06 = true;
            vlans[1].e07 = true;
            vlans[1].e08 = true;


            vlans[1].net1 = "192";
            vlans[1].net2 = "168";
            vlans[1].net3 = "0";
            vlans[1].net4 = "100";
            vlans[1].sub1 = "255";
            vlans[1].sub2 = "255";
            vlans[1].sub3 = "255";
            vlans[1].sub4 = "0";
            vlans[1].gate1 = "192";
            vlans[1].gate2 = "168";
            vlans[1].gate3 = "0";
            vlans[1].gate4 = "1";

            // Counts the default VLAN just filled in, so the VLAN count stays in step with the
            // slots in use.
            vlannum++;


            // The switch's own address is copied from the default VLAN's octets. Later changes to
            // the VLAN are not reflected here unless they are copied again.
            ipaddress1 = vlans[1].net1;
            ipaddress2 = vlans[1].net2;
            ipaddress3 = vlans[1].net3;
            ipaddress4 = vlans[1].net4;
            
        }
        #region "Overriden ShapeBase methods"

        /// <summary>
        /// Checks whether a given point is inside this node.
        /// </summary>
        /// <param name="p">The Point to be checked.</param>
        /// <returns>True if the point is inside this Node else returns false.</returns>
        public override bool Hit(Point p)
		{
			// The probe is a 5x5 square whose top-left corner is the point, so a click within 5
			// pixels of the right or bottom edge misses even though the point itself is inside.
			Rectangle rect = new Rectangle(p, new Size(5,5));
			
			return(rectangle.Contains(rect));
		}
	

        /// <summary>
        /// Paints the Shape and all its connectors over the supplied Graphics Object.
        /// </summary>
        /// <param name="g">The Graphics object to be drawn onto.</param>
        public override void Paint(Graphics g)
		{			
            // The texture is shifted to the shape's corner so the bitmap starts at the top-left of
            // the rectangle instead of tiling from the canvas origin.
            TextureBrush br = new TextureBrush(ima);
            br.TranslateTransform(rectangle.X, rectangle.Y);
            g.FillRectangle(br, rectangle);
            br.Dispose();

			// A hovered or selected switch gets a 2 pixel red border. Otherwise the shared black
			// pen is used.
			if (hovered || isSelected)
			{
				using (Pen pen = new Pen(Color.Red, 2))
					g.DrawRectangle(pen, rectangle);
			}
			else
			{
				g.DrawRectangle(blackPen, rectangle);
			}
			
			// Ports are painted after the body so they stay visible on top of the bitmap.
			for (int i = 0; i < connectors.Count; ++i)
			{
				connectors[i].Paint(g);
			}


			// The label sits 20 pixels above the shape. This is why Invalidate grows the redraw
			// area beyond the rectangle.
			if (this.text != string.Empty)
				g.DrawString(this.text, this.font, Brushes.Black, this.rectangle.X+5,this.rectangle.Y-20);
		}
	

        /// <summary>
		/// Invalidates the portion of the Canvas occupied by this Node, hence forcing a redraw.
		/// </summary>
		public override void Invalidate()
		{
			// The rectangle is moved 5 up and left, then grown by 20 on every side, so the repaint
			// covers the label above the shape and the ports drawn on its edges. Rectangle is a
			// struct, so this changes only the local copy.
			Rectangle rect = this.rectangle;
			rect.Offset(-5, -5);
			rect.Inflate(20, 20);
			site.Invalidate(rect);
        }

        /// <summary>
        /// Resizes this shape to the new width and height (world coordinates).
        /// </summary>
        /// <param name="width">New width of bounding rectangle.</param>
        /// <param name="height">New height of bounding rect.</param>
        public override void Resize(int width, int height)
        {
            // The base call updates the rectangle first. The port positions below are computed
            // from the new size, so this order matters.
            base.Resize(width, height);

            // These use the same fractions as the constructor. Changing one place without the
            // other makes ports shift on the first resize.
            e01.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.225), rectangle.Bottom);
            e02.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.322), rectangle.Bottom);
            e03.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.419), rectangle.Bottom);
            e04.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.516), rectangle.Bottom);
            e05.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.613), rectangle.Bottom);
            e06.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.710), rectangle.Bottom);
            e07.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.807), rectangle.Bottom);
            e08.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.905), rectangle.Bottom);

            // Repaints so the old port positions do not stay on screen.
            this.Invalidate();
        }
        /// <summary>
        /// The base handler runs first, then the switch settings window is opened for the given
        /// shape.
        /// </summary>
        public override void Config(ShapeBase shape)
        {
            base.Config(shape);
            new ExchangeConfig(shape);
        }
        #endregion

        // ERROR checks for Router Sim

        #region

        public override string GetAttachNamee01()
        {
            
            // The return values are "ERROR" when more than one cable is on the port, "" when none
            // is, the switch or router label of the far device when exactly one is, and "ERROR!"
            // when either end of that one cable is unattached. Callers tell these apart by the
            // exact string.
            if (this.e01.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {

                return "ERROR";
            }
            else if (this.e01.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e01.attachedConnectors.Count == 1 && e01.attachedConnectors[0].Con.From.AttachedTo != null && e01.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                // A cable's ends are not ordered relative to this port. When its From end is this
                // port's attached end, the far side is To; otherwise it is From.
                if (this.e01.attachedConnectors[0].Con.From == this.e01.attachedConnectors[0])
                    return (this.e01.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e01.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        /// <summary>
        /// Same rules as for E0/1: "ERROR" for several cables, "" for none, the far device label
        /// for one, and "ERROR!" for a loose end.
        /// </summary>
        public override string GetAttachNamee02()
        {

            if (this.e02.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e02.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e02.attachedConnectors.Count == 1 && e02.attachedConnectors[0].Con.From.AttachedTo != null && e02.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e02.attachedConnectors[0].Con.From == this.e02.attachedConnectors[0])
                    return (this.e02.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e02.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee03()
        {

            if (this.e03.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {

                return "ERROR";
            }
            else if (this.e03.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e03.attachedConnectors.Count == 1 && e03.attachedConnectors[0].Con.From.AttachedTo != null && e03.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e03.attachedConnectors[0].Con.From == this.e03.attachedConnectors[0])
                    return (this.e03.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e03.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee04()
        {

            if (this.e04.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e04.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e04.attachedConnectors.Count == 1 && e04.attachedConnectors[0].Con.From.AttachedTo != null && e04.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e04.attachedConnectors[0].Con.From == this.e04.attachedConnectors[0])
                    return (this.e04.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e04.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee05()
        {

            if (this.e05.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e05.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e05.attachedConnectors.Count == 1 && e05.attachedConnectors[0].Con.From.AttachedTo != null && e05.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e05.attachedConnectors[0].Con.From == this.e05.attachedConnectors[0])
                    return (this.e05.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e05.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee06()
        {

            if (this.e06.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e06.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e06.attachedConnectors.Count == 1 && e06.attachedConnectors[0].Con.From.AttachedTo != null && e06.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e06.attachedConnectors[0].Con.From == this.e06.attachedConnectors[0])
                    return (this.e06.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e06.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee07()
        {

            if (this.e07.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e07.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e07.attachedConnectors.Count == 1 && e07.attachedConnectors[0].Con.From.AttachedTo != null && e07.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e07.attachedConnectors[0].Con.From == this.e07.attachedConnectors[0])
                    return (this.e07.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e07.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee08()
        {

            if (this.e08.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e08.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e08.attachedConnectors.Count == 1 && e08.attachedConnectors[0].Con.From.AttachedTo != null && e08.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e08.attachedConnectors[0].Con.From == this.e08.attachedConnectors[0])
                    return (this.e08.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e08.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }

        /// <summary>
        /// Same checks and return strings as the device-name lookup, but this returns the far
        /// port's name, such as "E0/3" or "S0", instead of the device label.
        /// </summary>
        public override string GetAttachConnectorNamee01()
        {

            if (this.e01.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e01.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e01.attachedConnectors.Count == 1 && e01.attachedConnectors[0].Con.From.AttachedTo != null && e01.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e01.attachedConnectors[0].Con.From == this.e01.attachedConnectors[0])
                    return (this.e01.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e01.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee02()
        {

            if (this.e02.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e02.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e02.attachedConnectors.Count == 1 && e02.attachedConnectors[0].Con.From.AttachedTo != null && e02.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e02.attachedConnectors[0].Con.From == this.e02.attachedConnectors[0])
                    return (this.e02.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e02.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee03()
        {

            if (this.e03.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e03.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e03.attachedConnectors.Count == 1 && e03.attachedConnectors[0].Con.From.AttachedTo != null && e03.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e03.attachedConnectors[0].Con.From == this.e03.attachedConnectors[0])
                    return (this.e03.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e03.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee04()
        {

            if (this.e04.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e04.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e04.attachedConnectors.Count == 1 && e04.attachedConnectors[0].Con.From.AttachedTo != null && e04.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e04.attachedConnectors[0].Con.From == this.e04.attachedConnectors[0])
                    return (this.e04.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e04.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee05()
        {

            if (this.e05.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e05.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e05.attachedConnectors.Count == 1 && e05.attachedConnectors[0].Con.From.AttachedTo != null && e05.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e05.attachedConnectors[0].Con.From == this.e05.attachedConnectors[0])
                    return (this.e05.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e05.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee06()
        {

            if (this.e06.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e06.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e06.attachedConnectors.Count == 1 && e06.attachedConnectors[0].Con.From.AttachedTo != null && e06.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e06.attachedConnectors[0].Con.From == this.e06.attachedConnectors[0])
                    return (this.e06.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e06.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee07()
        {

            if (this.e07.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e07.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e07.attachedConnectors.Count == 1 && e07.attachedConnectors[0].Con.From.AttachedTo != null && e07.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e07.attachedConnectors[0].Con.From == this.e07.attachedConnectors[0])
                    return (this.e07.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e07.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee08()
        {

            if (this.e08.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e08.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e08.attachedConnectors.Count == 1 && e08.attachedConnectors[0].Con.From.AttachedTo != null && e08.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e08.attachedConnectors[0].Con.From == this.e08.attachedConnectors[0])
                    return (this.e08.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e08.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }

        #endregion
    }
}
