/*
 * A PC node on the diagram canvas. It owns a single connector at the top centre of its rectangle,
 * paints itself with a bitmap texture and a text label, and reports what the far end of its one
 * link is attached to. Each new instance takes its label number from a shared static counter.
 * Resize keeps the connector at the top centre and then repaints the area around the shape.
 */
using Network_Experiment_Simulator_1; using System; using System.Collections.Generic; using System.Drawing; using System.Text;
namespace NetronLight
{
	[Serializable]
	public class Computer : ShapeBase
	{
		protected Connector connector;
		/// <summary>
		/// Shared by all Computer instances and only ever incremented, so labels run PC1, PC2 and
		/// so on in creation order.
		/// </summary>
		public static int PCnum=1;
		public Computer(GraphControl s) : base (s)
		{
			connector = new Connector(new Point(rectangle.Left + rectangle.Width/2, rectangle.Top), site);
			connector.Site = site;
			connector.Name = "PC";
			connector.Shape = this;
			connectors.Add(connector);
			ima = Image.FromFile("PC.bmp");
			type = what.PC;
			Text = "PC" + Convert.ToString(PCnum);
			PCnum++;
		}
		public override bool Hit(System.Drawing.Point p) //method to check if the point is in the shape, to make it selected
		{
			// The point is treated as a 5x5 square, and the hit counts only if the whole square
			// lies inside the rectangle.
			Rectangle r = new Rectangle(p, new Size(5, 5));
			return rectangle.Contains(r);
		}
		public override void Paint(Graphics g)  //method to paint the shape
		{	
			TextureBrush tb = new TextureBrush(ima);
 			// Translating the brush aligns the image with the rectangle's top-left corner, so the
 			// picture moves with the shape.
 			tb.TranslateTransform(rectangle.X, rectangle.Y);
     		g.FillRectangle(tb, rectangle);
     		tb.Dispose();
			
			if (hovered || isSelected)
			{
				using (Pen pen = new Pen(Color.Black, 2))
					g.DrawRectangle(pen, rectangle);
			}
			else
			{
				g.DrawRectangle(blackPen, rectangle);
			}
			
			for(int i = 0; i < connectors.Count; i++)
			{
				connectors[i].Paint(g);
			}
			
			if(text != string.Empty)
			{
				g.DrawString(text, font, Brushes.Black, rectangle.X-2, rectangle.Y+50);
			}
		}
		public override void Invalidate()
		{
			Rectangle rc = rectangle;
			// After the offset and inflate, the repainted area reaches 25 px past the left and top
			// edges and 15 px past the right and bottom edges.
			rc.Offset(-5, -5);
			rc.Inflate(20, 20);
			site.Invalidate(rc);
		}
		public override void Resize(int width, int height)
		{
			base.Resize(width, height);
			
			connector.Point = new Point(rectangle.Left + rectangle.Width/2, rectangle.Top);
		
			Invalidate(); 
		}
		public override void Config(ShapeBase shape)
		{
			IPConfig ip = new IPConfig(shape);
			ip.ShowDialog();
		}
		public override string GetAttachNamePC()
		{
			if (connector.attachedConnectors.Count > 1)
			{
				return "ERROR";
			}
			else if (connector.attachedConnectors.Count == 0)
			{
				return "";
			}
			else if (connector.attachedConnectors.Count == 1 && connector.attachedConnectors[0].Con.From.AttachedTo!=null && connector.attachedConnectors[0].Con.To.AttachedTo!=null)
			{
				// If this shape's connector is the link's From end, the far end is To, otherwise
				// it is From.
				if ((connector.attachedConnectors[0].Con.From) == (connector.attachedConnectors[0]))
					return connector.attachedConnectors[0].Con.To.AttachedTo.Shape.Text;
				else
					return connector.attachedConnectors[0].Con.From.AttachedTo.Shape.Text;
			}
			// Reached when there is exactly one link but one of its ends is not attached.
			return "ERROR!";
		}
		public override string GetAttachConnectorNamePC()
		{
			if (connector.attachedConnectors.Count > 1)
			{
				return "ERROR";
			}
			else if (connector.attachedConnectors.Count == 0)
			{
				return "";
			}
			else if (connector.attachedConnectors.Count == 1 && connector.attachedConnectors[0].Con.From.AttachedTo!=null && connector.attachedConnectors[0].Con.To.AttachedTo!=null)
			{
				// Same branching as GetAttachNamePC, but it returns the connector name of the far
				// end instead of its shape's text.
				if ((connector.attachedConnectors[0].Con.From) == (connector.attachedConnectors[0]))
					return connector.attachedConnectors[0].Con.To.AttachedTo.Name;
				else
					return connector.attachedConnectors[0].Con.From.AttachedTo.Name;
			}
			return "ERROR!";
		}
	}
}
