using System;
using System.Drawing;

namespace NetronLight
{
    /// <summary>
    /// Base of the devices drawn on a GraphControl. It holds the settings that the settings
    /// windows, RIP and Ping read and write: a PC's address, a router's four interfaces, a
    /// switch's VLANs and trunk ports, and the route table of routers and switches.
    /// </summary>
    [Serializable]
    public abstract class ShapeBase
    {
        public enum what { PC, ROU, EXCH }

        /// <summary>
        /// A switch VLAN: its number, address, mask and gateway, and which ports E0/1..E0/8 belong to it.
        /// </summary>
        [Serializable]
        public struct vlan
        {
            public string NO;
            public string net1, net2, net3, net4;
            public string sub1, sub2, sub3, sub4;
            public string gate1, gate2, gate3, gate4;
            public bool e01, e02, e03, e04, e05, e06, e07, e08;
        }

        /// <summary>
        /// A route table entry: target network and mask, next hop and its mask, the port it leaves
        /// by and the hop count. A struct, since RIP deletes an entry by copying the next slot over it.
        /// </summary>
        [Serializable]
        public struct statitem
        {
            public string net1, net2, net3, net4;
            public string sub1, sub2, sub3, sub4;
            public string next1, next2, next3, next4;
            public string nsub1, nsub2, nsub3, nsub4;
            public string door;
            public int hop;
        }

        public what type;
        protected string text = string.Empty;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        // PC
        public string ipaddress1, ipaddress2, ipaddress3, ipaddress4;
        public string submask1, submask2, submask3, submask4;
        public string gateway1, gateway2, gateway3, gateway4;

        // router
        public string e0ip1, e0ip2, e0ip3, e0ip4, e0sub1, e0sub2, e0sub3, e0sub4;
        public string e1ip1, e1ip2, e1ip3, e1ip4, e1sub1, e1sub2, e1sub3, e1sub4;
        public string s0ip1, s0ip2, s0ip3, s0ip4, s0sub1, s0sub2, s0sub3, s0sub4;
        public string s1ip1, s1ip2, s1ip3, s1ip4, s1sub1, s1sub2, s1sub3, s1sub4;

        // switch: VLANs and route entries are used 1-based, up to vlannum and statnum
        public bool trunk1, trunk2, trunk3, trunk4, trunk5, trunk6, trunk7, trunk8;
        public vlan[] vlans = new vlan[9];
        public int vlannum;
        public statitem[] statitems = new statitem[101];
        public int statnum;

        protected Rectangle rectangle;
        [NonSerialized]
        protected internal GraphControl site;
        protected internal ConnectorCollection connectors = new ConnectorCollection();
        protected Image ima;
        protected Font font = new Font("Arial", 9);
        protected internal bool hovered;
        protected internal bool isSelected;

        protected Pen blackPen
        {
            get { return Pens.Black; }
        }

        public ShapeBase(GraphControl s)
        {
            site = s;
            rectangle = new Rectangle(20, 30, 100, 45);
        }

        public abstract bool Hit(Point p);

        public abstract void Paint(Graphics g);

        public virtual void Invalidate()
        {
            site.Invalidate(rectangle);
        }

        public virtual void Resize(int width, int height)
        {
            rectangle.Size = new Size(width, height);
        }

        /// <summary>
        /// Moves the shape and, through Resize, its ports.
        /// </summary>
        internal void Move(int dx, int dy)
        {
            rectangle.Offset(dx, dy);
            Resize(rectangle.Width, rectangle.Height);
        }

        internal Rectangle Bounds
        {
            get { return rectangle; }
        }

        /// <summary>
        /// Opens the device's settings window; the devices override it.
        /// </summary>
        public virtual void Config(ShapeBase shape)
        {
        }

        public virtual string GetAttachNamePC() { return ""; }
        public virtual string GetAttachConnectorNamePC() { return ""; }
        public virtual string GetAttachNamee0() { return ""; }
        public virtual string GetAttachNamee1() { return ""; }
        public virtual string GetAttachNames0() { return ""; }
        public virtual string GetAttachNames1() { return ""; }
        public virtual string GetAttachNameaux() { return ""; }
        public virtual string GetAttachNamecon() { return ""; }
        public virtual string GetAttachConnectorNamee0() { return ""; }
        public virtual string GetAttachConnectorNamee1() { return ""; }
        public virtual string GetAttachConnectorNames0() { return ""; }
        public virtual string GetAttachConnectorNames1() { return ""; }
        public virtual string GetAttachConnectorNameaux() { return ""; }
        public virtual string GetAttachConnectorNamecon() { return ""; }
        public virtual string GetAttachNamee01() { return ""; }
        public virtual string GetAttachNamee02() { return ""; }
        public virtual string GetAttachNamee03() { return ""; }
        public virtual string GetAttachNamee04() { return ""; }
        public virtual string GetAttachNamee05() { return ""; }
        public virtual string GetAttachNamee06() { return ""; }
        public virtual string GetAttachNamee07() { return ""; }
        public virtual string GetAttachNamee08() { return ""; }
        public virtual string GetAttachConnectorNamee01() { return ""; }
        public virtual string GetAttachConnectorNamee02() { return ""; }
        public virtual string GetAttachConnectorNamee03() { return ""; }
        public virtual string GetAttachConnectorNamee04() { return ""; }
        public virtual string GetAttachConnectorNamee05() { return ""; }
        public virtual string GetAttachConnectorNamee06() { return ""; }
        public virtual string GetAttachConnectorNamee07() { return ""; }
        public virtual string GetAttachConnectorNamee08() { return ""; }
    }
}
