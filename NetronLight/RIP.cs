/*
 * Helpers for building and querying per-device route tables over the shapes of a GraphControl.
 * They read configuration stored on each shape: VLAN membership and trunk flags per port, VLAN and
 * interface addresses, and a route table held in statitems, indexed from 1 with statnum as its
 * count. Lookups scan that table and return a 1-based index, or 0 on a miss, so slot 0 is never
 * read as an entry. Every lookup stops at statnum, so after clear_router_table each one misses
 * until statnum grows again.
 */
using System;

namespace NetronLight
{   
    public partial class RIP
    {

        /// <summary>
        /// Empties the table of every router (ROU) and EXCH shape by zeroing its count; the entries
        /// themselves stay in statitems and are simply no longer reached. Other shape types are
        /// left as they are.
        /// </summary>
        public static void clear_router_table(GraphControl g)
        {
            for (int i = 0; i < g.Shapes.Count; i++)
            {
                if (g.Shapes[i].type == NetronLight.ShapeBase.what.ROU || g.Shapes[i].type == NetronLight.ShapeBase.what.EXCH)
                {
                    g.Shapes[i].statnum = 0;
                }
            }
        }

        /// <summary>
        /// Returns the index of the shape whose trimmed text matches name, ignoring case, or -1 if
        /// none does. The loop does not stop at a hit, so with duplicate names the last match wins.
        /// Only the shape text is trimmed, so a name with surrounding spaces never matches.
        /// </summary>
        private static int findPosByName(GraphControl g, string name)
        {
            int pos = -1;
            for (int i = 0; i < g.Shapes.Count; i++)
            {
                string shapeName = g.Shapes[i].Text.ToLower().Trim();
                if (name.ToLower().Equals(shapeName))
                {
                    pos = i;
                }
            }
            return pos;
        }

        /// <summary>
        /// Maps a port label to the lowest VLAN number (1..vlannum) that has that port enabled. It
        /// returns 0 when no VLAN claims the port or the label is none of "E0/1" to "E0/8"; the
        /// match is exact and case-sensitive.
        /// </summary>
        private static int findVlanByPort(GraphControl g,int i, string port)
        {
            switch (port)
            {
                case "E0/1":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e01)
                        {
                            return c;
                        }
                    }
                    break;
                case "E0/2":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e02)
                        {
                            return c;
                        }
                    }
                    break;
                case "E0/3":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e03)
                        {
                            return c;
                        }
                    }
                    break;
                case "E0/4":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e04)
                        {
                            return c;
                        }
                    }
                    break;
                case "E0/5":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e05)
                        {
                            return c;
                        }
                    }
                    break;
                case "E0/6":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e06)
                        {
                            return c;
                        }
                    }
                    break;
                case "E0/7":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e07)
                        {
                            return c;
                        }
                    }
                    break;
                case "E0/8":
                    for (int c = 1; c <= g.Shapes[i].vlannum; c++)
                    {
                        if (g.Shapes[i].vlans[c].e08)
                        {
                            return c;
                        }
                    }
                    break;

            }
            // Reached on a miss in any case or on an unknown label; 0 is not a valid VLAN index
            // here.
            return 0;
        }

        /// <summary>
        /// Reports the trunk flag for one of the eight labelled ports; an unknown label yields
        /// false rather than an error.
        /// </summary>
        private static bool is_trunk(GraphControl g, int i, string port)
        {
            bool rs = false;
            switch (port)
            {
                case "E0/1":
                    if (g.Shapes[i].trunk1)
                    {
                        rs = true;
                    }
                    break;
                case "E0/2":
                    if (g.Shapes[i].trunk2)
                    {
                        rs = true;
                    }
                    break;
                case "E0/3":
                    if (g.Shapes[i].trunk3)
                    {
                        rs = true;

                    }
                    break;
                case "E0/4":
                    if (g.Shapes[i].trunk4)
                    {
                        rs = true;

                    }
                    break;
                case "E0/5":
                    if (g.Shapes[i].trunk5)
                    {
                        rs = true;

                    }
                    break;
                case "E0/6":
                    if (g.Shapes[i].trunk6)
                    {
                        rs = true;

                    }
                    break;
                case "E0/7":
                    if (g.Shapes[i].trunk7)
                    {
                        rs = true;

                    }
                    break;
                case "E0/8":
                    if (g.Shapes[i].trunk8)
                    {
                        rs = true;

                    }
                    break;
            }
            return rs;
        }

        /// <summary>
        /// Treats the shape as routing-capable if any VLAN from 1 to vlannum has an address that is
        /// neither all zeros nor the one checked by is_default. With vlannum 0 the loop never runs
        /// and the result is false.
        /// </summary>
        private static bool is_Switch_Router(GraphControl g, int i)
        {
            for (int c = 1; c <= g.Shapes[i].vlannum; c++)
            {
                if (!is_default(g.Shapes[i].vlans[c].net1, g.Shapes[i].vlans[c].net2, g.Shapes[i].vlans[c].net3, g.Shapes[i].vlans[c].net4) && !is_null(g.Shapes[i].vlans[c].net1, g.Shapes[i].vlans[c].net2, g.Shapes[i].vlans[c].net3, g.Shapes[i].vlans[c].net4))
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Compares the octets as strings, so "00" or " 0" does not count as zero.
        /// </summary>
        private static bool is_null(string ip1,string ip2,string ip3,string ip4)
        {
            if (ip1.Equals("0") && ip2.Equals("0") && ip3.Equals("0") && ip4.Equals("0"))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Exact string match on every octet against one fixed address.
        /// </summary>
        private static bool is_default(string ip1, string ip2, string ip3, string ip4)
        {
            if (ip1.Equals("192") && ip2.Equals("168") && ip3.Equals("0") && ip4.Equals("100"))
            {
                return true;
            }
            return false;
        }

        private static bool is_net_equal(string fip1, string fip2, string fip3, string fip4, string fsub1, string fsub2, string fsub3, string fsub4, string tip1, string tip2, string tip3, string tip4, string tsub1, string tsub2, string tsub3, string tsub4)
        {
            int net1 = int.Parse(fip1) & int.Parse(fsub1);
            int net2 = int.Parse(fip2) & int.Parse(fsub2);
            int net3 = int.Parse(fip3) & int.Parse(fsub3);
            int net4 = int.Parse(fip4) & int.Parse(fsub4);

            int now1 = int.Parse(tip1) & int.Parse(tsub1);
            int now2 = int.Parse(tip2) & int.Parse(tsub2);
            int now3 = int.Parse(tip3) & int.Parse(tsub3);
            int now4 = int.Parse(tip4) & int.Parse(tsub4);

            if (net1 == now1 && net2 == now2 && net3 == now3 && net4 == now4)
            {
                return true;
            }
            return false;
        }

        private static int is_exist(GraphControl g, int i, string ip1, string ip2, string ip3, string ip4)
        {
            int stat = 1;
            for (; stat <= g.Shapes[i].statnum; stat++)
            {
                // The masked value is turned back into a string, so a stored octet must be written
                // without padding to match.
                if (g.Shapes[i].statitems[stat].net1.Equals((int.Parse(ip1) & int.Parse(g.Shapes[i].statitems[stat].sub1)).ToString()))
                {
                    if (g.Shapes[i].statitems[stat].net2.Equals((int.Parse(ip2) & int.Parse(g.Shapes[i].statitems[stat].sub2)).ToString()))
                    {
                        if (g.Shapes[i].statitems[stat].net3.Equals((int.Parse(ip3) & int.Parse(g.Shapes[i].statitems[stat].sub3)).ToString()))
                        {
                            if (g.Shapes[i].statitems[stat].net4.Equals((int.Parse(ip4) & int.Parse(g.Shapes[i].statitems[stat].sub4)).ToString()))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // Leaving the loop without a break leaves stat at statnum + 1, and that is how a miss
            // is told apart from a hit.
            if (stat <= g.Shapes[i].statnum)
            {
                return stat;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Finds the first directly connected entry (hop 1) whose door equals inf exactly. It
        /// returns its 1-based index, or 0 if there is none.
        /// </summary>
        private static int is_existByInf(GraphControl g, int i, string inf)
        {
            int stat = 1;
            for (; stat <= g.Shapes[i].statnum; stat++)
            {
                if (g.Shapes[i].statitems[stat].hop == 1 && g.Shapes[i].statitems[stat].door.Equals(inf))
                {
                    break;
                }
            }
            if (stat <= g.Shapes[i].statnum)
            {
                return stat;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Works the same way as is_exist but skips every entry whose hop is not 1, so only
        /// directly connected networks can match.
        /// </summary>
        private static int is_exist_direct(GraphControl g, int i, string ip1, string ip2, string ip3, string ip4)
        {
            int stat = 1;
            for (; stat <= g.Shapes[i].statnum; stat++)
            {
                if (g.Shapes[i].statitems[stat].hop == 1)
                {
                    if (g.Shapes[i].statitems[stat].net1.Equals((int.Parse(ip1) & int.Parse(g.Shapes[i].statitems[stat].sub1)).ToString()))
                    {
                        if (g.Shapes[i].statitems[stat].net2.Equals((int.Parse(ip2) & int.Parse(g.Shapes[i].statitems[stat].sub2)).ToString()))
                        {
                            if (g.Shapes[i].statitems[stat].net3.Equals((int.Parse(ip3) & int.Parse(g.Shapes[i].statitems[stat].sub3)).ToString()))
                            {
                                if (g.Shapes[i].statitems[stat].net4.Equals((int.Parse(ip4) & int.Parse(g.Shapes[i].statitems[stat].sub4)).ToString()))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // As in is_exist, stat runs past statnum only when no entry matched.
            if (stat <= g.Shapes[i].statnum)
            {
                return stat;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks whether the address is one of the shape's own interface addresses (e0, e1, s0 or
        /// s1). Only router shapes are checked; every other type returns false.
        /// </summary>
        private static bool is_selfip(GraphControl g, int i, string ip1, string ip2, string ip3, string ip4)
        {
            switch (g.Shapes[i].type)
            {
                case NetronLight.ShapeBase.what.ROU:
                    if (g.Shapes[i].e0ip1.Equals(ip1) && g.Shapes[i].e0ip2.Equals(ip2) && g.Shapes[i].e0ip3.Equals(ip3) && g.Shapes[i].e0ip4.Equals(ip4))
                    {
                        return true;
                    }
                    if (g.Shapes[i].e1ip1.Equals(ip1) && g.Shapes[i].e1ip2.Equals(ip2) && g.Shapes[i].e1ip3.Equals(ip3) && g.Shapes[i].e1ip4.Equals(ip4))
                    {
                        return true;
                    }
                    if (g.Shapes[i].s0ip1.Equals(ip1) && g.Shapes[i].s0ip2.Equals(ip2) && g.Shapes[i].s0ip3.Equals(ip3) && g.Shapes[i].s0ip4.Equals(ip4))
                    {
                        return true;
                    }
                    if (g.Shapes[i].s1ip1.Equals(ip1) && g.Shapes[i].s1ip2.Equals(ip2) && g.Shapes[i].s1ip3.Equals(ip3) && g.Shapes[i].s1ip4.Equals(ip4))
                    {
                        return true;
                    }
                    // Reached when none of the four interfaces matches, so a router falls through
                    // to the shared false.
                    break;
            }
            return false;
        }
    }
}
