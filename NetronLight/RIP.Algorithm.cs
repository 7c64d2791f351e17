/*
 * Runs one pass of a hop-count route exchange over every router (ROU) and switch (EXCH) shape in a
 * GraphControl, merging each attached neighbour's route table (statitems, counted by statnum) into
 * the device's own table and returning whether anything changed. Each device walks its connected
 * ports and finds the attached shape with findPosByName. For every neighbour entry it then appends
 * a new route, refreshes or improves the match that is_exist finds, or hands an entry learned back
 * over the same link to delete_ItemByPos. Router links are gated by is_net_equal and
 * switch-to-switch links by is_trunk on both ends. Tables change in place, so later devices see
 * earlier changes within the same pass.
 */
using System;
using System.Windows.Forms; 
using System.Runtime.Serialization.Formatters.Binary;



namespace NetronLight
{
    public partial class RIP
    {
        /// <summary>
        /// Returns true when the pass appended an entry anywhere, gave an existing entry a
        /// different hop, moved an entry to a strictly better route, handed a neighbour entry to
        /// delete_ItemByPos, or got true back from delete_ItemByInf. Rewriting the next-hop fields
        /// of an entry whose hop stays the same does not count as a change. With no shapes, or only
        /// shapes that are neither routers nor switches, the loop does nothing and the result is
        /// false.
        /// </summary>
        public static bool rip_Algorithm(GraphControl g)
        {
            // chg is only ever set to true or combined with |=, so no branch can clear it. Once
            // any port of any device reports a change, the call returns true whatever the later
            // ports do.
            bool chg = false;
            
            // Devices are handled in index order and every table is edited in place, so a device
            // later in the list reads neighbour tables that earlier devices in this same pass may
            // already have grown or trimmed. The order of g.Shapes therefore affects how far one
            // call spreads a route. Example: with A at index 0 and B at index 1 attached to A, a
            // route A copies in from another neighbour is already in A's table when B reads it, so
            // B learns it in the same call.
            for (int j = 0; j < g.Shapes.Count; j++)
            {
                
                // neigh is set by findPosByName at the start of each port block and read only
                // inside that block, so no port depends on the value a previous port left behind.
                int neigh;
                

                // The type selects one of two handlers. Any other shape type matches no case, and
                // its table is neither read nor written here.
                switch (g.Shapes[j].type)
                {
                    // A router handles ports E0, E1, S0 and S1 in that order, each in its own
                    // block built the same way. A route set by an earlier port can still be taken
                    // over by a later one in the same call when the later neighbour offers a
                    // strictly lower hop. Example: E0 stores net X at hop 4; if the shape on S1
                    // holds X at hop 2, the entry moves to S1 at hop 3.
                    case ShapeBase.what.ROU:
                        
                        // The E0 block runs only when something is attached to E0, meaning its
                        // attached name is neither null nor empty. An unconnected port is skipped
                        // without any call to delete_ItemByInf, so entries whose door is E0 stay
                        // as they are.
                        if (g.Shapes[j].GetAttachNamee0() != null && g.Shapes[j].GetAttachNamee0() !="")
                        {
                               
                            // findPosByName maps the attached name to an index into g.Shapes, and
                            // that index is used straight away with no further checks. The
                            // attached name is therefore expected to resolve to an existing shape.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee0());
                            // DestA is filled only in the router branch below. The switch branch
                            // reads the same far port name into neighPortA instead.
                            string DestA = ""; 
                            // thisPortA is written as the door of every entry this block creates
                            // or takes over, and the same-port tests compare stored doors with it.
                            // A route therefore stays tied to the port it was learned on until
                            // another port offers a strictly lower hop.
                            string thisPortA = "E0";
                            // The far shape decides how the next hop is found: a router supplies
                            // the interface address selected by DestA, and a switch supplies the
                            // address of a VLAN. Any other type attached to E0 matches neither
                            // branch, and nothing happens for this port.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                // The eight strings hold the far interface's address octets
                                // (Address1A to Address4A) and mask octets (sub1A to sub4A). They
                                // start empty and keep that value when DestA names none of E0, E1,
                                // S0 or S1. In that case empty strings reach is_net_equal and the
                                // next-hop fields.
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the name of the neighbour's port at the other end of
                                // this link. It chooses which of the neighbour's interfaces
                                // supplies the next-hop values. It is also compared with the doors
                                // in the neighbour's table to spot routes the neighbour learned
                                // over this same link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee0();
                                // One whole interface of the neighbour is copied: four address
                                // octets and four mask octets. Example: DestA S0 reads s0ip1 to
                                // s0ip4 and s0sub1 to s0sub4. The names are compared exactly, so a
                                // lower-case e0 or a name with a trailing space matches no case.
                                switch(DestA)
                                {
                                    case "E0":Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2; 
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2; 
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1":Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2; 
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2; 
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0":Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2; 
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2; 
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1":Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2; 
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2; 
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }
                                // sameNet is true when is_net_equal accepts this port's address and
                                // mask and the far interface's address and mask as one network.
                                bool sameNet = is_net_equal(g.Shapes[j].e0ip1, g.Shapes[j].e0ip2, g.Shapes[j].e0ip3, g.Shapes[j].e0ip4,
                                    g.Shapes[j].e0sub1, g.Shapes[j].e0sub2, g.Shapes[j].e0sub3, g.Shapes[j].e0sub4, 
                                    Address1A, Address2A, Address3A, Address4A, sub1A, sub2A, sub3A, sub4A);
                                // When the two ends are not accepted as one network, no neighbour
                                // entry is read at all. The block's only effect is then the
                                // delete_ItemByInf call, and only its true result marks the pass
                                // as changed. The learning loop runs only in the else branch.
                                if (sameNet == false)
                                {
                                   // delete_ItemByInf is given this router and the port name E0,
                                   // and its result is added to chg.
                                   chg |= delete_ItemByInf(g, j, "E0");
                                }
                                else
                                {
                                    // counter walks the neighbour's entries at indices 1 through
                                    // statnum inclusive, and slot 0 is never read here. The bound
                                    // is evaluated again on each iteration, so if delete_ItemByPos
                                    // changes the neighbour's statnum, the loop limit follows the
                                    // new count.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // is_exist is asked whether this router already holds the
                                        // neighbour entry's network, given as the four octets net1
                                        // to net4. The code treats a return of 0 as no match and
                                        // any other value as the index of the match, which the
                                        // else branch reads as pos. Masks are not passed, so two
                                        // entries with the same network octets but different masks
                                        // count as the same route.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                          // Here the route is missing on this router. A neighbour
                                          // entry with a hop other than 1 whose door equals DestA
                                          // was learned by the neighbour through its port facing
                                          // this router, so it is not copied back over the link it
                                          // came from. Example: a neighbour entry at hop 3 with
                                          // door E1 and DestA E1 goes to delete_ItemByPos. With
                                          // door S0 it is copied here at hop 4.
                                          if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                             {
                                                 // delete_ItemByPos is given the neighbour's index
                                                 // and the current counter, so it acts on the
                                                 // neighbour's table, not on this router's. The pass
                                                 // is then marked as changed.
                                                 delete_ItemByPos(g, neigh, counter);
                                                 chg = true;
                                             }
                                             else
                                            {
                                                // The pre-increment raises statnum first and then
                                                // indexes with it, so the new route goes into the
                                                // slot just after the last used one. Example:
                                                // statnum 5 becomes 6 and the network lands in
                                                // statitems[6]. The following lines address the same
                                                // slot through statnum, so nothing may change
                                                // statnum between them, and the array needs a slot
                                                // at the new count.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                // The neighbour's mask travels with the network
                                                // octets, so the copied route keeps the same prefix
                                                // as the source entry.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop recorded is the neighbour's own
                                                // interface on this link, the values DestA picked,
                                                // not any address on this router.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                                // One hop is added for the link between the two
                                                // routers. Example: a neighbour entry at hop 1 is
                                                // stored here at hop 2, and one at hop 3 is stored
                                                // at hop 4. The deletion test above never matches
                                                // hop 1 entries, so the neighbour's hop 1 entries
                                                // are always copied when they are missing here.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                                // The door marks E0 as the port this route was
                                                // learned on. On later passes, the same-port branch
                                                // further down uses it to let E0 refresh the entry
                                                // freely.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // Every appended entry counts as a change.
                                                chg = true;
                                            }
                                            
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // This repeats the lookup made in the if test with the
                                            // same arguments. The if test just got a non-zero
                                            // value for the same network, so pos is read as the
                                            // index of that entry in this router's table.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);

                                            
                                            // A stored route that was learned on E0 and is not a
                                            // hop 1 entry follows the neighbour's current report,
                                            // even when that has become worse, because it was
                                            // learned from this very link. Example: stored hop 3
                                            // via E0 and the neighbour now at hop 5 give hop 6
                                            // through the same next hop. Hop 1 entries and routes
                                            // on other ports go to the strictly-lower test
                                            // instead.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1 )
                                            {
                                                // The next hop is rewritten unconditionally. If both
                                                // it and the hop come out unchanged, chg stays false
                                                // for this entry.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;

                                                // Only a hop that differs from the neighbour's hop
                                                // plus one marks the pass as changed. Example:
                                                // stored 4 and neighbour 3: 4 equals 3 + 1, so
                                                // nothing is written and chg is untouched.
                                                if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                                {
                                                    // The new hop may be higher or lower than before;
                                                    // this branch does not compare, it copies.
                                                    g.Shapes[j].statitems[pos].hop
                                                    = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                    chg = true;
                                                }
                                               
                                             
                                            }
                                            else
                                            if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                // Reached when the stored route was learned on
                                                // another port, or is a hop 1 entry, and the
                                                // neighbour's hop plus one is strictly lower.
                                                // Example: stored hop 4 via S0 and a neighbour at
                                                // hop 2: 3 < 4, so the route moves to E0 at hop 3.
                                                // On a tie, 3 against 3, the stored route stays.
                                                // With hops of 1 or more, a hop 1 entry is never
                                                // undercut here, because the offer is at least 2.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // The stored hop drops to the offered value, which
                                                // the test above guaranteed is lower.
                                                g.Shapes[j].statitems[pos].hop
                                                 = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                // From now on the entry belongs to E0, so later
                                                // passes treat E0 reports for it as same-port
                                                // refreshes.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                // A takeover always counts as a change.
                                                chg = true;
                                            }

                                        }



                                    }
                                }//end else
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // neighPortA is the switch port on the far side of this router's
                                // E0. It selects the switch VLAN whose address becomes the next
                                // hop and is matched against the doors in the switch's table.
                                string neighPortA = g.Shapes[j].GetAttachConnectorNamee0();
                                // vlanId2 indexes the switch's vlans array. That VLAN's net1 to
                                // net4 and sub1 to sub4 become the next-hop address and mask for
                                // every route learned through this port. Unlike the router branch,
                                // no is_net_equal test runs first, so learning from a switch needs
                                // no network check.
                                int vlanId2 = findVlanByPort(g, neigh, neighPortA);
                                // The switch's entries are read one by one, from index 1 to its
                                // statnum, as with a router neighbour.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // The lookup is again by network octets only; 0 means this
                                    // router has no entry for the network.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A switch entry above hop 1 whose door equals neighPortA is
                                        // removed from the switch rather than copied, the same
                                        // rule as for a router neighbour.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(neighPortA))
                                           {
                                               // delete_ItemByPos works on the switch's table at
                                               // the current position, not on this router's table.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {

                                            // The new route goes into slot statnum + 1 and statnum
                                            // grows by one, as in the router branch; the following
                                            // lines fill that same slot.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next-hop address comes from the VLAN found for
                                            // neighPortA rather than from a router interface; its
                                            // mask goes into nsub1 to nsub4 below.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                               = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                               = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                               = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                               = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // The hop is one more than the switch's entry,
                                            // whatever isSwitchRouter value the switch itself uses.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                = g.Shapes[neigh].statitems[counter].hop + 1;
                                            // The route is tied to E0. On a later pass, a
                                            // different hop reported by the switch for this
                                            // network reaches it through the same-port branch.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // An appended route always marks the pass as changed.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the index of the existing entry for the network,
                                        // from the same lookup as the test above.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);

                                        // For a non-hop-1 route already learned on E0, the next
                                        // hop and hop are refreshed from the switch whatever their
                                        // values. Hop and door are assigned even when unchanged,
                                        // and only a differing hop sets chg. Example: stored hop 2
                                        // and switch hop 1: 2 equals 1 + 1, so the fields are
                                        // rewritten but chg is not set.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            // The VLAN address is rewritten on every visit, so a
                                            // VLAN whose address changed is picked up even when
                                            // the hop stays the same.
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // chg is decided before the hop is overwritten,
                                            // because the comparison needs the old value.
                                            if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                chg = true;
                                            }
                                            // The stored hop becomes the switch's hop plus one,
                                            // higher or lower than before.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                        {
                                            // Reached for a route held through another port, or at
                                            // hop 1, when the switch's hop plus one is strictly
                                            // lower. Example: stored hop 5 via S1 and a switch
                                            // entry at hop 2: 3 < 5, so the route moves to E0 at
                                            // hop 3 with the VLAN address as next hop.
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // The hop can only fall here, since the test above
                                            // required the new value to be lower.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            // Taking over the door moves the route to E0 for later
                                            // same-port refreshes.
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                            chg = true;
                                        }
                                    }



                                }
                            }

                        } //end if g.Shapes[j].GetAttachNamee0()

                        // The E1 block mirrors the E0 block with E1 as this router's port. It runs
                        // only when something is attached to E1; a null or empty name skips it
                        // without touching entries whose door is E1.
                        if (g.Shapes[j].GetAttachNamee1() != null && g.Shapes[j].GetAttachNamee1() != "")
                        {
                            // neigh is reassigned for the shape on E1, replacing the index the E0
                            // block used.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee1());
                            // E1 becomes the door of every route this block writes, and the
                            // same-port test compares stored doors with it.
                            string DestA = ""; string thisPortA = "E1";
                            // A router at the far end of E1 supplies an interface address as next
                            // hop; a switch supplies a VLAN address.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                // The far interface's octets start empty and stay empty for a far
                                // port name outside E0, E1, S0 and S1.
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the neighbour's port on the E1 link. It picks the
                                // neighbour's interface and also marks the neighbour entries
                                // learned back over this link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee1();
                                // Example: if this router's E1 is cabled to the neighbour's E0,
                                // DestA is E0, and the next hop becomes the neighbour's e0ip1 to
                                // e0ip4 with mask e0sub1 to e0sub4.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }
                                // sameNet compares this router's E1 network with that of the far
                                // interface.
                                // The arguments are this router's E1 address and mask first, then
                                // the far interface's.
                                bool sameNet = is_net_equal(g.Shapes[j].e1ip1, g.Shapes[j].e1ip2, g.Shapes[j].e1ip3, g.Shapes[j].e1ip4,
                                     g.Shapes[j].e1sub1, g.Shapes[j].e1sub2, g.Shapes[j].e1sub3, g.Shapes[j].e1sub4,
                                     Address1A, Address2A, Address3A, Address4A, sub1A, sub2A, sub3A, sub4A);
                                // On a mismatch nothing is learned over E1 in this call. Only the
                                // delete_ItemByInf call for E1 runs, with the port passed through
                                // thisPortA.
                                if (sameNet == false)
                                {
                                   // delete_ItemByInf is given this router and "E1", and its
                                   // result is added to chg.
                                   chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // Walks the neighbour's entries from index 1 to statnum; the
                                    // bound is read again on each iteration.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // A 0 from is_exist means this router has no entry with
                                        // the same four network octets.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {

                                            // A non-hop-1 neighbour entry whose door is DestA came
                                            // to the neighbour over this very link, so it is
                                            // handed to delete_ItemByPos instead of being copied
                                            // back to E1. Example: DestA S0 and a neighbour entry
                                            // at hop 2 with door S0: deleted. With door E0 it is
                                            // stored here at hop 3 via E1.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The neighbour's table, not this router's, is
                                               // passed to delete_ItemByPos, and the pass is marked
                                               // as changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {
                                                // statnum is raised before use, so the new route
                                                // takes the next free slot; the later lines reach it
                                                // through the new statnum.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the far interface that DestA chose
                                                // on the E1 link.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                                // The stored hop is one more than the neighbour's; a
                                                // neighbour hop of 2 is stored here as 3.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                                // E1 becomes the door, marking the link this route
                                                // was learned on.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos locates the existing entry; the test above
                                            // already found one for this network.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // A route learned on E1 and above hop 1 follows the
                                            // neighbour even if the new hop is worse. Example:
                                            // stored hop 2 via E1 and the neighbour now reporting
                                            // hop 6 give hop 7. A route held on another port, or
                                            // at hop 1, goes to the strictly-lower test instead.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next-hop fields are overwritten in every case
                                                // of this branch.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // The change flag depends only on the hop; an
                                                // identical hop with rewritten next-hop fields
                                                // leaves chg unset.
                                                if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                                {
                                                    chg = true;
                                                }
                                                // The hop is written after the comparison, so the
                                                // comparison still saw the old value.
                                                g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                // Here the stored route came from another port or is
                                                // hop 1, and the neighbour's hop plus one beats it
                                                // strictly. Example: stored hop 3 via E0 and the
                                                // neighbour on E1 at hop 1: 2 < 3, so E1 takes over
                                                // at hop 2. Equal hops keep the old port.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // The hop can only fall here.
                                                g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                // The door moves to E1, so later E1 reports refresh
                                                // this entry through the same-port branch.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }



                                    }
                                }//end else
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // neighPortA is the switch port facing this router's E1. It
                                // selects the VLAN used as next hop and identifies the switch
                                // entries learned back over this link.
                                string neighPortA = g.Shapes[j].GetAttachConnectorNamee1();
                                // The VLAN index is found once for the port and reused for every
                                // entry the loop below copies or refreshes.
                                int vlanId2 = findVlanByPort(g, neigh, neighPortA);
                                // No network test comes before this loop for a switch neighbour,
                                // so every switch entry is considered.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // A 0 from is_exist means the network is new to this router.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                       
                                           
                                            
                                          // A switch entry above hop 1 whose door equals neighPortA is
                                          // removed from the switch instead of copied.
                                          if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(neighPortA))
                                          {
                                              // The switch's entry at counter is passed to
                                              // delete_ItemByPos, and the pass counts as changed.
                                              delete_ItemByPos(g, neigh, counter);
                                              chg = true;
                                          }
                                           else
                                        {   g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            // statnum was advanced when net1 was written just
                                            // before, so this assignment and the following ones
                                            // fill the same new slot.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop and its mask come from the switch VLAN
                                            // at vlanId2.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                               = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                               = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                               = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                               = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                               = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                               = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                               = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                               = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // Example: a switch entry at hop 2 is stored here as
                                            // hop 3.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                               = g.Shapes[neigh].statitems[counter].hop + 1;
                                            // E1 is recorded as the port this route was learned
                                            // on.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // Each appended route marks the pass as changed.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the index of the existing entry for this network.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);

                                        // A non-hop-1 route held on E1 takes the switch's current
                                        // hop plus one, better or worse, with the VLAN address as
                                        // next hop.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // Comparing before assigning lets chg reflect only a
                                            // real hop change. Example: stored 4 and switch hop 3
                                            // count as no change.
                                            if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                chg = true;
                                            }
                                            // Written after the comparison, so that chg reflects
                                            // the old hop.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                        {
                                            // A route on another port, or a hop 1 route, is
                                            // replaced only when the switch's hop plus one is
                                            // strictly lower. Example: stored hop 6 via S0 and
                                            // switch hop 4: 5 < 6, so E1 takes over at hop 5.
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // The hop can only fall in this branch, and the door
                                            // moves to E1 on the next line.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                            chg = true;
                                        }
                                    }
                                    



                                }
                            }

                        } //end if g.Shapes[j].GetAttachNamee1()

                        // The S0 block follows the same steps with S0 as this router's port. It
                        // runs only when S0 has an attached shape, and an unattached S0 leaves its
                        // entries untouched.
                        if (g.Shapes[j].GetAttachNames0() != null && g.Shapes[j].GetAttachNames0() != "")
                        {
                            // neigh now refers to the shape on S0.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNames0());
                            // S0 is the door for every route this block creates or takes over.
                            string DestA = ""; string thisPortA = "S0";
                            // Router neighbours on S0 are gated by is_net_equal; switch neighbours
                            // are not.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                // The octets remain empty when the far port name matches no case
                                // below.
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA names the neighbour's port on the S0 link. It selects the
                                // neighbour's interface and marks which neighbour entries came
                                // back over this link.
                                DestA = g.Shapes[j].GetAttachConnectorNames0();
                                // Example: S0 cabled to the neighbour's S1 gives DestA S1, so the
                                // neighbour's s1ip and s1sub octets become the next hop and its
                                // mask.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }
                                // sameNet compares the S0 network with the far interface's network.
                                // The arguments are this router's S0 address and mask first, then
                                // the far end's.
                                bool sameNet = is_net_equal(g.Shapes[j].s0ip1, g.Shapes[j].s0ip2, g.Shapes[j].s0ip3, g.Shapes[j].s0ip4,
                                     g.Shapes[j].s0sub1, g.Shapes[j].s0sub2, g.Shapes[j].s0sub3, g.Shapes[j].s0sub4,
                                     Address1A, Address2A, Address3A, Address4A, sub1A, sub2A, sub3A, sub4A);
                                // With no common network on S0, no route crosses this link in this
                                // call, and delete_ItemByInf is called for S0 instead.
                                if (sameNet == false)
                                {
                                   // delete_ItemByInf is given "S0", and its result is added to
                                   // chg.
                                   chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // Each neighbour entry from index 1 to statnum is examined,
                                    // with the bound read again on each iteration.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // A 0 result means no entry on this router matches the
                                        // network octets.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                           
                                          // A neighbour entry above hop 1 whose door is DestA was
                                          // learned over this S0 link, so it is handed to
                                          // delete_ItemByPos rather than copied. Example: DestA S1
                                          // and an entry at hop 4 with door S1: deleted. With door
                                          // E1 it is stored here at hop 5 via S0.
                                          if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The deletion acts on the neighbour's table at
                                               // counter.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {
                                                // The new entry takes the slot after the last one;
                                                // statnum is raised first and the following lines
                                                // reuse it.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the neighbour interface that DestA
                                                // chose.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                                // One hop is added for the S0 link: a neighbour hop
                                                // of 1 becomes 2 here.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                                // S0 is recorded as the port this route was learned
                                                // on.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // An appended route always counts as a change.
                                                chg = true;
                                            }
                                            
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the index of the existing entry for the same
                                            // network.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // A non-hop-1 route learned on S0 tracks the
                                            // neighbour, rising or falling. Example: stored hop 5
                                            // via S0 and the neighbour now at hop 2 give hop 3.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next-hop fields are refreshed on every visit,
                                                // whether or not the hop changes.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                
                                                // Only a hop difference sets chg; a stored 3 against
                                                // a neighbour 2 is no change.
                                                if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                                {
                                                    chg = true;
                                                }
                                                // The hop is written after the comparison, so chg
                                                // reflects the old value.
                                                g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                // Reached for a route from another port, or at hop
                                                // 1, when S0 offers a strictly lower hop. Example:
                                                // stored hop 7 via E0 and neighbour hop 3: 4 < 7, so
                                                // S0 takes over at hop 4.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // The hop only decreases here.
                                                g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                // S0 now owns the route for later same-port
                                                // refreshes.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }



                                    }
                                }//end else
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // neighPortA is the switch port on the S0 link. It picks the VLAN
                                // used as next hop and marks the switch entries learned over this
                                // link.
                                string neighPortA = g.Shapes[j].GetAttachConnectorNames0();
                                // The VLAN index is looked up once and used for all entries below.
                                int vlanId2 = findVlanByPort(g, neigh, neighPortA);
                                // The switch's table is read from index 1 to its statnum, with no
                                // network check beforehand.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // A 0 from is_exist means the network is new here.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                       
                                           
                                            
                                          // A switch entry above hop 1 whose door equals neighPortA is
                                          // removed from the switch instead of copied.
                                          if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(neighPortA))
                                           {
                                               // The switch entry at counter goes to
                                               // delete_ItemByPos instead of being copied to S0.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {
                                            // The new entry is appended after the last used slot,
                                            // and statnum grows by one.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next-hop address and mask come from the switch's
                                            // VLAN at vlanId2.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                               = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                               = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                               = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                               = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                               = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                               = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                               = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                               = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // Example: a switch hop of 3 is stored here as hop 4.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                               = g.Shapes[neigh].statitems[counter].hop + 1;
                                            // S0 is recorded as the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // Each appended route marks the pass as changed.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the index of the existing entry.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                        // A non-hop-1 route held on S0 takes the switch's value
                                        // plus one, whether better or worse.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // chg is set only when the stored hop differs from the
                                            // switch's hop plus one.
                                            if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                chg = true;
                                            }
                                            // Assigned after the comparison, so chg reflects the
                                            // old hop.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                        {
                                            // Replacement happens only on a strictly lower hop.
                                            // Example: stored hop 3 via E1 and switch hop 1: 2 <
                                            // 3, so S0 takes over at hop 2.
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // The hop can only fall here; the door then moves to
                                            // S0.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                            chg = true;
                                        }
                                    }
                                    



                                }
                            }

                        } //end if g.Shapes[j].GetAttachNames0()

                        // The S1 block is the last of the four router ports, with the same steps
                        // for S1. It runs only when S1 has an attached shape. A route set by E0,
                        // E1 or S0 earlier in this call can still move to S1 here if S1 offers a
                        // strictly lower hop.
                        if (g.Shapes[j].GetAttachNames1() != null && g.Shapes[j].GetAttachNames1() != "")
                        {
                            // neigh is taken for the shape on S1.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNames1());
                            // S1 is the door for every route this block writes.
                            string DestA = ""; string thisPortA = "S1";
                            // A router neighbour on S1 supplies an interface address as next hop;
                            // a switch neighbour supplies a VLAN address.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                // The octets stay empty when the far port name matches none of the
                                // cases.
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the neighbour's port on the S1 link; it selects the
                                // interface and marks the entries the neighbour learned over this
                                // link.
                                DestA = g.Shapes[j].GetAttachConnectorNames1();
                                // Example: DestA E1 reads the neighbour's e1ip and e1sub octets.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }
                                // sameNet compares the S1 network with the far interface's network.
                                // The arguments are this router's S1 address and mask first, then
                                // the far end's.
                                bool sameNet = is_net_equal(g.Shapes[j].s1ip1, g.Shapes[j].s1ip2, g.Shapes[j].s1ip3, g.Shapes[j].s1ip4,
                                     g.Shapes[j].s1sub1, g.Shapes[j].s1sub2, g.Shapes[j].s1sub3, g.Shapes[j].s1sub4,
                                     Address1A, Address2A, Address3A, Address4A, sub1A, sub2A, sub3A, sub4A);
                                // A mismatch skips learning over S1 in this call and calls
                                // delete_ItemByInf for S1 instead.
                                if (sameNet == false)
                                {
                                   // delete_ItemByInf is given "S1", and its result is added to
                                   // chg.
                                   chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The neighbour's entries are walked from 1 to statnum, with
                                    // the bound read again each time.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means this router has no entry with these network
                                        // octets.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {

                                            // An entry above hop 1 that the neighbour learned
                                            // through DestA is handed to delete_ItemByPos instead
                                            // of being copied. Example: DestA S0 and an entry at
                                            // hop 2 with door S0: deleted. An entry at hop 1 with
                                            // door S0 is copied here at hop 2, because the test
                                            // never matches hop 1 entries.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The deletion targets the neighbour's table.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {
                                                // The new route goes into the next free slot, and
                                                // statnum grows by one.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the neighbour interface that DestA
                                                // chose on the S1 link.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                                // The neighbour's hop plus one is stored: 2 becomes
                                                // 3.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                                // S1 is stored as the learning port.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // The new entry marks the pass as changed.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the existing match, found by the same lookup
                                            // as the test above.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);

                                            // A non-hop-1 route already on S1 follows the
                                            // neighbour's current hop plus one, better or worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next-hop fields are refreshed on every visit.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // chg depends on the hop only.
                                                if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                                {
                                                    chg = true;
                                                }
                                                // Assigned after the comparison, so the comparison
                                                // saw the old hop.
                                                g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                // A route on another port, or a hop 1 route, is
                                                // replaced only on a strictly lower hop. Example:
                                                // stored 5 via S0 and neighbour 2: 3 < 5, so S1
                                                // takes over at hop 3.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // The hop can only fall here.
                                                g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                                // S1 now owns the route, so later S1 reports refresh
                                                // it through the same-port branch.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }



                                    }
                                }//end else
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // neighPortA is the switch port facing this router's S1. It
                                // selects the VLAN used as next hop and is matched with the doors
                                // of the switch's entries.
                                string neighPortA = g.Shapes[j].GetAttachConnectorNames1();
                                // The VLAN index is found once and used for every copied or
                                // refreshed entry below.
                                int vlanId2 = findVlanByPort(g, neigh, neighPortA);
                                // The switch's entries from 1 to its statnum are read, with no
                                // network test before the loop.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // 0 means this router has no entry for the network.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {

                                          // A switch entry above hop 1 whose door equals neighPortA is
                                          // removed from the switch instead of copied.
                                          if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(neighPortA))
                                           {
                                               // The switch's entry at counter is passed to
                                               // delete_ItemByPos, and the pass counts as changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {    
                                            // The new entry takes the slot after the last, and
                                            // statnum grows by one.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop comes from the switch VLAN at vlanId2,
                                            // with its mask below.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                               = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                               = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                               = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                               = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                               = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                               = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                               = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                               = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // Example: a switch hop of 1 is stored here as hop 2.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                               = g.Shapes[neigh].statitems[counter].hop + 1;
                                            // S1 is recorded as the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // Each appended route marks the pass as changed.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the index of the existing entry for this network.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);

                                        // A non-hop-1 route held on S1 follows the switch's
                                        // current hop plus one, better or worse.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // Only a hop that differs from the switch's hop plus
                                            // one marks a change.
                                            if (g.Shapes[j].statitems[pos].hop !=
                                                    (g.Shapes[neigh].statitems[counter].hop) + 1)
                                            {
                                                chg = true;
                                            }
                                            // Written after the comparison, so it does not affect
                                            // that comparison.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        if (g.Shapes[j].statitems[pos].hop > (g.Shapes[neigh].statitems[counter].hop) + 1)
                                        {
                                            // Another port's route, or a hop 1 route, is replaced
                                            // only on a strictly lower hop. Example: stored hop 4
                                            // via E0 and switch hop 2: 3 < 4, so S1 takes over.
                                            g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                            g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                            g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                            g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                            g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                            g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                            g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                            g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                            // The hop can only fall in this branch; the door moves
                                            // to S1 on the next line.
                                            g.Shapes[j].statitems[pos].hop = (g.Shapes[neigh].statitems[counter].hop) + 1;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                            chg = true;
                                        }
                                    }
                                    



                                }
                            }

                        } //end if g.Shapes[j].GetAttachNames1()




                        // Ends the router case, so a router never runs the switch port blocks
                        // below.
                        break; ///end of ROU CASE
                    // A switch handles its ports E0/1 to E0/8 in order. Each port has its own
                    // block with the same steps, and every block uses the one isSwitchRouter value
                    // read for this switch.
                    case ShapeBase.what.EXCH:
                        // isSwitchRouter is read once per switch from is_Switch_Router and applies to
                        // all eight ports below. When true, a learned route costs one more hop;
                        // when false, the neighbour's hop is stored unchanged. Example: neighbour
                        // hop 2 gives 3 when true and 2 when false.
                        bool isSwitchRouter = is_Switch_Router(g, j);
                        // E0/1 is the first of eight switch ports handled in the order E0/1 to
                        // E0/8. Each port block runs only when a shape is attached to it, and a
                        // port with nothing attached leaves its learned entries as they are.
                        // Unlike a router port, a switch port facing a router is not gated by any
                        // network test.
                        if (g.Shapes[j].GetAttachNamee01() != null && g.Shapes[j].GetAttachNamee01() != "")  //E0/1
                        {
                            // E0/1 is the door written on every entry this block learns, and the
                            // value that same-port refreshes compare with.
                            string DestA = ""; string thisPortA = "E0/1";

                          
                           findVlanByPort(g, j, thisPortA);
                           
                            // neigh is the index of the shape attached to E0/1, used directly as
                            // an index into g.Shapes.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee01());
                            // A router on E0/1 supplies an interface address as next hop. Another
                            // switch on E0/1 supplies a VLAN address, but only over trunk ports.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                // The far interface octets start empty and stay empty if the
                                // router's port name matches no case.
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router's port facing this switch port. It picks
                                // that router's interface and is compared with the doors in the
                                // router's table.
                                DestA = g.Shapes[j].GetAttachConnectorNamee01();
                                // Example: E0/1 cabled to the router's S1 makes DestA S1, so the
                                // next hop is s1ip1 to s1ip4 and the mask s1sub1 to s1sub4.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }
                                // No is_net_equal test runs for a router on a switch port, so
                                // every router entry is considered at once. The loop reads indices
                                // 1 to statnum of the router's table, with the bound read again
                                // each time.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // A 0 from is_exist means the switch holds no entry for these
                                    // network octets.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A router entry above hop 1 whose door is DestA was
                                        // learned by the router over this link, so it goes to
                                        // delete_ItemByPos instead of being copied. Example: DestA
                                        // E0 and a router entry at hop 2 with door E0: deleted.
                                        // With door S1 it is copied here.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                        {
                                               // The deletion acts on the router's table, and the
                                               // pass counts as changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                        }
                                        else
                                        {
                                            // The new route takes the next free slot; statnum
                                            // grows first and the lines after reuse it.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop is the router interface that DestA
                                            // chose.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                            // With isSwitchRouter false, a hop 1 route from the
                                            // neighbour is stored here at hop 1. From then on, the
                                            // hop 1 guards below leave it alone like any other hop
                                            // 1 entry.
                                            if (isSwitchRouter)
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop;
                                            // E0/1 is recorded as the port this route was learned
                                            // on.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // Each appended route marks the pass as changed.
                                            chg = true;
                                        }   
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the index of the existing entry, from the same
                                        // lookup as the test.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);

                                        // Same-port route above hop 1: newHop replaces the stored
                                        // hop, better or worse.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            // The next-hop fields are rewritten on every visit
                                            // here, even when newHop equals the stored hop.
                                            g.Shapes[j].statitems[pos].next1 = Address1A;
                                            g.Shapes[j].statitems[pos].next2 = Address2A;
                                            g.Shapes[j].statitems[pos].next3 = Address3A;
                                            g.Shapes[j].statitems[pos].next4 = Address4A;
                                            g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                            g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                            g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                            g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                            // newHop is the hop this switch would hold through this
                                            // neighbour: the neighbour's hop plus one when
                                            // isSwitchRouter is true, and the same hop when it is false.
                                            int newHop = 0;
                                            // This is the same isSwitchRouter rule as for new entries,
                                            // so both branches agree on the hop cost.
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;
                                            // chg is set only when newHop differs from the stored
                                            // hop. Example: with isSwitchRouter true, router hop 2
                                            // and stored hop 3 are equal after the plus one, so
                                            // there is no change.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                            {
                                                chg = true;
                                            }
                                            // newHop is stored after the comparison, so the
                                            // comparison saw the old hop.
                                            g.Shapes[j].statitems[pos].hop = newHop;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        {
                                            // newHop is computed again here with the same rule.
                                            int newHop = 0;
                                            // Example: with isSwitchRouter true, router hop 1 and
                                            // stored hop 4 via E0/3, newHop 2 < 4, so the route
                                            // moves to E0/1 at hop 2.
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // Another port or hop 1: the route is replaced only
                                            // when newHop is strictly lower. Example: with isSwitchRouter
                                            // false and a stored hop of 3, a neighbour at 2 wins.
                                            if (g.Shapes[j].statitems[pos].hop > newHop)
                                            {
                                                // The next hop becomes the router interface on this
                                                // link.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // The new hop is newHop, below the old value.
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                // E0/1 takes over the route for later same-port
                                                // refreshes.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }
                                    }



                                }
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port on this link. It is used for the
                                // trunk test, the VLAN lookup and the door comparison.
                                DestA = g.Shapes[j].GetAttachConnectorNamee01();
                                // Both trunk results are read before deciding.
                                // thisPortTrunk tells whether E0/1 on this switch is a trunk.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // neighPortTrunk tells whether the far switch's port is a trunk.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 is found before the trunk test and read in the trunk
                                // branch, where its VLAN's address and mask become the next hop.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                // Both ends must be trunks for routes to pass between two
                                // switches. If either is not, the loop is skipped and only
                                // delete_ItemByInf runs for E0/1.
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given this switch and "E0/1", and its
                                    // result is added to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's entries are read from 1 to its statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means this switch has no entry for the network.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                              // An entry above hop 1 that the far switch learned
                                              // through DestA is handed to delete_ItemByPos
                                              // instead of being copied back. Example: both ends
                                              // trunk, DestA E0/5, and an entry at hop 2 with door
                                              // E0/5: deleted. With door E0/3 it is copied here at
                                              // hop 3 when isSwitchRouter is true, or hop 2 when
                                              // false.
                                              if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // delete_ItemByPos acts on the far switch's table at
                                               // counter.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                            else
                                            {
                                                // Appended after the last slot; statnum grows by
                                                // one.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next-hop address is the far switch's VLAN at
                                                // vlanId2.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter: plus one when true,
                                                // unchanged when false.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/1 is stored as the learning port.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // A new entry counts as a change.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the index of the existing entry.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: newHop is taken whatever
                                            // its value.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the far switch's
                                                // VLAN on every visit.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule to the far switch's
                                                // hop.
                                                int newHop = 0;
                                            // Example: with isSwitchRouter false, a far hop of 3
                                            // gives newHop 3; with true it gives 4.
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;
                                            // Only a differing hop marks a change.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                // Stored after the comparison, so that the
                                                // comparison used the old hop.
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {    int newHop = 0;
                                            // newHop is computed with the same isSwitchRouter rule.
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;
                                                // The route is replaced only when newHop is strictly
                                                // lower than the stored hop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The VLAN address becomes the next hop for the
                                                    // route E0/1 is taking over.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    // The new hop is newHop, and the door becomes E0/1.
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    // A takeover counts as a change.
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }//end if main else
                            }//end of adjacent switch in E0/1


                        } //end if g.Shapes[j].GetAttachNamee01()

                        // The E0/2 block repeats the E0/1 steps with E0/2 as this switch's port.
                        // It runs only when E0/2 has an attached shape, and a route E0/1 took
                        // earlier in this call can move here on a strictly lower hop.
                        if (g.Shapes[j].GetAttachNamee02() != null && g.Shapes[j].GetAttachNamee02() != "") //E0/2
                        {
                            // E0/2 is the door on every entry this block writes.
                            string DestA = ""; string thisPortA = "E0/2";
                                                       
                            findVlanByPort(g, j, thisPortA);

                            // neigh is the index of the shape on E0/2.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee02());
                            // A router on E0/2 is learned from without any network test; a switch
                            // is learned from only when both ends are trunks.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router port facing E0/2. It selects the router
                                // interface and identifies the router entries learned over this
                                // link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee02();
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }

                                
                                    // The router's entries are read from index 1 to statnum, with
                                    // the bound read again each time.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means the network is new to this switch.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                            // Router entries above hop 1 whose door is DestA go to
                                            // delete_ItemByPos. Example: DestA E1 and an entry at
                                            // hop 3 with door E1: deleted. With door E0 it is
                                            // copied to E0/2.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The deletion works on the router's table.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                           {
                                                // The new route fills the next free slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the router interface that DestA
                                                // chose.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/2 becomes the learning port of the new route.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // Each appended route marks the pass as changed.
                                                chg = true;
                                             }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos indexes the existing entry for the network.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: follow the router's
                                            // value through newHop.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next-hop fields are refreshed on each visit.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                // newHop is the router's hop, plus one only when
                                                // isSwitchRouter is true.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;
                                                // Example: with isSwitchRouter false, router hop 2
                                                // and stored hop 5 via E0/2, newHop 2 differs, so
                                                // chg is set and the hop drops to 2.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                // Stored after the comparison.
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // The same newHop rule applies for a route held through
                                                // another port.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // The route is replaced only when newHop is strictly
                                                // lower.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // Example: with isSwitchRouter true, router hop 2
                                                    // and stored hop 4 via E0/1, newHop 3 < 4, so E0/2
                                                    // takes over.
                                                    g.Shapes[j].statitems[pos].next1 = Address1A;
                                                    g.Shapes[j].statitems[pos].next2 = Address2A;
                                                    g.Shapes[j].statitems[pos].next3 = Address3A;
                                                    g.Shapes[j].statitems[pos].next4 = Address4A;
                                                    g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                    g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                    g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                    g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/2 now owns the route.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }
                                        }



                                    }
                                
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port facing E0/2.
                                DestA = g.Shapes[j].GetAttachConnectorNamee02();
                                // Routes pass between switches only when E0/2 is a trunk here.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // The far port must be a trunk as well.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 picks the far switch's VLAN that serves as next hop
                                // inside the trunk branch.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given "E0/2", and its result is added
                                    // to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's table is read from 1 to statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means there is no matching network on this switch.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                              // Entries above hop 1 that the far switch learned
                                              // through DestA go to delete_ItemByPos. Example:
                                              // DestA E0/8 and an entry at hop 2 with door E0/8:
                                              // deleted. An entry at hop 1 with door E0/8 is
                                              // copied, because the test never matches hop 1
                                              // entries.
                                              if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                            else
                                            {
                                                // Appended after the last slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The VLAN address at vlanId2 becomes the next hop.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/2 is stored as the door.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // A new entry counts as a change.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the index of the existing entry.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);

                                            // Same-port route above hop 1: newHop is taken, better or
                                            // worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the VLAN on each
                                                // visit.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;
                                                // Only a different hop sets chg.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // Example: with isSwitchRouter false, far hop 1 and
                                                // stored hop 3 via E0/1, newHop 1 < 3, so E0/2 takes
                                                // over.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;
                                                // The route is replaced only on a strictly lower
                                                // newHop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The far VLAN becomes the next hop.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/2 owns the route from now on.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }//end if main else
                            }//end of adjacent switch in E0/2


                        } //end if g.Shapes[j].GetAttachNamee02()

                        // The E0/3 block applies the same steps to E0/3 and runs only when a shape
                        // is attached there. Routes held on E0/1 or E0/2 can move here in this
                        // call on a strictly lower hop.
                        if (g.Shapes[j].GetAttachNamee03() != null && g.Shapes[j].GetAttachNamee03() != "") //E0/3
                        {
                            // E0/3 is the door written on entries this block creates or takes
                            // over.
                            string DestA = ""; string thisPortA = "E0/3";
                            findVlanByPort(g, j, thisPortA);

                            // neigh is the index of the shape on E0/3.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee03());
                            // A router neighbour supplies an interface address; a switch neighbour
                            // needs trunks on both ends.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router port on the E0/3 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee03();
                                // Example: DestA E1 makes the router's e1ip and e1sub octets the
                                // next hop and its mask.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }

                                // All router entries are read, from index 1 to statnum, with no
                                // network test first.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    
                                    // 0 means the switch has no entry for the network.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A router entry above hop 1 with door DestA came over
                                        // this link and goes to delete_ItemByPos. Example: DestA
                                        // S0 and an entry at hop 3 with door S0: deleted. With
                                        // door E1 it is copied to E0/3.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The router's table is the one passed to
                                               // delete_ItemByPos.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                        else
                                        {
                                            // The new route fills the slot after the last, and
                                            // statnum grows by one.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop is the router interface chosen by
                                            // DestA.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                            // The hop follows isSwitchRouter.
                                            if (isSwitchRouter)
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop;
                                            // E0/3 is stored as the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // The appended route marks the pass as changed.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the existing entry's index.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4);


                                        // A non-hop-1 route learned on E0/3 follows the router's
                                        // current value through newHop, better or worse.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                            g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = Address1A;
                                            g.Shapes[j].statitems[pos].next2 = Address2A;
                                            g.Shapes[j].statitems[pos].next3 = Address3A;
                                            g.Shapes[j].statitems[pos].next4 = Address4A;
                                            g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                            g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                            g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                            g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                            // newHop is the router's hop, plus one only when isSwitchRouter
                                            // is true.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else 
                                                newHop = g.Shapes[neigh].statitems[counter].hop;
                                            // Example: with isSwitchRouter true, router hop 3 and
                                            // stored hop 2 via E0/3, newHop 4 differs, so the hop
                                            // rises to 4 and chg is set.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                
                                            {
                                                chg = true;
                                            }
                                            // Stored after the comparison.
                                            g.Shapes[j].statitems[pos].hop = newHop; 
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        {
                                            // The same newHop rule applies for another port.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // The route is replaced only when newHop is strictly
                                            // lower.
                                            if (g.Shapes[j].statitems[pos].hop > newHop)
                                            {
                                                // Reached only for a strictly lower newHop; a tie
                                                // keeps the route on its old port.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                // E0/3 now owns the route.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }
                                    }



                                }
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port on the E0/3 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee03();
                                // E0/3 must be a trunk for switch routes to pass.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // The far port must be a trunk too.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 is the far switch's VLAN whose address becomes the next
                                // hop in the trunk branch.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given "E0/3", and its result is added
                                    // to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's entries are read from 1 to statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means the network is new to this switch.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                            // An entry above hop 1 that the far switch learned
                                            // through DestA goes to delete_ItemByPos. Example:
                                            // DestA E0/2 and an entry at hop 4 with door E0/2:
                                            // deleted. With door E0/6 it is copied here.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // delete_ItemByPos acts on the far switch's table.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {

                                                // The new route takes the next free slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the VLAN address at vlanId2.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/3 is recorded as the door.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // The appended route marks the pass as changed.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the existing entry's index.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: newHop is taken, better or
                                            // worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the VLAN each time.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;
                                                // Only a changed hop sets chg.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // Example: with isSwitchRouter true, far hop 2 and
                                                // stored hop 5 via E0/1, newHop 3 < 5, so E0/3 takes
                                                // over.
                                                int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // The route is replaced only on a strictly lower
                                                // newHop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The far VLAN address becomes the next hop.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/3 owns the route from now on.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }
                            }


                        } //end if g.Shapes[j].GetAttachNamee03()

                        // The E0/4 block repeats the steps for E0/4 and runs only when a shape is
                        // attached. Routes on E0/1 to E0/3 can move here in this call on a
                        // strictly lower hop.
                        if (g.Shapes[j].GetAttachNamee04() != null && g.Shapes[j].GetAttachNamee04() != "") //E0/4
                        {
                            // E0/4 is the door on every entry this block writes.
                            string DestA = ""; string thisPortA = "E0/4";
                            
                            findVlanByPort(g, j, thisPortA);

                            // neigh is the index of the shape on E0/4.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee04());
                            // A router neighbour gives an interface address as next hop; a switch
                            // neighbour needs trunks on both ends.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router's port on the E0/4 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee04();
                                // Example: DestA E0 reads the router's e0ip and e0sub octets.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }

                                // The router's entries are read from 1 to statnum, with no network
                                // test first.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // 0 means the network is new to this switch.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A router entry above hop 1 whose door is DestA came over
                                        // this link and goes to delete_ItemByPos. Example: DestA
                                        // S1 and an entry at hop 2 with door S1: deleted. With
                                        // door E0 it is copied.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The deletion works on the router's table.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {
                                            // The new route goes into the next free slot.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop is the router interface chosen by
                                            // DestA.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                            // The hop follows isSwitchRouter.
                                            if (isSwitchRouter)
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop;
                                            // E0/4 is the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // The new entry marks the pass as changed.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the existing entry's index.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4);


                                        // A non-hop-1 route learned on E0/4 tracks the router
                                        // through newHop, better or worse.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                            g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = Address1A;
                                            g.Shapes[j].statitems[pos].next2 = Address2A;
                                            g.Shapes[j].statitems[pos].next3 = Address3A;
                                            g.Shapes[j].statitems[pos].next4 = Address4A;
                                            g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                            g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                            g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                            g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                            // newHop is the router's hop, plus one only when isSwitchRouter
                                            // is true.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;
                                            
                                            // Example: with isSwitchRouter false, router hop 4 and
                                            // stored hop 4: no change, although the next hop is
                                            // rewritten.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                
                                            {
                                                chg = true;
                                            }
                                            // Stored after the comparison.
                                            g.Shapes[j].statitems[pos].hop = newHop;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        {
                                            // The same newHop rule applies for another port.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // The route is replaced only when newHop is strictly
                                            // lower.
                                            if (g.Shapes[j].statitems[pos].hop > newHop)
                                            {
                                                // Reached only on a strictly lower newHop. Example:
                                                // with isSwitchRouter true, router hop 1 and stored
                                                // hop 3 via E0/2, newHop 2 wins.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                // E0/4 now owns the route.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }
                                    }



                                }
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port facing E0/4.
                                DestA = g.Shapes[j].GetAttachConnectorNamee04();
                                // E0/4 must be a trunk.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // The far port must also be a trunk.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 picks the far switch's VLAN used as next hop.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given "E0/4", and its result is added
                                    // to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's entries are read from 1 to statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means the network is new here.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                            // Entries above hop 1 that the far switch learned
                                            // through DestA go to delete_ItemByPos. Example: DestA
                                            // E0/1 and an entry at hop 3 with door E0/1: deleted.
                                            // With door E0/4 it is copied.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The far switch's table is the one changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {

                                                // The new route takes the next free slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the VLAN address at vlanId2.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/4 is recorded as the door.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // The appended route counts as a change.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the existing entry's index.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: newHop is taken, better or
                                            // worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the VLAN.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // Only a changed hop sets chg.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // Example: with isSwitchRouter false, far hop 2 and
                                                // stored hop 3 via E0/2, newHop 2 < 3, so E0/4 takes
                                                // over.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // The route is replaced only on a strictly lower
                                                // newHop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The far VLAN becomes the next hop.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/4 owns the route from now on.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }
                            }


                        } //end if g.Shapes[j].GetAttachNamee04()

                        // The E0/5 block applies the same steps to E0/5 and runs only when a shape
                        // is attached. Routes on earlier ports can move here on a strictly lower
                        // hop.
                        if (g.Shapes[j].GetAttachNamee05() != null && g.Shapes[j].GetAttachNamee05() != "") //E0/5
                        {
                            // E0/5 is the door on every entry this block writes.
                            string DestA = ""; string thisPortA = "E0/5";
                            
                            findVlanByPort(g, j, thisPortA);

                            // neigh is the index of the shape on E0/5.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee05());
                            // A router neighbour supplies an interface address; a switch neighbour
                            // needs trunks on both ends.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router port on the E0/5 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee05();
                                // Example: DestA S0 reads the router's s0ip and s0sub octets.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }

                                // All router entries from 1 to statnum are read without a network
                                // test.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // 0 means the switch has no such network.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A router entry above hop 1 with door DestA goes to
                                        // delete_ItemByPos. Example: DestA E0 and an entry at hop
                                        // 5 with door E0: deleted. With door S0 it is copied.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The router's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {
                                            // The new route fills the next free slot.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop is the router interface chosen by
                                            // DestA.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                            // The hop follows isSwitchRouter.
                                            if (isSwitchRouter)
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop;
                                            // E0/5 is stored as the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // Each appended route marks a change.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the existing entry's index.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4);


                                        // A non-hop-1 route learned on E0/5 tracks the router
                                        // through newHop.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                            g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = Address1A;
                                            g.Shapes[j].statitems[pos].next2 = Address2A;
                                            g.Shapes[j].statitems[pos].next3 = Address3A;
                                            g.Shapes[j].statitems[pos].next4 = Address4A;
                                            g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                            g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                            g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                            g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                            // newHop is the router's hop, plus one only when isSwitchRouter
                                            // is true.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // Example: with isSwitchRouter true, router hop 2 and
                                            // stored hop 4 via E0/5, newHop 3 differs, so chg is
                                            // set and the hop becomes 3.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                
                                            {
                                                chg = true;
                                            }
                                            // Stored after the comparison.
                                            g.Shapes[j].statitems[pos].hop = newHop;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        {
                                            // The same newHop rule applies for another port.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // The route is replaced only when newHop is strictly
                                            // lower.
                                            if (g.Shapes[j].statitems[pos].hop > newHop)
                                            {
                                                // Reached only on a strictly lower newHop; a tie
                                                // keeps the old port.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                // E0/5 now owns the route.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }
                                    }



                                }
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port on the E0/5 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee05();
                                // E0/5 must be a trunk.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // The far port must be a trunk too.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 is the far switch's VLAN used as next hop.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given "E0/5", and its result is added
                                    // to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's entries are read from 1 to statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means the network is new here.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                            // Entries above hop 1 that the far switch learned
                                            // through DestA go to delete_ItemByPos. Example: DestA
                                            // E0/7 and an entry at hop 2 with door E0/7: deleted.
                                            // With door E0/1 it is copied.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The far switch's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {

                                                // The new route fills the next free slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the VLAN address at vlanId2.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/5 is recorded as the door.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // The new entry counts as a change.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the existing entry's index.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: newHop is taken, better or
                                            // worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the VLAN.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // Only a different hop sets chg.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // Example: with isSwitchRouter true, far hop 1 and
                                                // stored hop 4 via E0/3, newHop 2 < 4, so E0/5 takes
                                                // over.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // The route is replaced only on a strictly lower
                                                // newHop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The far VLAN becomes the next hop.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/5 owns the route from now on.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }
                            }


                        } //end if g.Shapes[j].GetAttachNamee05()

                        // The E0/6 block applies the same steps to E0/6 and runs only when a shape
                        // is attached there.
                        if (g.Shapes[j].GetAttachNamee06() != null && g.Shapes[j].GetAttachNamee06() != "") //E0/6
                        {
                            // E0/6 is the door on entries this block writes.
                            string DestA = ""; string thisPortA = "E0/6";
                            
                            findVlanByPort(g, j, thisPortA);

                            // neigh is the index of the shape on E0/6.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee06());
                            // A router neighbour gives an interface address; a switch neighbour
                            // needs trunks on both ends.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router port on the E0/6 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee06();
                                // Example: DestA S1 reads the router's s1ip and s1sub octets.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }

                                // All router entries from 1 to statnum are considered, with no
                                // network test.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // 0 means the network is new to this switch.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A router entry above hop 1 with door DestA goes to
                                        // delete_ItemByPos. Example: DestA E1 and an entry at hop
                                        // 2 with door E1: deleted. An entry at hop 1 is always
                                        // copied.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The router's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {
                                            // The new route fills the next free slot.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop is the router interface chosen by
                                            // DestA.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                            // The hop follows isSwitchRouter.
                                            if (isSwitchRouter)
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop;
                                            // E0/6 is stored as the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // The new entry counts as a change.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the existing entry's index.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4);


                                        // A non-hop-1 route learned on E0/6 follows the router
                                        // through newHop, better or worse.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                            g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = Address1A;
                                            g.Shapes[j].statitems[pos].next2 = Address2A;
                                            g.Shapes[j].statitems[pos].next3 = Address3A;
                                            g.Shapes[j].statitems[pos].next4 = Address4A;
                                            g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                            g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                            g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                            g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                            // newHop is the router's hop, plus one only when isSwitchRouter
                                            // is true.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // Example: with isSwitchRouter false, router hop 5 and
                                            // stored hop 2 via E0/6, newHop 5 differs, so the hop
                                            // rises to 5 and chg is set.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                
                                            {
                                                chg = true;
                                            }
                                            // Stored after the comparison.
                                            g.Shapes[j].statitems[pos].hop = newHop;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        {
                                            // The same newHop rule applies for another port.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // The route is replaced only when newHop is strictly
                                            // lower.
                                            if (g.Shapes[j].statitems[pos].hop > newHop)
                                            {
                                                // Reached only on a strictly lower newHop.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                // E0/6 now owns the route.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }
                                    }



                                }
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port on the E0/6 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee06();
                                // E0/6 must be a trunk.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // The far port must be a trunk as well.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 is the far switch's VLAN used as next hop.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given "E0/6", and its result is added
                                    // to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's entries are read from 1 to statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means the network is new here.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                            // Entries above hop 1 that the far switch learned
                                            // through DestA go to delete_ItemByPos. Example: DestA
                                            // E0/4 and an entry at hop 3 with door E0/4: deleted.
                                            // With door E0/2 it is copied.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The far switch's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {

                                                // The new route fills the next free slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the VLAN address at vlanId2.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/6 is the door.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // The new entry counts as a change.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the existing entry's index.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: newHop is taken, better or
                                            // worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the VLAN.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // Only a different hop sets chg.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // Example: with isSwitchRouter false, far hop 2 and
                                                // stored hop 2 via E0/1: no strict improvement, so
                                                // the route stays.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // The route is replaced only on a strictly lower
                                                // newHop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The far VLAN becomes the next hop.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/6 owns the route from now on.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }
                            }


                        } //end if g.Shapes[j].GetAttachNamee06()

                        // The E0/7 block applies the same steps to E0/7 and runs only when a shape
                        // is attached there.
                        if (g.Shapes[j].GetAttachNamee07() != null && g.Shapes[j].GetAttachNamee07() != "") //E0/7
                        {
                            // E0/7 is the door on entries this block writes.
                            string DestA = ""; string thisPortA = "E0/7";
                            
                            findVlanByPort(g, j, thisPortA);

                            // neigh is the index of the shape on E0/7.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee07());
                            // A router neighbour gives an interface address; a switch neighbour
                            // needs trunks on both ends.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router port on the E0/7 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee07();
                                // Example: DestA E0 reads the router's e0ip and e0sub octets.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }

                                // All router entries from 1 to statnum are read with no network
                                // test.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // 0 means the network is new to this switch.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A router entry above hop 1 with door DestA goes to
                                        // delete_ItemByPos. Example: DestA S0 and an entry at hop
                                        // 2 with door S0: deleted. With door S1 it is copied.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The router's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {
                                            // The new route fills the next free slot.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop is the router interface chosen by
                                            // DestA.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                            // The hop follows isSwitchRouter.
                                            if (isSwitchRouter)
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop;
                                            // E0/7 is stored as the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // The new entry counts as a change.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the existing entry's index.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4);


                                        // A non-hop-1 route learned on E0/7 follows the router
                                        // through newHop.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                            g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = Address1A;
                                            g.Shapes[j].statitems[pos].next2 = Address2A;
                                            g.Shapes[j].statitems[pos].next3 = Address3A;
                                            g.Shapes[j].statitems[pos].next4 = Address4A;
                                            g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                            g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                            g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                            g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                            // newHop is the router's hop, plus one only when isSwitchRouter
                                            // is true.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // Example: with isSwitchRouter true, router hop 1 and
                                            // stored hop 2: newHop 2 is equal, so there is no
                                            // change.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                
                                            {
                                                chg = true;
                                            }
                                            // Stored after the comparison.
                                            g.Shapes[j].statitems[pos].hop = newHop;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        {
                                            // The same newHop rule applies for another port.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // The route is replaced only when newHop is strictly
                                            // lower.
                                            if (g.Shapes[j].statitems[pos].hop > newHop)
                                            {
                                                // Reached only on a strictly lower newHop.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                // E0/7 now owns the route.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }
                                    }



                                }
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port on the E0/7 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee07();
                                // E0/7 must be a trunk.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // The far port must be a trunk too.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 is the far switch's VLAN used as next hop.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given "E0/7", and its result is added
                                    // to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's entries are read from 1 to statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means the network is new here.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {

                                              // Entries above hop 1 that the far switch learned
                                              // through DestA go to delete_ItemByPos. Example:
                                              // DestA E0/3 and an entry at hop 2 with door E0/3:
                                              // deleted.
                                              if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The far switch's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {
                                                // The new route fills the next free slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the VLAN address at vlanId2.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/7 is the door.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // The new entry counts as a change.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the existing entry's index.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: newHop is taken, better or
                                            // worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the VLAN.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // Only a different hop sets chg.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // Example: with isSwitchRouter true, far hop 3 and
                                                // stored hop 6 via E0/2, newHop 4 < 6, so E0/7 takes
                                                // over.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // The route is replaced only on a strictly lower
                                                // newHop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The far VLAN becomes the next hop.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/7 owns the route from now on.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }
                            }


                        } //end if g.Shapes[j].GetAttachNamee07()

                        // The E0/8 block is the last switch port and applies the same steps. It
                        // runs only when a shape is attached there, and it can still take routes
                        // from E0/1 to E0/7 on a strictly lower hop.
                        if (g.Shapes[j].GetAttachNamee08() != null && g.Shapes[j].GetAttachNamee08() != "") //E0/8
                        {
                            // E0/8 is the door on entries this block writes.
                            string DestA = ""; string thisPortA = "E0/8";
                            
                            findVlanByPort(g, j, thisPortA);

                            // neigh is the index of the shape on E0/8.
                            neigh = findPosByName(g, g.Shapes[j].GetAttachNamee08());
                            // A router neighbour gives an interface address; a switch neighbour
                            // needs trunks on both ends.
                            if (g.Shapes[neigh].type == ShapeBase.what.ROU)
                            {
                                string Address1A = "";
                                string Address2A = "";
                                string Address3A = "";
                                string Address4A = "";
                                string sub1A = "";
                                string sub2A = "";
                                string sub3A = "";
                                string sub4A = "";

                                // DestA is the router port on the E0/8 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee08();
                                // Example: DestA E1 reads the router's e1ip and e1sub octets.
                                switch (DestA)
                                {
                                    case "E0": Address1A = g.Shapes[neigh].e0ip1; Address2A = g.Shapes[neigh].e0ip2;
                                        Address3A = g.Shapes[neigh].e0ip3; Address4A = g.Shapes[neigh].e0ip4;
                                        sub1A = g.Shapes[neigh].e0sub1; sub2A = g.Shapes[neigh].e0sub2;
                                        sub3A = g.Shapes[neigh].e0sub3; sub4A = g.Shapes[neigh].e0sub4;
                                        break;
                                    case "E1": Address1A = g.Shapes[neigh].e1ip1; Address2A = g.Shapes[neigh].e1ip2;
                                        Address3A = g.Shapes[neigh].e1ip3; Address4A = g.Shapes[neigh].e1ip4;
                                        sub1A = g.Shapes[neigh].e1sub1; sub2A = g.Shapes[neigh].e1sub2;
                                        sub3A = g.Shapes[neigh].e1sub3; sub4A = g.Shapes[neigh].e1sub4;
                                        break;
                                    case "S0": Address1A = g.Shapes[neigh].s0ip1; Address2A = g.Shapes[neigh].s0ip2;
                                        Address3A = g.Shapes[neigh].s0ip3; Address4A = g.Shapes[neigh].s0ip4;
                                        sub1A = g.Shapes[neigh].s0sub1; sub2A = g.Shapes[neigh].s0sub2;
                                        sub3A = g.Shapes[neigh].s0sub3; sub4A = g.Shapes[neigh].s0sub4;
                                        break;
                                    case "S1": Address1A = g.Shapes[neigh].s1ip1; Address2A = g.Shapes[neigh].s1ip2;
                                        Address3A = g.Shapes[neigh].s1ip3; Address4A = g.Shapes[neigh].s1ip4;
                                        sub1A = g.Shapes[neigh].s1sub1; sub2A = g.Shapes[neigh].s1sub2;
                                        sub3A = g.Shapes[neigh].s1sub3; sub4A = g.Shapes[neigh].s1sub4;
                                        break;
                                }

                                // All router entries from 1 to statnum are read with no network
                                // test.
                                for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                {
                                    // 0 means the network is new to this switch.
                                    if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4) == 0)
                                    {
                                        // A router entry above hop 1 with door DestA goes to
                                        // delete_ItemByPos. Example: DestA S1 and an entry at hop
                                        // 4 with door S1: deleted.
                                        if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The router's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                        {
                                            // The new route fills the next free slot.
                                            g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                               = g.Shapes[neigh].statitems[counter].net1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                               = g.Shapes[neigh].statitems[counter].net2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                               = g.Shapes[neigh].statitems[counter].net3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                               = g.Shapes[neigh].statitems[counter].net4;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                               = g.Shapes[neigh].statitems[counter].sub1;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                               = g.Shapes[neigh].statitems[counter].sub2;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                               = g.Shapes[neigh].statitems[counter].sub3;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                               = g.Shapes[neigh].statitems[counter].sub4;
                                            // The next hop is the router interface chosen by
                                            // DestA.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next1 = Address1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next2 = Address2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next3 = Address3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].next4 = Address4A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1 = sub1A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2 = sub2A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3 = sub3A;
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4 = sub4A;
                                            // The hop follows isSwitchRouter.
                                            if (isSwitchRouter)
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                   = g.Shapes[neigh].statitems[counter].hop;
                                            // E0/8 is stored as the learning port.
                                            g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                            // The new entry counts as a change.
                                            chg = true;
                                        }
                                    }
                                    else
                                    {
                                        int pos = 0;
                                        // pos is the existing entry's index.
                                        pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                        g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                        g.Shapes[neigh].statitems[counter].net4);


                                        // A non-hop-1 route learned on E0/8 follows the router
                                        // through newHop.
                                        if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                            g.Shapes[j].statitems[pos].hop != 1)
                                        {
                                            g.Shapes[j].statitems[pos].next1 = Address1A;
                                            g.Shapes[j].statitems[pos].next2 = Address2A;
                                            g.Shapes[j].statitems[pos].next3 = Address3A;
                                            g.Shapes[j].statitems[pos].next4 = Address4A;
                                            g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                            g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                            g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                            g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                            // newHop is the router's hop, plus one only when isSwitchRouter
                                            // is true.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // Example: with isSwitchRouter false, router hop 3 and
                                            // stored hop 1 via E0/8: the hop 1 entry never enters
                                            // this branch, so it stays.
                                            if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                
                                            {
                                                chg = true;
                                            }
                                            // Stored after the comparison.
                                            g.Shapes[j].statitems[pos].hop = newHop;
                                            g.Shapes[j].statitems[pos].door = thisPortA;
                                        }
                                        else
                                        {
                                            // The same newHop rule applies for another port.
                                            int newHop = 0;
                                            if (isSwitchRouter)
                                                newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                            else
                                                newHop = g.Shapes[neigh].statitems[counter].hop;

                                            // The route is replaced only when newHop is strictly
                                            // lower.
                                            if (g.Shapes[j].statitems[pos].hop > newHop)
                                            {
                                                // Reached only on a strictly lower newHop.
                                                g.Shapes[j].statitems[pos].next1 = Address1A;
                                                g.Shapes[j].statitems[pos].next2 = Address2A;
                                                g.Shapes[j].statitems[pos].next3 = Address3A;
                                                g.Shapes[j].statitems[pos].next4 = Address4A;
                                                g.Shapes[j].statitems[pos].nsub1 = sub1A;
                                                g.Shapes[j].statitems[pos].nsub2 = sub2A;
                                                g.Shapes[j].statitems[pos].nsub3 = sub3A;
                                                g.Shapes[j].statitems[pos].nsub4 = sub4A;
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                // E0/8 now owns the route.
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                                chg = true;
                                            }
                                        }
                                    }



                                }
                            }//end if main if

                            //cisco neighbour
                            else if (g.Shapes[neigh].type == ShapeBase.what.EXCH)
                            {
                                // DestA is the far switch's port on the E0/8 link.
                                DestA = g.Shapes[j].GetAttachConnectorNamee08();
                                // E0/8 must be a trunk.
                                bool thisPortTrunk = is_trunk(g, j, thisPortA);
                                // The far port must be a trunk too.
                                bool neighPortTrunk = is_trunk(g, neigh, DestA);
                                // vlanId2 is the far switch's VLAN used as next hop.
                                int vlanId2 = findVlanByPort(g, neigh, DestA);
                                if (thisPortTrunk == false || neighPortTrunk == false)
                                {
                                    // delete_ItemByInf is given "E0/8", and its result is added
                                    // to chg.
                                    chg |= delete_ItemByInf(g, j, thisPortA);
                                }
                                else
                                {
                                    // The far switch's entries are read from 1 to statnum.
                                    for (int counter = 1; counter <= g.Shapes[neigh].statnum; counter++)
                                    {
                                        // 0 means the network is new here.
                                        if (is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4) == 0)
                                        {
                                            // Entries above hop 1 that the far switch learned
                                            // through DestA go to delete_ItemByPos. Example: DestA
                                            // E0/6 and an entry at hop 2 with door E0/6: deleted.
                                            if (g.Shapes[neigh].statitems[counter].hop != 1 && g.Shapes[neigh].statitems[counter].door.Equals(DestA))
                                           {
                                               // The far switch's table is changed.
                                               delete_ItemByPos(g, neigh, counter);
                                               chg = true;
                                           }
                                           else
                                            {

                                                // The new route fills the next free slot.
                                                g.Shapes[j].statitems[++(g.Shapes[j].statnum)].net1
                                                   = g.Shapes[neigh].statitems[counter].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net2
                                                   = g.Shapes[neigh].statitems[counter].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net3
                                                   = g.Shapes[neigh].statitems[counter].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].net4
                                                   = g.Shapes[neigh].statitems[counter].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub1
                                                   = g.Shapes[neigh].statitems[counter].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub2
                                                   = g.Shapes[neigh].statitems[counter].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub3
                                                   = g.Shapes[neigh].statitems[counter].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].sub4
                                                   = g.Shapes[neigh].statitems[counter].sub4;
                                                // The next hop is the VLAN address at vlanId2.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next1
                                                   = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next2
                                                   = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next3
                                                   = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].next4
                                                   = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub1
                                                   = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub2
                                                   = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub3
                                                   = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].nsub4
                                                   = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // The hop follows isSwitchRouter.
                                                if (isSwitchRouter)
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    g.Shapes[j].statitems[g.Shapes[j].statnum].hop
                                                       = g.Shapes[neigh].statitems[counter].hop;
                                                // E0/8 is the door.
                                                g.Shapes[j].statitems[g.Shapes[j].statnum].door = thisPortA;

                                                // The new entry counts as a change.
                                                chg = true;
                                            }
                                        }
                                        else
                                        {
                                            int pos = 0;
                                            // pos is the existing entry's index.
                                            pos = is_exist(g, j, g.Shapes[neigh].statitems[counter].net1,
                                            g.Shapes[neigh].statitems[counter].net2, g.Shapes[neigh].statitems[counter].net3,
                                            g.Shapes[neigh].statitems[counter].net4);


                                            // Same-port route above hop 1: newHop is taken, better or
                                            // worse.
                                            if (g.Shapes[j].statitems[pos].door.Equals(thisPortA) &&
                                                g.Shapes[j].statitems[pos].hop != 1)
                                            {
                                                // The next hop is refreshed from the VLAN.
                                                g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                // newHop applies the isSwitchRouter rule.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // Only a different hop sets chg.
                                                if (g.Shapes[j].statitems[pos].hop !=newHop) 
                                                    
                                                {
                                                    chg = true;
                                                }
                                                g.Shapes[j].statitems[pos].hop = newHop;
                                                g.Shapes[j].statitems[pos].door = thisPortA;
                                            }
                                            else
                                            {
                                                // Example: with isSwitchRouter false, far hop 1 and
                                                // stored hop 2 via E0/5, newHop 1 < 2, so E0/8 takes
                                                // over.
                                                int newHop = 0;
                                                if (isSwitchRouter)
                                                    newHop = g.Shapes[neigh].statitems[counter].hop + 1;
                                                else
                                                    newHop = g.Shapes[neigh].statitems[counter].hop;

                                                // The route is replaced only on a strictly lower
                                                // newHop.
                                                if (g.Shapes[j].statitems[pos].hop > newHop)
                                                {
                                                    // The far VLAN becomes the next hop.
                                                    g.Shapes[j].statitems[pos].next1 = g.Shapes[neigh].vlans[vlanId2].net1;
                                                    g.Shapes[j].statitems[pos].next2 = g.Shapes[neigh].vlans[vlanId2].net2;
                                                    g.Shapes[j].statitems[pos].next3 = g.Shapes[neigh].vlans[vlanId2].net3;
                                                    g.Shapes[j].statitems[pos].next4 = g.Shapes[neigh].vlans[vlanId2].net4;
                                                    g.Shapes[j].statitems[pos].nsub1 = g.Shapes[neigh].vlans[vlanId2].sub1;
                                                    g.Shapes[j].statitems[pos].nsub2 = g.Shapes[neigh].vlans[vlanId2].sub2;
                                                    g.Shapes[j].statitems[pos].nsub3 = g.Shapes[neigh].vlans[vlanId2].sub3;
                                                    g.Shapes[j].statitems[pos].nsub4 = g.Shapes[neigh].vlans[vlanId2].sub4;
                                                    g.Shapes[j].statitems[pos].hop = newHop;
                                                    // E0/8 owns the route from now on.
                                                    g.Shapes[j].statitems[pos].door = thisPortA;
                                                    chg = true;
                                                }
                                            }



                                        }
                                    }//end else
                                }
                            }


                        } //end if g.Shapes[j].GetAttachNamee08()

                        // Ends the switch case after all eight ports.
                        break;
                }
            }
         // Returned after every shape has been visited once. A device with a lower index does not
         // read what a higher-index device learned in this pass, so another call can still find
         // changes to spread.
         return chg;
        }
    }
}
