/*
 * Builds the starting route table of each ROU and EXCH shape in a GraphControl. For a router, it
 * first turns every blank address and mask octet of its E0, E1, S0 and S1 ports into "0". It then
 * handles those ports in that order, finding or appending one statitems entry per port. An EXCH
 * shape gets one entry per VLAN instead. Each entry holds the masked network, the mask, the
 * unmasked address as next hop, a door label and a hop count of 1. New entries share the shape's
 * statnum counter, which this method only increments.
 */
using System.Drawing.Drawing2D;

using System.Windows.Forms;

namespace NetronLight {
    public partial class RIP {
        /// <summary>
        /// initial other routers route table.
        /// </summary>
        /// <param name="g"></param>
        public static void initial_router_table(GraphControl g)
        {
            // Holds the statitems slot for the router port being handled, with 0 meaning no slot.
            // It is reassigned before each of the four port blocks.
            int i;
            // Every shape is visited once. A shape that is neither ROU nor EXCH falls through both
            // branches and is left unchanged.
            for (int index = 0; index < g.Shapes.Count; index++)
            {
                if (g.Shapes[index].type == ShapeBase.what.ROU)
                {
                    // Blank octets are replaced by "0" and written back into the shape itself, so
                    // afterwards these fields read "0" instead of null or empty. This has to come
                    // before the port blocks, because int.Parse throws on null and on an empty
                    // string, and the masking steps parse every octet.
                    if ((g.Shapes[index].s0ip1 == null) || (g.Shapes[index].s0ip1 == "")) { g.Shapes[index].s0ip1 = "0"; }
                    if ((g.Shapes[index].s0ip2 == null) || (g.Shapes[index].s0ip2 == "")) { g.Shapes[index].s0ip2 = "0"; }
                    if ((g.Shapes[index].s0ip3 == null) || (g.Shapes[index].s0ip3 == "")) { g.Shapes[index].s0ip3 = "0"; }
                    if ((g.Shapes[index].s0ip4 == null) || (g.Shapes[index].s0ip4 == "")) { g.Shapes[index].s0ip4 = "0"; }
                    if ((g.Shapes[index].s0sub1 == null) || (g.Shapes[index].s0sub1 == "")) { g.Shapes[index].s0sub1 = "0"; }
                    if ((g.Shapes[index].s0sub2 == null) || (g.Shapes[index].s0sub2 == "")) { g.Shapes[index].s0sub2 = "0"; }
                    if ((g.Shapes[index].s0sub3 == null) || (g.Shapes[index].s0sub3 == "")) { g.Shapes[index].s0sub3 = "0"; }
                    if ((g.Shapes[index].s0sub4 == null) || (g.Shapes[index].s0sub4 == "")) { g.Shapes[index].s0sub4 = "0"; }
                    // The same defaulting covers these 32 fields: address and mask, four octets
                    // each, for S0, S1, E0 and E1.
                    if ((g.Shapes[index].s1ip1 == null) || (g.Shapes[index].s1ip1 == "")) { g.Shapes[index].s1ip1 = "0"; }
                    if ((g.Shapes[index].s1ip2 == null) || (g.Shapes[index].s1ip2 == "")) { g.Shapes[index].s1ip2 = "0"; }
                    if ((g.Shapes[index].s1ip3 == null) || (g.Shapes[index].s1ip3 == "")) { g.Shapes[index].s1ip3 = "0"; }
                    if ((g.Shapes[index].s1ip4 == null) || (g.Shapes[index].s1ip4 == "")) { g.Shapes[index].s1ip4 = "0"; }
                    if ((g.Shapes[index].s1sub1 == null) || (g.Shapes[index].s1sub1 == "")) { g.Shapes[index].s1sub1 = "0"; }
                    if ((g.Shapes[index].s1sub2 == null) || (g.Shapes[index].s1sub2 == "")) { g.Shapes[index].s1sub2 = "0"; }
                    if ((g.Shapes[index].s1sub3 == null) || (g.Shapes[index].s1sub3 == "")) { g.Shapes[index].s1sub3 = "0"; }
                    if ((g.Shapes[index].s1sub4 == null) || (g.Shapes[index].s1sub4 == "")) { g.Shapes[index].s1sub4 = "0"; }
                    if ((g.Shapes[index].e0ip1 == null) || (g.Shapes[index].e0ip1 == "")) { g.Shapes[index].e0ip1 = "0"; }
                    if ((g.Shapes[index].e0ip2 == null) || (g.Shapes[index].e0ip2 == "")) { g.Shapes[index].e0ip2 = "0"; }
                    if ((g.Shapes[index].e0ip3 == null) || (g.Shapes[index].e0ip3 == "")) { g.Shapes[index].e0ip3 = "0"; }
                    if ((g.Shapes[index].e0ip4 == null) || (g.Shapes[index].e0ip4 == "")) { g.Shapes[index].e0ip4 = "0"; }
                    if ((g.Shapes[index].e0sub1 == null) || (g.Shapes[index].e0sub1 == "")) { g.Shapes[index].e0sub1 = "0"; }
                    if ((g.Shapes[index].e0sub2 == null) || (g.Shapes[index].e0sub2 == "")) { g.Shapes[index].e0sub2 = "0"; }
                    if ((g.Shapes[index].e0sub3 == null) || (g.Shapes[index].e0sub3 == "")) { g.Shapes[index].e0sub3 = "0"; }
                    if ((g.Shapes[index].e0sub4 == null) || (g.Shapes[index].e0sub4 == "")) { g.Shapes[index].e0sub4 = "0"; }
                    if ((g.Shapes[index].e1ip1 == null) || (g.Shapes[index].e1ip1 == "")) { g.Shapes[index].e1ip1 = "0"; }
                    if ((g.Shapes[index].e1ip2 == null) || (g.Shapes[index].e1ip2 == "")) { g.Shapes[index].e1ip2 = "0"; }
                    if ((g.Shapes[index].e1ip3 == null) || (g.Shapes[index].e1ip3 == "")) { g.Shapes[index].e1ip3 = "0"; }
                    if ((g.Shapes[index].e1ip4 == null) || (g.Shapes[index].e1ip4 == "")) { g.Shapes[index].e1ip4 = "0"; }
                    if ((g.Shapes[index].e1sub1 == null) || (g.Shapes[index].e1sub1 == "")) { g.Shapes[index].e1sub1 = "0"; }
                    if ((g.Shapes[index].e1sub2 == null) || (g.Shapes[index].e1sub2 == "")) { g.Shapes[index].e1sub2 = "0"; }
                    if ((g.Shapes[index].e1sub3 == null) || (g.Shapes[index].e1sub3 == "")) { g.Shapes[index].e1sub3 = "0"; }
                    if ((g.Shapes[index].e1sub4 == null) || (g.Shapes[index].e1sub4 == "")) { g.Shapes[index].e1sub4 = "0"; }

                    // Ports are handled in the order E0, E1, S0, S1. If statnum starts at 0 and
                    // all four ports pass the checks and match no slot, they take slots 1, 2, 3
                    // and 4 in that order.
                    i = 0;
                    // The port's four address octets go to is_exist. A nonzero result is used as
                    // the statitems index to overwrite, and 0 means there is no slot to reuse.
                    i = is_exist(g, index, g.Shapes[index].e0ip1, g.Shapes[index].e0ip2, g.Shapes[index].e0ip3, g.Shapes[index].e0ip4);
                    // A new slot is opened only when is_exist gave 0 and the address passes the
                    // is_null and is_default checks. E0 is the only router port whose block also
                    // applies is_default; E1, S0 and S1 test is_null alone. If the checks reject
                    // the address, i stays 0 and the port gets no entry.
                    if ((i == 0) && (!is_null(g.Shapes[index].e0ip1, g.Shapes[index].e0ip2, g.Shapes[index].e0ip3, g.Shapes[index].e0ip4)) &&
                        (!is_default(g.Shapes[index].e0ip1, g.Shapes[index].e0ip2, g.Shapes[index].e0ip3, g.Shapes[index].e0ip4)))
                    {
                        // Pre-increment makes slots 1-based: with statnum at 0, the first new
                        // entry goes to statitems[1], and this method never writes slot 0.
                        // statitems must already have room for the new index.
                        i = ++g.Shapes[index].statnum;
                    }
                    else
                    {
                        // When is_exist found a slot, it is called again with the same octets and
                        // its result replaces i. When it returned 0 and the address was rejected,
                        // i stays 0.
                        if (i != 0)
                            i = is_exist(g, index, g.Shapes[index].e0ip1, g.Shapes[index].e0ip2, g.Shapes[index].e0ip3, g.Shapes[index].e0ip4);
                    }

                    // A reused slot and a freshly opened one are filled the same way, so any
                    // existing entry at that index is overwritten with the values below.
                    if (i != 0)
                    {
                        g.Shapes[index].statitems[i].net1 = (int.Parse(g.Shapes[index].e0ip1) &
                                                              int.Parse(g.Shapes[index].e0sub1)).ToString();
                        g.Shapes[index].statitems[i].net2 = (int.Parse(g.Shapes[index].e0ip2) &
                                                              int.Parse(g.Shapes[index].e0sub2)).ToString();
                        g.Shapes[index].statitems[i].net3 = (int.Parse(g.Shapes[index].e0ip3) &
                                                              int.Parse(g.Shapes[index].e0sub3)).ToString();
                        g.Shapes[index].statitems[i].net4 = (int.Parse(g.Shapes[index].e0ip4) &
                                                              int.Parse(g.Shapes[index].e0sub4)).ToString();
                        // The mask is stored unchanged, as strings, next to the network it
                        // produced.
                        g.Shapes[index].statitems[i].sub1 = g.Shapes[index].e0sub1;
                        g.Shapes[index].statitems[i].sub2 = g.Shapes[index].e0sub2;
                        g.Shapes[index].statitems[i].sub3 = g.Shapes[index].e0sub3;
                        g.Shapes[index].statitems[i].sub4 = g.Shapes[index].e0sub4;
                        g.Shapes[index].statitems[i].next1 = g.Shapes[index].e0ip1;
                        g.Shapes[index].statitems[i].next2 = g.Shapes[index].e0ip2;
                        g.Shapes[index].statitems[i].next3 = g.Shapes[index].e0ip3;
                        g.Shapes[index].statitems[i].next4 = g.Shapes[index].e0ip4;
                        // nsub repeats the port mask, so sub and nsub of this entry hold the same
                        // four strings.
                        g.Shapes[index].statitems[i].nsub1 = g.Shapes[index].e0sub1;
                        g.Shapes[index].statitems[i].nsub2 = g.Shapes[index].e0sub2;
                        g.Shapes[index].statitems[i].nsub3 = g.Shapes[index].e0sub3;
                        g.Shapes[index].statitems[i].nsub4 = g.Shapes[index].e0sub4;
                        // The door label records which router port the entry came from. Each of
                        // the four blocks writes its own label.
                        g.Shapes[index].statitems[i].door = "E0";
                        // Every entry built here gets hop 1, whether its slot was new or reused.
                        g.Shapes[index].statitems[i].hop = 1;
                    }

                    i = 0;
                    // E1 follows the same lookup, append and fill steps as E0. It writes into the
                    // same statitems array and advances the same statnum.
                    i = is_exist(g, index, g.Shapes[index].e1ip1, g.Shapes[index].e1ip2, g.Shapes[index].e1ip3, g.Shapes[index].e1ip4);
                    // Unlike E0, only is_null guards the append here. An address that is_default
                    // would reject still gets a new slot on this port.
                    if ((i == 0) && (!is_null(g.Shapes[index].e1ip1, g.Shapes[index].e1ip2, g.Shapes[index].e1ip3, 
                        g.Shapes[index].e1ip4)))
                    {
                        i = ++g.Shapes[index].statnum;
                    }
                    else
                    {
                        if (i != 0)
                            i = is_exist(g, index, g.Shapes[index].e1ip1, g.Shapes[index].e1ip2, g.Shapes[index].e1ip3, 
                                g.Shapes[index].e1ip4);
                    }
                    if (i != 0)
                    {
                        g.Shapes[index].statitems[i].net1 = (int.Parse(g.Shapes[index].e1ip1) &
                                                              int.Parse(g.Shapes[index].e1sub1)).ToString();
                        g.Shapes[index].statitems[i].net2 = (int.Parse(g.Shapes[index].e1ip2) &
                                                              int.Parse(g.Shapes[index].e1sub2)).ToString();
                        g.Shapes[index].statitems[i].net3 = (int.Parse(g.Shapes[index].e1ip3) &
                                                              int.Parse(g.Shapes[index].e1sub3)).ToString();
                        g.Shapes[index].statitems[i].net4 = (int.Parse(g.Shapes[index].e1ip4) &
                                                              int.Parse(g.Shapes[index].e1sub4)).ToString();
                        g.Shapes[index].statitems[i].sub1 = g.Shapes[index].e1sub1;
                        g.Shapes[index].statitems[i].sub2 = g.Shapes[index].e1sub2;
                        g.Shapes[index].statitems[i].sub3 = g.Shapes[index].e1sub3;
                        g.Shapes[index].statitems[i].sub4 = g.Shapes[index].e1sub4;
                        g.Shapes[index].statitems[i].next1 = g.Shapes[index].e1ip1;
                        g.Shapes[index].statitems[i].next2 = g.Shapes[index].e1ip2;
                        g.Shapes[index].statitems[i].next3 = g.Shapes[index].e1ip3;
                        g.Shapes[index].statitems[i].next4 = g.Shapes[index].e1ip4;
                        g.Shapes[index].statitems[i].nsub1 = g.Shapes[index].e1sub1;
                        g.Shapes[index].statitems[i].nsub2 = g.Shapes[index].e1sub2;
                        g.Shapes[index].statitems[i].nsub3 = g.Shapes[index].e1sub3;
                        g.Shapes[index].statitems[i].nsub4 = g.Shapes[index].e1sub4;
                        // The entry is labelled E1; every other field mirrors the E0 case.
                        g.Shapes[index].statitems[i].door = "E1";
                        g.Shapes[index].statitems[i].hop = 1;
                    }

                    i = 0;
                    // S0 repeats the E1 pattern: is_exist runs first, then is_null alone decides
                    // whether a slot is appended.
                    i = is_exist(g, index, g.Shapes[index].s0ip1, g.Shapes[index].s0ip2, g.Shapes[index].s0ip3, g.Shapes[index].s0ip4);
                    if ((i == 0) && (!is_null(g.Shapes[index].s0ip1, g.Shapes[index].s0ip2, g.Shapes[index].s0ip3, g.Shapes[index].s0ip4)))
                    {
                        i = ++g.Shapes[index].statnum;
                    }
                    else
                    {
                        if (i != 0)
                            i = is_exist(g, index, g.Shapes[index].s0ip1, g.Shapes[index].s0ip2, g.Shapes[index].s0ip3, 
                                g.Shapes[index].s0ip4);
                    }
                    if (i != 0)
                    {
                        g.Shapes[index].statitems[i].net1 = (int.Parse(g.Shapes[index].s0ip1) & 
                                                              int.Parse(g.Shapes[index].s0sub1)).ToString();
                        g.Shapes[index].statitems[i].net2 = (int.Parse(g.Shapes[index].s0ip2) &
                                                             int.Parse(g.Shapes[index].s0sub2)).ToString();
                        g.Shapes[index].statitems[i].net3 = (int.Parse(g.Shapes[index].s0ip3) &
                                                              int.Parse(g.Shapes[index].s0sub3)).ToString();
                        g.Shapes[index].statitems[i].net4 = (int.Parse(g.Shapes[index].s0ip4) &
                                                              int.Parse(g.Shapes[index].s0sub4)).ToString();
                        g.Shapes[index].statitems[i].sub1 = g.Shapes[index].s0sub1;
                        g.Shapes[index].statitems[i].sub2 = g.Shapes[index].s0sub2;
                        g.Shapes[index].statitems[i].sub3 = g.Shapes[index].s0sub3;
                        g.Shapes[index].statitems[i].sub4 = g.Shapes[index].s0sub4;
                        g.Shapes[index].statitems[i].next1 = g.Shapes[index].s0ip1;
                        g.Shapes[index].statitems[i].next2 = g.Shapes[index].s0ip2;
                        g.Shapes[index].statitems[i].next3 = g.Shapes[index].s0ip3;
                        g.Shapes[index].statitems[i].next4 = g.Shapes[index].s0ip4;
                        g.Shapes[index].statitems[i].nsub1 = g.Shapes[index].s0sub1;
                        g.Shapes[index].statitems[i].nsub2 = g.Shapes[index].s0sub2;
                        g.Shapes[index].statitems[i].nsub3 = g.Shapes[index].s0sub3;
                        g.Shapes[index].statitems[i].nsub4 = g.Shapes[index].s0sub4;
                        // The label S0 is written for entries built from the s0 fields.
                        g.Shapes[index].statitems[i].door = "S0";
                        g.Shapes[index].statitems[i].hop = 1;
                    }

                    i = 0;
                    i = is_exist(g, index, g.Shapes[index].s1ip1, g.Shapes[index].s1ip2, g.Shapes[index].s1ip3, g.Shapes[index].s1ip4);
                    // S1 is the last router port and has the same is_null-only guard as E1 and S0.
                    if ((i == 0) && (!is_null(g.Shapes[index].s1ip1, g.Shapes[index].s1ip2, g.Shapes[index].s1ip3,
                        g.Shapes[index].s1ip4)) )
                    {
                        i = ++g.Shapes[index].statnum;
                    }
                    else
                    {
                        if (i != 0)
                            i = is_exist(g, index, g.Shapes[index].s1ip1, g.Shapes[index].s1ip2, g.Shapes[index].s1ip3, 
                                g.Shapes[index].s1ip4);
                    }
                    // A missing slot is handled here with continue instead of an if block. S1 is
                    // the last step for a router, so moving on to the next shape has the same
                    // effect as skipping the fill.
                    if (i == 0)
                        continue;
                    // From here on i is nonzero, and the S1 entry is filled with the same mask,
                    // next-hop and hop rules as the other ports.
                    g.Shapes[index].statitems[i].net1 = (int.Parse(g.Shapes[index].s1ip1) & int.Parse(g.Shapes[index].s1sub1)).ToString();
                    g.Shapes[index].statitems[i].net2 = (int.Parse(g.Shapes[index].s1ip2) & int.Parse(g.Shapes[index].s1sub2)).ToString();
                    g.Shapes[index].statitems[i].net3 = (int.Parse(g.Shapes[index].s1ip3) & int.Parse(g.Shapes[index].s1sub3)).ToString();
                    g.Shapes[index].statitems[i].net4 = (int.Parse(g.Shapes[index].s1ip4) & int.Parse(g.Shapes[index].s1sub4)).ToString();
                    g.Shapes[index].statitems[i].sub1 = g.Shapes[index].s1sub1;
                    g.Shapes[index].statitems[i].sub2 = g.Shapes[index].s1sub2;
                    g.Shapes[index].statitems[i].sub3 = g.Shapes[index].s1sub3;
                    g.Shapes[index].statitems[i].sub4 = g.Shapes[index].s1sub4;
                    g.Shapes[index].statitems[i].next1 = g.Shapes[index].s1ip1;
                    g.Shapes[index].statitems[i].next2 = g.Shapes[index].s1ip2;
                    g.Shapes[index].statitems[i].next3 = g.Shapes[index].s1ip3;
                    g.Shapes[index].statitems[i].next4 = g.Shapes[index].s1ip4;
                    g.Shapes[index].statitems[i].nsub1 = g.Shapes[index].s1sub1;
                    g.Shapes[index].statitems[i].nsub2 = g.Shapes[index].s1sub2;
                    g.Shapes[index].statitems[i].nsub3 = g.Shapes[index].s1sub3;
                    g.Shapes[index].statitems[i].nsub4 = g.Shapes[index].s1sub4;
                    // The label S1 is written for entries built from the s1 fields.
                    g.Shapes[index].statitems[i].door = "S1";
                    g.Shapes[index].statitems[i].hop = 1;
                }

                else if (g.Shapes[index].type == ShapeBase.what.EXCH)
                {
                    // vi walks the VLAN list, and j plays the role that i has in the router
                    // branch.
                    int vi, j;
                    // VLANs are read from index 1 to vlannum inclusive, so vlans is used 1-based
                    // and vlans[0] is never read. With vlannum 0 the loop does nothing and the
                    // shape gets no entries.
                    for (vi = 1; vi <= g.Shapes[index].vlannum; vi++)
                    {
                        // As with router ports, blank VLAN network and mask octets become "0" in
                        // the shape itself. This keeps the int.Parse calls below from throwing.
                        if ((g.Shapes[index].vlans[vi].net1 == null) || (g.Shapes[index].vlans[vi].net1 == "")) { g.Shapes[index].vlans[vi].net1 = "0"; }
                        if ((g.Shapes[index].vlans[vi].net2 == null) || (g.Shapes[index].vlans[vi].net2 == "")) { g.Shapes[index].vlans[vi].net2 = "0"; }
                        if ((g.Shapes[index].vlans[vi].net3 == null) || (g.Shapes[index].vlans[vi].net3 == "")) { g.Shapes[index].vlans[vi].net3 = "0"; }
                        if ((g.Shapes[index].vlans[vi].net4 == null) || (g.Shapes[index].vlans[vi].net4 == "")) { g.Shapes[index].vlans[vi].net4 = "0"; }
                        if ((g.Shapes[index].vlans[vi].sub1 == null) || (g.Shapes[index].vlans[vi].sub1 == "")) { g.Shapes[index].vlans[vi].sub1 = "0"; }
                        if ((g.Shapes[index].vlans[vi].sub2 == null) || (g.Shapes[index].vlans[vi].sub2 == "")) { g.Shapes[index].vlans[vi].sub2 = "0"; }
                        if ((g.Shapes[index].vlans[vi].sub3 == null) || (g.Shapes[index].vlans[vi].sub3 == "")) { g.Shapes[index].vlans[vi].sub3 = "0"; }
                        if ((g.Shapes[index].vlans[vi].sub4 == null) || (g.Shapes[index].vlans[vi].sub4 == "")) { g.Shapes[index].vlans[vi].sub4 = "0"; }

                        j = 0;
                        // The lookup passes the VLAN's stored net octets as entered, not a masked
                        // value.
                        j = is_exist(g, index, g.Shapes[index].vlans[vi].net1, g.Shapes[index].vlans[vi].net2, g.Shapes[index].vlans[vi].net3, g.Shapes[index].vlans[vi].net4);
                        // As with E0, a VLAN must pass both is_null and is_default before it gets
                        // a new slot.
                        if ((j == 0) && (!is_null(g.Shapes[index].vlans[vi].net1, g.Shapes[index].vlans[vi].net2, g.Shapes[index].vlans[vi].net3, g.Shapes[index].vlans[vi].net4))
                            && (!is_default(g.Shapes[index].vlans[vi].net1, g.Shapes[index].vlans[vi].net2, g.Shapes[index].vlans[vi].net3, g.Shapes[index].vlans[vi].net4)))
                        {
                            // VLAN entries draw from the same statnum counter. With three VLANs
                            // that all need slots and statnum at 0, they land in statitems[1], [2]
                            // and [3] in VLAN order.
                            j = ++g.Shapes[index].statnum;
                        }
                        else
                        {
                            if (j != 0)
                                j = is_exist(g, index, g.Shapes[index].vlans[vi].net1, g.Shapes[index].vlans[vi].net2, g.Shapes[index].vlans[vi].net3, g.Shapes[index].vlans[vi].net4);
                        }
                        if (j != 0)
                        {
                            g.Shapes[index].statitems[j].net1 = (int.Parse(g.Shapes[index].vlans[vi].net1) & int.Parse(
                                                                                        g.Shapes[index].vlans[vi].sub1)).ToString();
                            g.Shapes[index].statitems[j].net2 = (int.Parse(g.Shapes[index].vlans[vi].net2) & int.Parse(
                                                                                        g.Shapes[index].vlans[vi].sub2)).ToString();
                            g.Shapes[index].statitems[j].net3 = (int.Parse(g.Shapes[index].vlans[vi].net3) & int.Parse(
                                                                                        g.Shapes[index].vlans[vi].sub3)).ToString();
                            g.Shapes[index].statitems[j].net4 = (int.Parse(g.Shapes[index].vlans[vi].net4) & int.Parse(
                                                                                        g.Shapes[index].vlans[vi].sub4)).ToString();
                            g.Shapes[index].statitems[j].sub1 = g.Shapes[index].vlans[vi].sub1;
                            g.Shapes[index].statitems[j].sub2 = g.Shapes[index].vlans[vi].sub2;
                            g.Shapes[index].statitems[j].sub3 = g.Shapes[index].vlans[vi].sub3;
                            g.Shapes[index].statitems[j].sub4 = g.Shapes[index].vlans[vi].sub4;
                            // next copies the VLAN net octets as entered and nsub copies the VLAN
                            // mask, matching how router ports use their own address and mask.
                            g.Shapes[index].statitems[j].next1 = g.Shapes[index].vlans[vi].net1;
                            g.Shapes[index].statitems[j].next2 = g.Shapes[index].vlans[vi].net2;
                            g.Shapes[index].statitems[j].next3 = g.Shapes[index].vlans[vi].net3;
                            g.Shapes[index].statitems[j].next4 = g.Shapes[index].vlans[vi].net4;
                            g.Shapes[index].statitems[j].nsub1 = g.Shapes[index].vlans[vi].sub1;
                            g.Shapes[index].statitems[j].nsub2 = g.Shapes[index].vlans[vi].sub2;
                            g.Shapes[index].statitems[j].nsub3 = g.Shapes[index].vlans[vi].sub3;
                            g.Shapes[index].statitems[j].nsub4 = g.Shapes[index].vlans[vi].sub4;
                            // VLAN entries carry an empty door string instead of a port label, so
                            // door alone does not tell which VLAN an entry came from.
                            g.Shapes[index].statitems[j].door = "";
                            // Hop is 1 here, as for router ports.
                            g.Shapes[index].statitems[j].hop = 1;
                        }
                    }
                }
            }
        }
    }
}
