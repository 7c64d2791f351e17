/*
 * Builds and edits the routing-table rows of one router shape, `g.Shapes[i]`, whose rows live in
 * `statitems` at slots 1 through `statnum`. Directly connected rows (hop 1) come from the
 * addresses and masks of the E0, E1, S0 and S1 interfaces, or from the newest vlan entry. Rows
 * with any other hop count get a new next hop, or are removed, by matching their next hop, their
 * door, or both. Every removal shifts the later rows down one slot and decrements `statnum`. Each
 * method but `delete_ItemByPos` returns true when it changed at least one row.
 */
using System;

namespace NetronLight
{
    public partial class RIP
    {
        /// <summary>
        /// Rebuilds router i's directly connected rows from its four interfaces, in the order E0,
        /// E1, S0, S1. For each interface it adds or overwrites a hop-1 row while the address is
        /// usable, and deletes that interface's row once the address becomes null or default, as
        /// judged by `is_null` and `is_default`. It changes the interface fields in place, so blank
        /// fields are saved back as "0".
        /// </summary>
        public static bool adjust_routerTable_directNet(GraphControl g, int i)
        {
            //有一些net地址没输入，就会变成null，后续比较会使得null报错
            if (g.Shapes[i].s0ip1 == null || g.Shapes[i].s0ip1 == "")
            {
                g.Shapes[i].s0ip1 = "0";
            }
            if (g.Shapes[i].s0ip2 == null || g.Shapes[i].s0ip2 == "")
            {
                g.Shapes[i].s0ip2 = "0";
            }
            if (g.Shapes[i].s0ip3 == null || g.Shapes[i].s0ip3 == "")
            {
                g.Shapes[i].s0ip3 = "0";
            }
            if (g.Shapes[i].s0ip4 == null || g.Shapes[i].s0ip4 == "")
            {
                g.Shapes[i].s0ip4 = "0";
            }
            // A blank mask octet becomes "0", and later parsing relies on this. For example, ip
            // octet "10" with mask "" becomes 10 & 0, giving a network octet of "0" rather than an
            // exception from `int.Parse`.
            if (g.Shapes[i].s0sub1 == null || g.Shapes[i].s0sub1 == "")
            {
                g.Shapes[i].s0sub1 = "0";
            }
            if (g.Shapes[i].s0sub2 == null || g.Shapes[i].s0sub2 == "")
            {
                g.Shapes[i].s0sub2 = "0";
            }
            if (g.Shapes[i].s0sub3 == null || g.Shapes[i].s0sub3 == "")
            {
                g.Shapes[i].s0sub3 = "0";
            }
            if (g.Shapes[i].s0sub4 == null || g.Shapes[i].s0sub4 == "")
            {
                g.Shapes[i].s0sub4 = "0";
            }

            if (g.Shapes[i].s1ip1 == null || g.Shapes[i].s1ip1 == "")
            {
                g.Shapes[i].s1ip1 = "0";
            }
            if (g.Shapes[i].s1ip2 == null || g.Shapes[i].s1ip2 == "")
            {
                g.Shapes[i].s1ip2 = "0";
            }
            if (g.Shapes[i].s1ip3 == null || g.Shapes[i].s1ip3 == "")
            {
                g.Shapes[i].s1ip3 = "0";
            }
            if (g.Shapes[i].s1ip4 == null || g.Shapes[i].s1ip4 == "")
            {
                g.Shapes[i].s1ip4 = "0";
            }
            if (g.Shapes[i].s1sub1 == null || g.Shapes[i].s1sub1 == "")
            {
                g.Shapes[i].s1sub1 = "0";
            }
            if (g.Shapes[i].s1sub2 == null || g.Shapes[i].s1sub2 == "")
            {
                g.Shapes[i].s1sub2 = "0";
            }
            if (g.Shapes[i].s1sub3 == null || g.Shapes[i].s1sub3 == "")
            {
                g.Shapes[i].s1sub3 = "0";
            }
            if (g.Shapes[i].s1sub4 == null || g.Shapes[i].s1sub4 == "")
            {
                g.Shapes[i].s1sub4 = "0";
            }

            if (g.Shapes[i].e0ip1 == null || g.Shapes[i].e0ip1 == "")
            {
                g.Shapes[i].e0ip1 = "0";
            }
            if (g.Shapes[i].e0ip2 == null || g.Shapes[i].e0ip2 == "")
            {
                g.Shapes[i].e0ip2 = "0";
            }
            if (g.Shapes[i].e0ip3 == null || g.Shapes[i].e0ip3 == "")
            {
                g.Shapes[i].e0ip3 = "0";
            }
            if (g.Shapes[i].e0ip4 == null || g.Shapes[i].e0ip4 == "")
            {
                g.Shapes[i].e0ip4 = "0";
            }

            if (g.Shapes[i].e0sub1 == null || g.Shapes[i].e0sub1 == "")
            {
                g.Shapes[i].e0sub1 = "0";
            }
            if (g.Shapes[i].e0sub2 == null || g.Shapes[i].e0sub2 == "")
            {
                g.Shapes[i].e0sub2 = "0";
            }
            if (g.Shapes[i].e0sub3 == null || g.Shapes[i].e0sub3 == "")
            {
                g.Shapes[i].e0sub3 = "0";
            }
            if (g.Shapes[i].e0sub4 == null || g.Shapes[i].e0sub4 == "")
            {
                g.Shapes[i].e0sub4 = "0";
            }
            if (g.Shapes[i].e1ip1 == null || g.Shapes[i].e1ip1 == "")
            {
                g.Shapes[i].e1ip1 = "0";
            }
            if (g.Shapes[i].e1ip2 == null || g.Shapes[i].e1ip2 == "")
            {
                g.Shapes[i].e1ip2 = "0";
            }
            if (g.Shapes[i].e1ip3 == null || g.Shapes[i].e1ip3 == "")
            {
                g.Shapes[i].e1ip3 = "0";
            }
            if (g.Shapes[i].e1ip4 == null || g.Shapes[i].e1ip4 == "")
            {
                g.Shapes[i].e1ip4 = "0";
            }
            if (g.Shapes[i].e1sub1 == null || g.Shapes[i].e1sub1 == "")
            {
                g.Shapes[i].e1sub1 = "0";
            }
            if (g.Shapes[i].e1sub2 == null || g.Shapes[i].e1sub2 == "")
            {
                g.Shapes[i].e1sub2 = "0";
            }
            if (g.Shapes[i].e1sub3 == null || g.Shapes[i].e1sub3 == "")
            {
                g.Shapes[i].e1sub3 = "0";
            }
            if (g.Shapes[i].e1sub4 == null || g.Shapes[i].e1sub4 == "")
            {
                g.Shapes[i].e1sub4 = "0";
            }

            // `s1num` holds the slot of this interface's existing row, `s2num` the slot of a row
            // that matches the address, and `j` the slot to write. A value of 0 means no slot,
            // which is safe because real rows start at slot 1.
            int s1num = 0, s2num = 0, j = 0;
            bool completeDelet = false;

            /***ethernet 0***/
            j = 0;
            // `s1num` is the slot `is_existByInf` reports for door "E0". The branches below treat
            // 0 as "this interface has no row yet".
            s1num = is_existByInf(g, i, "E0");
            // If no row carries the E0 door, this address-matched slot is reused instead of
            // appending, so the same address does not get a second row.
            s2num = is_exist(g, i, g.Shapes[i].e0ip1, g.Shapes[i].e0ip2, g.Shapes[i].e0ip3, g.Shapes[i].e0ip4);
            // Adding needs three things: no E0 row yet, and both `is_null` and `is_default`
            // reporting false for the address. If the interface is still empty, nothing is written
            // and `j` stays 0.
            if ((s1num == 0) && is_null(g.Shapes[i].e0ip1, g.Shapes[i].e0ip2, g.Shapes[i].e0ip3, g.Shapes[i].e0ip4) == false 
                && (is_default(g.Shapes[i].e0ip1, g.Shapes[i].e0ip2, g.Shapes[i].e0ip3, g.Shapes[i].e0ip4) == false))
            {
                // The pre-increment makes the new slot index equal the new count. For example,
                // `statnum` 3 gives slot 4 and `statnum` becomes 4. When an address match exists,
                // `statnum` is left unchanged.
                if (s2num == 0) j = ++g.Shapes[i].statnum;
                else j = s2num;
            }
            else if (s1num != 0 && (is_null(g.Shapes[i].e0ip1, g.Shapes[i].e0ip2, g.Shapes[i].e0ip3, g.Shapes[i].e0ip4) == false) &&
            (is_default(g.Shapes[i].e0ip1, g.Shapes[i].e0ip2, g.Shapes[i].e0ip3, g.Shapes[i].e0ip4) == false))
            {
                // When the interface already has a row and its address is still usable, that same
                // slot is overwritten in place. The count does not change.
                j = is_existByInf(g, i, "E0");
            }
            if (j != 0)
            {
                g.Shapes[i].statitems[j].net1 = (int.Parse(g.Shapes[i].e0ip1) & int.Parse(g.Shapes[i].e0sub1)).ToString();
                g.Shapes[i].statitems[j].net2 = (int.Parse(g.Shapes[i].e0ip2) & int.Parse(g.Shapes[i].e0sub2)).ToString();
                g.Shapes[i].statitems[j].net3 = (int.Parse(g.Shapes[i].e0ip3) & int.Parse(g.Shapes[i].e0sub3)).ToString();
                g.Shapes[i].statitems[j].net4 = (int.Parse(g.Shapes[i].e0ip4) & int.Parse(g.Shapes[i].e0sub4)).ToString();
                // The row's mask is copied as text, not parsed. It is stored exactly as it was
                // entered.
                g.Shapes[i].statitems[j].sub1 = g.Shapes[i].e0sub1;
                g.Shapes[i].statitems[j].sub2 = g.Shapes[i].e0sub2;
                g.Shapes[i].statitems[j].sub3 = g.Shapes[i].e0sub3;
                g.Shapes[i].statitems[j].sub4 = g.Shapes[i].e0sub4;
                // For a direct row, the next hop is the interface's own address and `nsub` is its
                // own mask.
                g.Shapes[i].statitems[j].next1 = g.Shapes[i].e0ip1;
                g.Shapes[i].statitems[j].next2 = g.Shapes[i].e0ip2;
                g.Shapes[i].statitems[j].next3 = g.Shapes[i].e0ip3;
                g.Shapes[i].statitems[j].next4 = g.Shapes[i].e0ip4;
                g.Shapes[i].statitems[j].nsub1 = g.Shapes[i].e0sub1;
                g.Shapes[i].statitems[j].nsub2 = g.Shapes[i].e0sub2;
                g.Shapes[i].statitems[j].nsub3 = g.Shapes[i].e0sub3;
                g.Shapes[i].statitems[j].nsub4 = g.Shapes[i].e0sub4;
                // The door names the interface for later lookups. Hop 1 marks the row as directly
                // connected, and the `hop != 1` filters in the neighbour methods below skip such
                // rows.
                g.Shapes[i].statitems[j].door = "E0";
                g.Shapes[i].statitems[j].hop = 1;
                // `completeDelet` records that a row was written or removed; the method returns it
                // at the end.
                completeDelet = true;
            }
            // This branch runs when the interface still has a row but its address now reads as
            // null or default. The row is dropped. This cannot overlap with the write above,
            // because the write needs the opposite `is_null`/`is_default` result.
            if (s1num != 0 && (is_null(g.Shapes[i].e0ip1, g.Shapes[i].e0ip2, g.Shapes[i].e0ip3, g.Shapes[i].e0ip4) ||
                is_default(g.Shapes[i].e0ip1, g.Shapes[i].e0ip2, g.Shapes[i].e0ip3, g.Shapes[i].e0ip4)))
            {
                // The slot is looked up again just before deletion, and the rows after it are
                // shifted over it.
                s1num = is_existByInf(g, i, "E0");
                // The removal shifts rows down by one. For example, with `statnum` 4 and slot 2
                // removed, slot 3 moves to slot 2, slot 4 moves to slot 3, and then `statnum`
                // becomes 3.
                for (int s = s1num; s < g.Shapes[i].statnum; s++)
                    g.Shapes[i].statitems[s] = g.Shapes[i].statitems[s + 1];
                g.Shapes[i].statnum--;
                completeDelet = true;
            }

            /***ethernet 1***/
            j = 0;
            // E1 repeats the E0 steps with the same locals. `s1num`, `s2num` and `j` are all
            // recomputed, so an E0 result, or an E0 deletion that shifted slots, does not carry
            // over stale indices.
            s1num = is_existByInf(g, i, "E1");
            s2num = is_exist(g, i, g.Shapes[i].e1ip1, g.Shapes[i].e1ip2, g.Shapes[i].e1ip3, g.Shapes[i].e1ip4);
            if ((s1num == 0) && is_null(g.Shapes[i].e1ip1, g.Shapes[i].e1ip2, g.Shapes[i].e1ip3, g.Shapes[i].e1ip4) == false 
                && (is_default(g.Shapes[i].e1ip1, g.Shapes[i].e1ip2, g.Shapes[i].e1ip3, g.Shapes[i].e1ip4) == false))
            {
                if (s2num == 0) j = ++g.Shapes[i].statnum;
                else j = s2num;
            }
            else if (s1num != 0 && (is_null(g.Shapes[i].e1ip1, g.Shapes[i].e1ip2, g.Shapes[i].e1ip3,
            g.Shapes[i].e1ip4) == false) && (is_default(g.Shapes[i].e1ip1, g.Shapes[i].e1ip2, g.Shapes[i].e1ip3, g.Shapes[i].e1ip4) == false))
            {
                j = is_existByInf(g, i, "E1");
            }
            // The write uses the same AND-with-mask rule as E0, tagged with door "E1".
            if ((j != 0))
            {
                g.Shapes[i].statitems[j].net1 = (int.Parse(g.Shapes[i].e1ip1) & int.Parse(g.Shapes[i].e1sub1)).ToString();
                g.Shapes[i].statitems[j].net2 = (int.Parse(g.Shapes[i].e1ip2) & int.Parse(g.Shapes[i].e1sub2)).ToString();
                g.Shapes[i].statitems[j].net3 = (int.Parse(g.Shapes[i].e1ip3) & int.Parse(g.Shapes[i].e1sub3)).ToString();
                g.Shapes[i].statitems[j].net4 = (int.Parse(g.Shapes[i].e1ip4) & int.Parse(g.Shapes[i].e1sub4)).ToString();
                g.Shapes[i].statitems[j].sub1 = g.Shapes[i].e1sub1;
                g.Shapes[i].statitems[j].sub2 = g.Shapes[i].e1sub2;
                g.Shapes[i].statitems[j].sub3 = g.Shapes[i].e1sub3;
                g.Shapes[i].statitems[j].sub4 = g.Shapes[i].e1sub4;
                g.Shapes[i].statitems[j].next1 = g.Shapes[i].e1ip1;
                g.Shapes[i].statitems[j].next2 = g.Shapes[i].e1ip2;
                g.Shapes[i].statitems[j].next3 = g.Shapes[i].e1ip3;
                g.Shapes[i].statitems[j].next4 = g.Shapes[i].e1ip4;
                g.Shapes[i].statitems[j].nsub1 = g.Shapes[i].e1sub1;
                g.Shapes[i].statitems[j].nsub2 = g.Shapes[i].e1sub2;
                g.Shapes[i].statitems[j].nsub3 = g.Shapes[i].e1sub3;
                g.Shapes[i].statitems[j].nsub4 = g.Shapes[i].e1sub4;
                g.Shapes[i].statitems[j].door = "E1";
                g.Shapes[i].statitems[j].hop = 1;
                completeDelet = true;
            }
            // The E1 row is deleted when the E1 address reads as null or default, using the same
            // left shift as E0.
            if (s1num != 0 && (is_null(g.Shapes[i].e1ip1, g.Shapes[i].e1ip2, g.Shapes[i].e1ip3, g.Shapes[i].e1ip4) ||
                is_default(g.Shapes[i].e1ip1, g.Shapes[i].e1ip2, g.Shapes[i].e1ip3, g.Shapes[i].e1ip4)))
            {
                s1num = is_existByInf(g, i, "E1");
                for (int s = s1num; s < g.Shapes[i].statnum; s++)
                    g.Shapes[i].statitems[s] = g.Shapes[i].statitems[s + 1];
                g.Shapes[i].statnum--;
                completeDelet = true;
            }

            /***serial 0***/
            j = 0;
            // S0 uses a plain `if` instead of `else if` for the overwrite case. Since one branch
            // needs `s1num == 0` and the other `s1num != 0`, at most one of them sets `j`.
            s1num = is_existByInf(g, i, "S0");
            s2num = is_exist(g, i, g.Shapes[i].s0ip1, g.Shapes[i].s0ip2, g.Shapes[i].s0ip3, g.Shapes[i].s0ip4);
            if ((s1num == 0) && is_null(g.Shapes[i].s0ip1, g.Shapes[i].s0ip2, g.Shapes[i].s0ip3, g.Shapes[i].s0ip4) == false 
                && (is_default(g.Shapes[i].s0ip1, g.Shapes[i].s0ip2, g.Shapes[i].s0ip3, g.Shapes[i].s0ip4) == false))
            {
                if (s2num == 0) j = ++g.Shapes[i].statnum;
                else j = s2num;
            }
            if (s1num != 0 && (is_null(g.Shapes[i].s0ip1, g.Shapes[i].s0ip2, g.Shapes[i].s0ip3, g.Shapes[i].s0ip4) == false) &&
                (is_default(g.Shapes[i].s0ip1, g.Shapes[i].s0ip2, g.Shapes[i].s0ip3, g.Shapes[i].s0ip4) == false))
            {
                // This takes the S0 row's current slot, which may already have moved because an E0
                // or E1 deletion above shifted rows down.
                j = is_existByInf(g, i, "S0");
            }
            if (j != 0)
            {
                // The S0 network octets are computed as address & mask, the same way as for the
                // Ethernet interfaces.
                g.Shapes[i].statitems[j].net1 = (int.Parse(g.Shapes[i].s0ip1) & int.Parse(g.Shapes[i].s0sub1)).ToString();
                g.Shapes[i].statitems[j].net2 = (int.Parse(g.Shapes[i].s0ip2) & int.Parse(g.Shapes[i].s0sub2)).ToString();
                g.Shapes[i].statitems[j].net3 = (int.Parse(g.Shapes[i].s0ip3) & int.Parse(g.Shapes[i].s0sub3)).ToString();
                g.Shapes[i].statitems[j].net4 = (int.Parse(g.Shapes[i].s0ip4) & int.Parse(g.Shapes[i].s0sub4)).ToString();
                g.Shapes[i].statitems[j].sub1 = g.Shapes[i].s0sub1;
                g.Shapes[i].statitems[j].sub2 = g.Shapes[i].s0sub2;
                g.Shapes[i].statitems[j].sub3 = g.Shapes[i].s0sub3;
                g.Shapes[i].statitems[j].sub4 = g.Shapes[i].s0sub4;
                g.Shapes[i].statitems[j].next1 = g.Shapes[i].s0ip1;
                g.Shapes[i].statitems[j].next2 = g.Shapes[i].s0ip2;
                g.Shapes[i].statitems[j].next3 = g.Shapes[i].s0ip3;
                g.Shapes[i].statitems[j].next4 = g.Shapes[i].s0ip4;
                g.Shapes[i].statitems[j].nsub1 = g.Shapes[i].s0sub1;
                g.Shapes[i].statitems[j].nsub2 = g.Shapes[i].s0sub2;
                g.Shapes[i].statitems[j].nsub3 = g.Shapes[i].s0sub3;
                g.Shapes[i].statitems[j].nsub4 = g.Shapes[i].s0sub4;
                g.Shapes[i].statitems[j].door = "S0";
                g.Shapes[i].statitems[j].hop = 1;
                completeDelet = true;
            }
            // The S0 row is removed once its address reads as null or default.
            if (s1num != 0 && (is_null(g.Shapes[i].s0ip1, g.Shapes[i].s0ip2, g.Shapes[i].s0ip3, g.Shapes[i].s0ip4) ||
                is_default(g.Shapes[i].s0ip1, g.Shapes[i].s0ip2, g.Shapes[i].s0ip3, g.Shapes[i].s0ip4)))
            {
                s1num = is_existByInf(g, i, "S0");
                for (int s = s1num; s < g.Shapes[i].statnum; s++)
                    g.Shapes[i].statitems[s] = g.Shapes[i].statitems[s + 1];
                g.Shapes[i].statnum--;
                completeDelet = true;
            }

            /***serial 1***/
            j = 0;
            // S1 is the last interface handled, using the same add, overwrite and remove pattern
            // with door "S1".
            s1num = is_existByInf(g, i, "S1");
            s2num = is_exist(g, i, g.Shapes[i].s1ip1, g.Shapes[i].s1ip2, g.Shapes[i].s1ip3, g.Shapes[i].s1ip4);
            if ((s1num == 0) && is_null(g.Shapes[i].s1ip1, g.Shapes[i].s1ip2, g.Shapes[i].s1ip3, g.Shapes[i].s1ip4) == false 
                && (is_default(g.Shapes[i].s1ip1, g.Shapes[i].s1ip2, g.Shapes[i].s1ip3, g.Shapes[i].s1ip4) == false))
            {
                if (s2num == 0) j = ++g.Shapes[i].statnum;
                else j = s2num;
            }
            if (s1num != 0 && (is_null(g.Shapes[i].s1ip1, g.Shapes[i].s1ip2, g.Shapes[i].s1ip3, g.Shapes[i].s1ip4) == false) &&
                (is_default(g.Shapes[i].s1ip1, g.Shapes[i].s1ip2, g.Shapes[i].s1ip3, g.Shapes[i].s1ip4) == false))
            {
                j = is_existByInf(g, i, "S1");
            }
            if (j != 0)
            {
                // The S1 network octets are computed as address & mask.
                g.Shapes[i].statitems[j].net1 = (int.Parse(g.Shapes[i].s1ip1) & int.Parse(g.Shapes[i].s1sub1)).ToString();
                g.Shapes[i].statitems[j].net2 = (int.Parse(g.Shapes[i].s1ip2) & int.Parse(g.Shapes[i].s1sub2)).ToString();
                g.Shapes[i].statitems[j].net3 = (int.Parse(g.Shapes[i].s1ip3) & int.Parse(g.Shapes[i].s1sub3)).ToString();
                g.Shapes[i].statitems[j].net4 = (int.Parse(g.Shapes[i].s1ip4) & int.Parse(g.Shapes[i].s1sub4)).ToString();
                g.Shapes[i].statitems[j].sub1 = g.Shapes[i].s1sub1;
                g.Shapes[i].statitems[j].sub2 = g.Shapes[i].s1sub2;
                g.Shapes[i].statitems[j].sub3 = g.Shapes[i].s1sub3;
                g.Shapes[i].statitems[j].sub4 = g.Shapes[i].s1sub4;
                g.Shapes[i].statitems[j].next1 = g.Shapes[i].s1ip1;
                g.Shapes[i].statitems[j].next2 = g.Shapes[i].s1ip2;
                g.Shapes[i].statitems[j].next3 = g.Shapes[i].s1ip3;
                g.Shapes[i].statitems[j].next4 = g.Shapes[i].s1ip4;
                g.Shapes[i].statitems[j].nsub1 = g.Shapes[i].s1sub1;
                g.Shapes[i].statitems[j].nsub2 = g.Shapes[i].s1sub2;
                g.Shapes[i].statitems[j].nsub3 = g.Shapes[i].s1sub3;
                g.Shapes[i].statitems[j].nsub4 = g.Shapes[i].s1sub4;
                g.Shapes[i].statitems[j].door = "S1";
                g.Shapes[i].statitems[j].hop = 1;
                completeDelet = true;
            }
            // The S1 row is removed when its address reads as null or default.
            if (s1num != 0 && (is_null(g.Shapes[i].s1ip1, g.Shapes[i].s1ip2, g.Shapes[i].s1ip3, g.Shapes[i].s1ip4) ||
                is_default(g.Shapes[i].s1ip1, g.Shapes[i].s1ip2, g.Shapes[i].s1ip3, g.Shapes[i].s1ip4)))
            {
                s1num = is_existByInf(g, i, "S1");
                for (int s = s1num; s < g.Shapes[i].statnum; s++)
                    g.Shapes[i].statitems[s] = g.Shapes[i].statitems[s + 1];
                g.Shapes[i].statnum--;
                completeDelet = true;
            }

            // The value is true if any interface block wrote an entry or removed one.
            return completeDelet;
        }

        /// <summary>
        /// Points every learned row (hop not 1) whose next hop equals `oip1`..`oip4` at the new
        /// next hop `nip`, with mask `nsub`. The destination networks stay the same; only where
        /// they are reached through changes.
        /// </summary>
        public static bool adjust_neighbByOip(GraphControl g, int i, string oip1, string oip2, string oip3, string oip4, string nip1, string nip2, string nip3, string nip4, string nsub1, string nsub2, string nsub3, string nsub4)
        {
            bool changed = false;
            // Slots are 1-based, so the loop runs from 1 up to and including `statnum`.
            for (int j = 1; j <= g.Shapes[i].statnum; j++)
            {
                // All four next-hop octets must match `oip` as exact strings, so "010" and "10" do
                // not match. Hop-1 rows are skipped, which keeps directly connected next hops
                // fixed.
                if ((g.Shapes[i].statitems[j].hop != 1) && ((g.Shapes[i].statitems[j].next1.Equals(oip1) && g.Shapes[i].statitems[j].next2.Equals(oip2) && g.Shapes[i].statitems[j].next3.Equals(oip3) && g.Shapes[i].statitems[j].next4.Equals(oip4))))
                {
                    g.Shapes[i].statitems[j].next1 = nip1;
                    g.Shapes[i].statitems[j].next2 = nip2;
                    g.Shapes[i].statitems[j].next3 = nip3;
                    g.Shapes[i].statitems[j].next4 = nip4;
                    g.Shapes[i].statitems[j].nsub1 = nsub1;
                    g.Shapes[i].statitems[j].nsub2 = nsub2;
                    g.Shapes[i].statitems[j].nsub3 = nsub3;
                    g.Shapes[i].statitems[j].nsub4 = nsub4;
                    // Several rows can be rewritten in one pass; the flag reports whether at least
                    // one was.
                    changed = true;
                }
            }
            return changed;
        }
        /// <summary>
        /// Gives every learned row on door `port` the new next hop and mask, whatever its old next
        /// hop was.
        /// </summary>
        public static bool adjust_neighbByPort(GraphControl g, int i, string port, string nip1, string nip2, string nip3, string nip4, string nsub1, string nsub2, string nsub3, string nsub4)
        {
            bool changed = false;
            for (int j = 1; j <= g.Shapes[i].statnum; j++)
            {
                // Hop-1 rows on the same door are left alone, so a direct route's own address is
                // never replaced here.
                if ((g.Shapes[i].statitems[j].door.Equals(port) && (g.Shapes[i].statitems[j].hop != 1)))
                {
                    g.Shapes[i].statitems[j].next1 = nip1;
                    g.Shapes[i].statitems[j].next2 = nip2;
                    g.Shapes[i].statitems[j].next3 = nip3;
                    g.Shapes[i].statitems[j].next4 = nip4;
                    g.Shapes[i].statitems[j].nsub1 = nsub1;
                    g.Shapes[i].statitems[j].nsub2 = nsub2;
                    g.Shapes[i].statitems[j].nsub3 = nsub3;
                    g.Shapes[i].statitems[j].nsub4 = nsub4;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Works like `adjust_neighbByOip`, but a row must also be on door `port`. A next hop with
        /// the same address on a different interface is therefore not rewritten.
        /// </summary>
        public static bool adjust_neighbByOipAndPort(GraphControl g, int i, string port, string oip1, string oip2, string oip3, string oip4, string nip1, string nip2, string nip3, string nip4, string nsub1, string nsub2, string nsub3, string nsub4)
        {
            bool changed = false;
            for (int j = 1; j <= g.Shapes[i].statnum; j++)
            {
                // Three conditions are checked in turn: hop not 1, door equal to `port`, then all
                // four `next` octets equal to `oip`.
                if ((g.Shapes[i].statitems[j].hop != 1) && (g.Shapes[i].statitems[j].door.Equals(port)) && ((g.Shapes[i].statitems[j].next1.Equals(oip1) && g.Shapes[i].statitems[j].next2.Equals(oip2) && g.Shapes[i].statitems[j].next3.Equals(oip3) && g.Shapes[i].statitems[j].next4.Equals(oip4))))
                {
                    g.Shapes[i].statitems[j].next1 = nip1;
                    g.Shapes[i].statitems[j].next2 = nip2;
                    g.Shapes[i].statitems[j].next3 = nip3;
                    g.Shapes[i].statitems[j].next4 = nip4;
                    g.Shapes[i].statitems[j].nsub1 = nsub1;
                    g.Shapes[i].statitems[j].nsub2 = nsub2;
                    g.Shapes[i].statitems[j].nsub3 = nsub3;
                    g.Shapes[i].statitems[j].nsub4 = nsub4;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Removes every learned row (hop not 1) whose door equals `inf`. Direct rows on that
        /// interface stay.
        /// </summary>
        public static bool delete_ItemByInf(GraphControl g, int i, string inf)
        {
            bool changed = false;
            for (int j = 1; j <= g.Shapes[i].statnum; j++)
            {
                // Rows are matched by exact comparison of the door string.
                if (g.Shapes[i].statitems[j].door.Equals(inf) && (g.Shapes[i].statitems[j].hop != 1))
                {
                    // The rows after `j` shift down one slot to fill the gap, and the count then
                    // drops by one.
                    for (int k = j; k < g.Shapes[i].statnum; k++)
                        g.Shapes[i].statitems[k] = g.Shapes[i].statitems[k + 1];
                    g.Shapes[i].statnum--;
                    // Stepping `j` back makes the row that just moved into slot `j` get checked
                    // too. For example, if slots 2 and 3 both match: slot 2 is removed, the old
                    // slot 3 moves to 2, `j` goes back to 1, and the loop's increment brings it to
                    // 2 again.
                    j--;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Removes every learned row whose next hop equals the four given octets, compared as exact
        /// strings.
        /// </summary>
        public static bool delete_Item(GraphControl g, int i, string nextip1, string nextip2, string nextip3, string nextip4)
        {
            bool changed = false;
            for (int j = 1; j <= g.Shapes[i].statnum; j++)
            {
                // Direct rows are excluded even if their own interface address matches, because
                // their hop is 1.
                if ((g.Shapes[i].statitems[j].hop != 1) && (g.Shapes[i].statitems[j].next1.Equals(nextip1)
                    && g.Shapes[i].statitems[j].next2.Equals(nextip2) && g.Shapes[i].statitems[j].next3.Equals(nextip3) && g.Shapes[i].statitems[j].next4.Equals(nextip4)))
                {
                    for (int k = j; k < g.Shapes[i].statnum; k++)
                        g.Shapes[i].statitems[k] = g.Shapes[i].statitems[k + 1];
                    g.Shapes[i].statnum--;
                    // The decrement makes the loop re-check slot `j`, which now holds the row that
                    // followed the removed one, so consecutive matches are all removed.
                    j--;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Removes the row at 1-based slot `j` without any matching. The caller must pass a `j`
        /// between 1 and `statnum`.
        /// </summary>
        public static void delete_ItemByPos(GraphControl g, int i, int j)
        {
            // Slots `j+1` through `statnum` each move down one place. Passing `j == statnum` skips
            // the loop and only decrements the count.
            for (int k = j; k < g.Shapes[i].statnum; k++)
                g.Shapes[i].statitems[k] = g.Shapes[i].statitems[k + 1];
            g.Shapes[i].statnum--;
        }

        /// <summary>
        /// Adds or refreshes a hop-1 row for the vlan at index `vlannum`, the newest vlan entry,
        /// with an empty door. Returns true when a row was written.
        /// </summary>
        public static bool add_item(GraphControl g, int i)
        {
            bool complete = false;
            int s2num = 0;
            // `s2num1` is the slot `is_exist_direct` reports for the vlan's network. When it is
            // non-zero, that row is overwritten rather than duplicated.
            int s2num1 = is_exist_direct(g, i, g.Shapes[i].vlans[g.Shapes[i].vlannum].net1, g.Shapes[i].vlans[g.Shapes[i].vlannum].net2, g.Shapes[i].vlans[g.Shapes[i].vlannum].net3, g.Shapes[i].vlans[g.Shapes[i].vlannum].net4);
            // `s2num2` is the slot `is_exist` reports for the same octets. It is used only when
            // `is_exist_direct` found nothing.
            int s2num2 = is_exist(g, i, g.Shapes[i].vlans[g.Shapes[i].vlannum].net1, g.Shapes[i].vlans[g.Shapes[i].vlannum].net2, g.Shapes[i].vlans[g.Shapes[i].vlannum].net3, g.Shapes[i].vlans[g.Shapes[i].vlannum].net4);
            // A new or reused slot is chosen only when `is_exist_direct` found nothing and the
            // vlan address passes the `is_null` and `is_default` checks. Otherwise the `else if`
            // may still reuse the `is_exist_direct` slot.
            if ((s2num1 == 0) && is_null(g.Shapes[i].vlans[g.Shapes[i].vlannum].net1, g.Shapes[i].vlans[g.Shapes[i].vlannum].net2, g.Shapes[i].vlans[g.Shapes[i].vlannum].net3, g.Shapes[i].vlans[g.Shapes[i].vlannum].net4) == false && (is_default(g.Shapes[i].vlans[g.Shapes[i].vlannum].net1, g.Shapes[i].vlans[g.Shapes[i].vlannum].net2, g.Shapes[i].vlans[g.Shapes[i].vlannum].net3, g.Shapes[i].vlans[g.Shapes[i].vlannum].net4) == false))
            {
                // Appending works the same way as in `adjust_routerTable_directNet`: `statnum` 3
                // becomes slot 4 and count 4.
                if (s2num2 == 0) s2num = ++g.Shapes[i].statnum;
                else s2num = s2num2;
            }
            else if (s2num1 != 0)
            {
                // Unlike the interface path, this reuses the row `is_exist_direct` found without
                // checking the vlan's address with `is_null` or `is_default`.
                s2num = s2num1;
            }
            if (s2num != 0)
            {
                g.Shapes[i].statitems[s2num].net1 = (int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].net1) & int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].sub1)).ToString();
                g.Shapes[i].statitems[s2num].net2 = (int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].net2) & int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].sub2)).ToString();
                g.Shapes[i].statitems[s2num].net3 = (int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].net3) & int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].sub3)).ToString();
                g.Shapes[i].statitems[s2num].net4 = (int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].net4) & int.Parse(g.Shapes[i].vlans[g.Shapes[i].vlannum].sub4)).ToString(); 
                g.Shapes[i].statitems[s2num].sub1 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub1;
                g.Shapes[i].statitems[s2num].sub2 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub2;
                g.Shapes[i].statitems[s2num].sub3 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub3;
                g.Shapes[i].statitems[s2num].sub4 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub4;
                g.Shapes[i].statitems[s2num].next1 = g.Shapes[i].vlans[g.Shapes[i].vlannum].net1;
                g.Shapes[i].statitems[s2num].next2 = g.Shapes[i].vlans[g.Shapes[i].vlannum].net2;
                g.Shapes[i].statitems[s2num].next3 = g.Shapes[i].vlans[g.Shapes[i].vlannum].net3;
                g.Shapes[i].statitems[s2num].next4 = g.Shapes[i].vlans[g.Shapes[i].vlannum].net4;
                g.Shapes[i].statitems[s2num].nsub1 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub1;
                g.Shapes[i].statitems[s2num].nsub2 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub2;
                g.Shapes[i].statitems[s2num].nsub3 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub3;
                g.Shapes[i].statitems[s2num].nsub4 = g.Shapes[i].vlans[g.Shapes[i].vlannum].sub4;
                // An empty door means `delete_ItemByInf` and `adjust_neighbByPort` will not match
                // this row by port. Hop 1 also keeps it out of their filters.
                g.Shapes[i].statitems[s2num].door = "";
                g.Shapes[i].statitems[s2num].hop = 1;
                complete = true;
            }
            return complete;
        }

        /// <summary>
        /// Removes at most one directly connected row whose stored network equals `ip1`..`ip4`.
        /// Rows with any other hop count are never touched.
        /// </summary>
        public static bool delete_item_SR(GraphControl g, int i, string ip1, string ip2, string ip3, string ip4)
        {
            bool changed = false;
            for (int j = 1; j <= g.Shapes[i].statnum; j++)
            {
                // The comparison is against the masked network octets, not the next hop. The
                // caller must therefore pass the network value, such as "128" and not "130" for a
                // /25 address ending in .130.
                if ((g.Shapes[i].statitems[j].hop == 1) && (g.Shapes[i].statitems[j].net1.Equals(ip1)
                    && g.Shapes[i].statitems[j].net2.Equals(ip2) && g.Shapes[i].statitems[j].net3.Equals(ip3) && g.Shapes[i].statitems[j].net4.Equals(ip4)))
                {
                    for (int k = j; k < g.Shapes[i].statnum; k++)
                        g.Shapes[i].statitems[k] = g.Shapes[i].statitems[k + 1];
                    g.Shapes[i].statnum--;
                    changed = true;
                    // The loop stops after the first removal, so any later duplicate rows with the
                    // same network stay. For the same reason `j` needs no step back here.
                    break;
                }
            }
            return changed;
        }
    }
}
