namespace NetronLight
{
	using System;
	using System.Drawing;
	using System.Xml.Serialization;
using Network_Experiment_Simulator_1;
  
    /// <summary>
    /// Summary description for Router.
    /// </summary>
    /// 
    [Serializable]
	public class Router: ShapeBase
	{
        /// <summary>
        /// Shared by every router and never reset, so the default labels run "Router1", "Router2",
        /// and so on.
        /// </summary>
        public static int routernum = 1;
        protected Connector s0;
        protected Connector s1;
        protected Connector e0;
        protected Connector e1;
        protected Connector aux;
        protected Connector console;

        /// <summary>
        /// Instantiate a new instance of type Router.
        /// </summary>
        /// <param name="s">The GraphControl that this Router instance is attached to.</param>
        public Router(GraphControl s): base(s)
		{


             // The serial ports S0 and S1 sit on the top edge, while Ethernet, AUX and CONSOLE sit
             // on the bottom edge. For a 100 pixel width, S0 is at x 35 and S1 at x 63 after the
             // int cast truncates. These fractions must match Resize.
             s0 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.35), rectangle.Top), site);
            s0.Site = site;
             s0.Name = "S0";

             // The owning shape is set on the port so the attach lookups can reach this router's
             // Text from the far end of a cable.
             s0.Shape = this;

             // Ports are added in the order S0, S1, E0, E1, AUX, CONSOLE, and this is the order
             // Paint draws them in.
             connectors.Add(s0);

             s1 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.635), rectangle.Top), site);
            s1.Site = site;
             s1.Name = "S1";

             s1.Shape = this;

             connectors.Add(s1);

             e0 = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.226), rectangle.Bottom), site);
            e0.Site = site;
             e0.Name = "E0";

             e0.Shape = this;

             connectors.Add(e0);

             e1 = new Connector(new Point((int)(rectangle.Left + rectangle.Width *0.419), rectangle.Bottom), site);
            e1.Site = site;
             e1.Name = "E1";

             e1.Shape = this;

             connectors.Add(e1);

             aux = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.68), rectangle.Bottom), site);
            aux.Site = site;
             aux.Name = "AUX";

             aux.Shape = this;

             connectors.Add(aux);

             console = new Connector(new Point((int)(rectangle.Left + rectangle.Width * 0.775), rectangle.Bottom), site);
            console.Site = site;
             console.Name = "CONSOLE";

             console.Shape = this;

             connectors.Add(console);

                      
            // The bitmap is loaded by a relative name from the working directory; if the file is
            // missing, the constructor throws before the label and the counter are set.
            ima = System.Drawing.Image.FromFile("Router.bmp");
          
            this.type = what.ROU;
            // The counter is read before it is incremented, so the label carries this router's own
            // number.
            this.Text = "Router" + Convert.ToString(routernum);
            routernum++;
        }
        #region "Overriden ShapeBase methods"

        /// <summary>
        /// Checks whether a given point is inside this node.
        /// </summary>
        /// <param name="p">The Point to be checked.</param>
        /// <returns>True if the point is inside this Node else returns false.</returns>
        public override bool Hit(Point p)
		{
			// The 5x5 probe must fit wholly inside, so a point within 5 pixels of the right or
			// bottom edge is not a hit.
			Rectangle rect = new Rectangle(p, new Size(5,5));
			
			return(rectangle.Contains(rect));
		}
	

        /// <summary>
        /// Paints the Shape and all its connectors over the supplied Graphics Object.
        /// </summary>
        /// <param name="g">The Graphics object to be drawn onto.</param>
        public override void Paint(Graphics g)
		{			
            TextureBrush br = new TextureBrush(ima);
            // The texture is moved to the shape's corner so the bitmap aligns with the rectangle
            // rather than the canvas origin.
            br.TranslateTransform(rectangle.X, rectangle.Y);
            g.FillRectangle(br, rectangle);
            br.Dispose();
     

			if (hovered || isSelected)
			{
				using (Pen pen = new Pen(Color.Red, 2))
					g.DrawRectangle(pen, rectangle);
			}
			else
			{
				g.DrawRectangle(blackPen, rectangle);
			}
			
			// Ports are painted after the body and border so they appear on top.
			for (int i = 0; i < connectors.Count; ++i)
			{
				connectors[i].Paint(g);
			}


			// The label is drawn 20 pixels above the shape, outside the rectangle, which is why
			// Invalidate inflates the area.
			if (this.text != string.Empty)
				g.DrawString(this.text, this.font, Brushes.Black, this.rectangle.X+5,this.rectangle.Y-20);
		}


        /// <summary>
		/// Invalidates the portion of the Canvas occupied by this Node, hence forcing a redraw.
		/// </summary>
		public override void Invalidate()
		{
			// The rectangle is shifted 5 up and left and grown by 20 on each side, so the label
			// and edge ports are repainted too. Only the local struct copy changes.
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
            // The base call updates the rectangle first, and the ports are then recomputed from
            // its new bounds.
            base.Resize(width, height);

            // The serial ports follow the top edge and the rest follow the bottom edge, using the
            // same fractions as the constructor.
            s0.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.35), rectangle.Top);
            s1.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.635), rectangle.Top);
            e0.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.226), rectangle.Bottom);
            e1.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.419), rectangle.Bottom);
            aux.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.68), rectangle.Bottom);
            console.Point = new Point((int)(rectangle.Left + rectangle.Width * 0.775), rectangle.Bottom);

            this.Invalidate();
        }
        /// <summary>
        /// The base handler runs first, then the router settings window is opened for the given
        /// shape.
        /// </summary>
        public override void Config(ShapeBase shape)
        {
            base.Config(shape);
            new RouterConfig(shape);
        }
        #endregion

        #region

        public override string GetAttachNames0()
        {

            // The return values are "ERROR" for more than one cable, "" for none, the far device
            // label for exactly one, and "ERROR!" when an end of that cable is unattached.
            if (this.s0.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.s0.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.s0.attachedConnectors.Count == 1 && s0.attachedConnectors[0].Con.From.AttachedTo != null && s0.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                // Either end of the cable may be this port, so the end that is not this port gives
                // the far device.
                if (this.s0.attachedConnectors[0].Con.From == this.s0.attachedConnectors[0])
                    return (this.s0.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.s0.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNames1()
        {

            if (this.s1.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.s1.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.s1.attachedConnectors.Count == 1 && s1.attachedConnectors[0].Con.From.AttachedTo != null && s1.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.s1.attachedConnectors[0].Con.From == this.s1.attachedConnectors[0])
                    return (this.s1.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.s1.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee0()
        {

            if (this.e0.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e0.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e0.attachedConnectors.Count == 1 && e0.attachedConnectors[0].Con.From.AttachedTo != null && e0.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e0.attachedConnectors[0].Con.From == this.e0.attachedConnectors[0])
                    return (this.e0.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e0.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNamee1()
        {

            if (this.e1.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e1.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e1.attachedConnectors.Count == 1 && e1.attachedConnectors[0].Con.From.AttachedTo != null && e1.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e1.attachedConnectors[0].Con.From == this.e1.attachedConnectors[0])
                    return (this.e1.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.e1.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachNameaux()
        {

            if (this.aux.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.aux.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.aux.attachedConnectors.Count == 1 && aux.attachedConnectors[0].Con.From.AttachedTo != null && aux.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.aux.attachedConnectors[0].Con.From == this.aux.attachedConnectors[0])
                    return (this.aux.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.aux.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
        /// <summary>
        /// The console port follows the same rules as the other ports; its method names are
        /// shortened to "con".
        /// </summary>
        public override string GetAttachNamecon()
        {

            if (this.console.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.console.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.console.attachedConnectors.Count == 1 && console.attachedConnectors[0].Con.From.AttachedTo != null && console.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.console.attachedConnectors[0].Con.From == this.console.attachedConnectors[0])
                    return (this.console.attachedConnectors[0].Con.To.AttachedTo.Shape.Text);
                return (this.console.attachedConnectors[0].Con.From.AttachedTo.Shape.Text);
            }
            else
                return "ERROR!";
        }
      

        /// <summary>
        /// Same checks and return strings as the device-name lookup, but this returns the name of
        /// the far port instead of the device label.
        /// </summary>
        public override string GetAttachConnectorNames0()
        {

            if (this.s0.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.s0.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.s0.attachedConnectors.Count == 1 && s0.attachedConnectors[0].Con.From.AttachedTo != null && s0.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.s0.attachedConnectors[0].Con.From == this.s0.attachedConnectors[0])
                    return (this.s0.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.s0.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNames1()
        {

            if (this.s1.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.s1.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.s1.attachedConnectors.Count == 1 && s1.attachedConnectors[0].Con.From.AttachedTo != null && s1.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.s1.attachedConnectors[0].Con.From == this.s1.attachedConnectors[0])
                    return (this.s1.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.s1.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee0()
        {

            if (this.e0.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e0.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e0.attachedConnectors.Count == 1 && e0.attachedConnectors[0].Con.From.AttachedTo != null && e0.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e0.attachedConnectors[0].Con.From == this.e0.attachedConnectors[0])
                    return (this.e0.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e0.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamee1()
        {

            if (this.e1.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.e1.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.e1.attachedConnectors.Count == 1 && e1.attachedConnectors[0].Con.From.AttachedTo != null && e1.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.e1.attachedConnectors[0].Con.From == this.e1.attachedConnectors[0])
                    return (this.e1.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.e1.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNameaux()
        {

            if (this.aux.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.aux.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.aux.attachedConnectors.Count == 1 && aux.attachedConnectors[0].Con.From.AttachedTo != null && aux.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.aux.attachedConnectors[0].Con.From == this.aux.attachedConnectors[0])
                    return (this.aux.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.aux.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
        public override string GetAttachConnectorNamecon()
        {

            if (this.console.attachedConnectors.Count > 1) //Invalid connection, there can only be one connection attached at a time
            {
                return "ERROR";
            }
            else if (this.console.attachedConnectors.Count == 0) // Nothing is connected
            {
                return "";
            }
            //if there is only a single connection, the shape that is connected must be identified
            else if (this.console.attachedConnectors.Count == 1 && console.attachedConnectors[0].Con.From.AttachedTo != null && console.attachedConnectors[0].Con.To.AttachedTo != null)
            {
                if (this.console.attachedConnectors[0].Con.From == this.console.attachedConnectors[0])
                    return (this.console.attachedConnectors[0].Con.To.AttachedTo.Name);
                return (this.console.attachedConnectors[0].Con.From.AttachedTo.Name);
            }
            else
                return "ERROR!";
        }
      
        #endregion
    }
}
