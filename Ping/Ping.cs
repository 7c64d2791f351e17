/*
 * Models a small network of PCs, routers and switches as an adjacency list and decides whether a
 * packet can travel between two devices. path seeds a path with the source device and its port.
 * dfs extends that path depth-first along the linked edge lists in net_structt and, each time the
 * destination is reached, hands the whole candidate to iscommunication. That check replays the
 * packet hop by hop, carrying the last layer-3 address and mask and the VLAN the packet is
 * travelling in. It rejects the path at the first subnet, routing-table, trunk or VLAN mismatch.
 * The device_ty value picks the cast: 1 is read as pcc, 2 as router and 3 as Switchh.
 */
using System;



namespace Ping
{
    /// <summary>
    /// ذخیره کردن port در switch
    /// </summary>
    public class portt
    {
        /// <summary>
        /// A port that receives a packet already carried in a VLAN, or that leads to another
        /// switch, must be a trunk or the path is refused.
        /// </summary>
        public bool is_trunk;
        /// <summary>
        /// Compared with Vlann.id among the switch's VLANs to find which VLAN an access port
        /// belongs to.
        /// </summary>
        public string vlan;

        public portt()
        {
            is_trunk = false;
        }
    }

    /// <summary>
    /// رابط شبکه با شناسه، آدرس ip و subnet mask
    /// </summary>
    public class interfacee
    {
        /// <summary>
        /// Matched against router_item.transport to select the routing entries for the interface a
        /// path leaves by.
        /// </summary>
        public string id;
        /// <summary>
        /// Four octets each; iscommunication reads indices 0 to 3 and compares networks octet by
        /// octet after a bitwise AND with the mask.
        /// </summary>
        public int[] ip;
        public int[] subnet_mask;
        public interfacee()
        { }
    }

    /// <summary>
    /// کلاس نخیره vlan
    /// </summary>
    public class Vlann
    {
        public string id;
        /// <summary>
        /// When a packet from a PC changes VLAN, this address acts as the gateway and must equal
        /// the PC's Default_Gateway octet for octet.
        /// </summary>
        public int[] ip;
        public int[] Subnet_Mask;
        /// <summary>
        /// While true, the VLAN cannot pass a packet into a different VLAN; iscommunication
        /// requires false for an inter-VLAN hop.
        /// </summary>
        public bool default_conf;

        public Vlann()
        {
            default_conf = true;
        }
    }

    /// <summary>
    /// کلاس دستگاه هایی که می توانند به شبکه متصل شوند
    /// </summary>
    public class devicee
    {
        public string dname;
        /// <summary>
        /// 1 for pcc, 2 for router and 3 for Switchh; iscommunication casts d by this value, so it
        /// must match the object's real type, and any other value makes the path fail.
        /// </summary>
        public int device_ty;


        public devicee()
        { }
    }

    /// <summary>
    /// پی سی ها
    /// </summary>
    public class pcc : devicee
    {
        public interfacee inf;
        /// <summary>
        /// Copied into the packet at a source PC and checked against the VLAN address when the
        /// packet crosses into another VLAN.
        /// </summary>
        public int[] Default_Gateway;

        public pcc()
        { }
    }

    /// <summary>
    /// سوییچ ها
    /// </summary>
    public class Switchh : devicee
    {
        /// <summary>
        /// Indexed by the port numbers stored in path_device; the VLAN lookup reads up to eight
        /// entries of v, so v needs at least eight unless a match comes first.
        /// </summary>
        public portt[] p;
        public Vlann[] v;

        public Switchh()
        { }
    }

    /// <summary>
    /// item های داخل router table 
    /// </summary>
    public class router_item
    {

        public int[] target_net;
        public int[] subnet_mask;
        public int[] next_router;
        /// <summary>
        /// An entry is used only when this equals the id of the interface the path leaves by.
        /// </summary>
        public string transport;

        public router_item()
        { }

    }

    /// <summary>
    /// روتر ها
    /// </summary>
    public class router : devicee
    {
        public interfacee[] inf;
        public router_item[] router_table;
        /// <summary>
        /// Only the first len_router_item entries of router_table are searched; the count starts at
        /// zero, so a new router routes nothing beyond its own connected subnets.
        /// </summary>
        public int len_router_item;
        public router()
        {

            len_router_item = 0;
        }

    }
    /// <summary>
    /// ین کلاس برای نشان دادن یال است که در نهایت ایک جدول adjlist برای net_struct پر می کنیم
    /// </summary>
    public class edgee
    {
        /// <summary>
        /// Index of the neighbour in net_structt; -1 marks an unset edge.
        /// </summary>
        public int dest;
        /// <summary>
        /// dfs records p1 as the out_port of the device owning the edge and p2 as the in_port of
        /// dest, so p1 is the port at this end and p2 the port at the far end.
        /// </summary>
        public int p1, p2;
        /// <summary>
        /// Links the edges of one device into a singly linked list that starts at item.adj.
        /// </summary>
        public edgee next;


        public edgee()
        {
            dest = -1;
            p1 = p2 = -1;
            next = null;
        }
    }

    /// <summary>
    /// نمونه ای از دیوایس ها را ذخیره می کند و به همراه یال های آن ها در نهایت عناصر جدول adjlist را پر می کنیم
    /// </summary>
    public class item
    {
        public devicee d;
        public edgee adj;

        public item()
        {
            d = null;
            adj = null;
        }
    }

    /// <summary>
    /// مسیری که در نهایت از مبدا به مقصد می رویم 
    /// </summary>
    public class path_device
    {
        /// <summary>
        /// in_port and out_port are interface numbers for routers and port numbers for switches; a
        /// PC ignores them.
        /// </summary>
        public int device;
        public int in_port, out_port;

        public path_device()
        {
            device = -1;
            in_port = out_port = -1;
        }
    }

    /// <summary>
    /// package مورد نظر برای ارسال در مسیر
    /// </summary>
    public class packagee
    {
        public int[] source_ip;
        public int[] des_ip;
        public int[] source_sub_mask;
        public int[] source_gate;
        /// <summary>
        /// VLAN the packet is travelling in after a switch took it from an access port. It returns
        /// to null when the packet leaves into the same VLAN or passes a router.
        /// </summary>
        public Vlann pre_vlan;


        public packagee()
        { pre_vlan = null; }

    
    }

    /// <summary>
    /// کلاس ساختار اصلی شبکه
    /// </summary>
    public class net_struct
    {
        /// <summary>
        /// Number of filled slots in net_structt, which holds at most 100; path sizes its arrays by
        /// net_len, so every edge dest must be below it.
        /// </summary>
        public int net_len;
        public item[] net_structt = new item[100];

        public net_struct()
        {
            net_len = 0;
        }
        /// <summary>
        /// تابع بررسی ارتباط و مسیریابی یک مسیر
        /// </summary>
        private bool iscommunication(int p1, int p2, path_device[] path_dev, int path_len)
        {


            
            // Returns true only if every device in path_dev[0..path_len-1] accepts the packet in
            // turn; the first rejection returns false.
            packagee pkg = new packagee();
            pkg.des_ip = new int[4];
            pkg.source_ip = new int[4];
            pkg.source_gate = new int[4];
            pkg.source_sub_mask = new int[4];

            // The destination address is taken from the last device on the path: a PC (type 1)
            // supplies its single interface, a router (type 2) supplies interface p2. Any other
            // type has no address to reach, so the path is refused.
            int des_second_index = path_dev[path_len - 1].device;
            pcc des_pc;
            router des_router;
            int w;
            if (net_structt[des_second_index].d.device_ty == 1)
            {
                des_pc = (pcc)net_structt[des_second_index].d;
                for (int z = 0; z < 4; z++)
                {
                    pkg.des_ip[z] = des_pc.inf.ip[z];
                }
            }
            else if (net_structt[des_second_index].d.device_ty == 2) //if destination device is router
            {
                des_router = (router)net_structt[des_second_index].d;
                for (w = 0; w < 4; w++)
                {
                    pkg.des_ip[w] = des_router.inf[p2].ip[w];
                }
            }
            else
                return false;


            Vlann v1;
            // destiny_ip and destiny_sub_mask hold the address and mask of the last PC or router
            // interface the packet left from; arrive_from records whether that was a PC (1) or a
            // router (2).
            int[] destiny_ip = new int[4];
            int[] destiny_sub_mask = new int[4];
            int arrive_from=1;


            for (int i = 0; i < path_len; i++)
            {

                int index = path_dev[i].device;

                // The source device only loads the packet's source fields and, for a router,
                // checks that it can forward toward the destination; the hop checks below start
                // with the second device.
                if (i == 0)
                {
                    switch (net_structt[index].d.device_ty)
                    {
                        case 1:
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    pkg.source_ip[j] = destiny_ip[j] = ((pcc)net_structt[index].d).inf.ip[j];
                                    pkg.source_sub_mask[j] = destiny_sub_mask[j] = ((pcc)net_structt[index].d).inf.subnet_mask[j];
                                    pkg.source_gate[j] = ((pcc)net_structt[index].d).Default_Gateway[j];
                                }
                                arrive_from = 1;
                                break;
                            }
                        case 2:
                            {
                                // Equal ports mean the packet leaves by the interface it starts
                                // on, so no routing decision is needed. path sets both ports to
                                // p1, and dfs overwrites out_port with the first edge's port.
                                if (path_dev[i].in_port == path_dev[i].out_port)
                                {
                                }
                                else
                                {
                                    router rout = ((router)net_structt[index].d);
                                    int in_p = path_dev[i].in_port;
                                    int out_p = path_dev[i].out_port;
                                    int j;
                                    for (j = 0; j < 4; j++)
                                    {

                                        if ((pkg.des_ip[j] & (rout.inf[out_p].subnet_mask[j])) != (rout.inf[out_p].ip[j] & (rout.inf[out_p].subnet_mask[j])))
                                            break;
                                    }
                                    // The destination is not directly connected on that interface,
                                    // so a routing entry must cover it.
                                    if (j != 4)
                                    {
                                        for (j = 0; j < rout.len_router_item; j++)
                                        {
                                            if (rout.router_table[j].transport.Equals(rout.inf[out_p].id))
                                            {
                                                int k;
                                                for (k = 0; k < 4; k++)
                                                {
                                                    if ((pkg.des_ip[k] & rout.router_table[j].subnet_mask[k]) != rout.router_table[j].target_net[k])
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (k == 4)
                                                {
                                                    break;

                                                }

                                            }
                                        }

                                        // The search ran to the end without a match, so this
                                        // router cannot forward the packet along this path.
                                        if (j == rout.len_router_item)
                                        {

                                            return false;
                                        }
                                    }

                                }

                                for (int j = 0; j < 4; j++)
                                {
                                    // p1 is the port path stored as this router's in_port, so that
                                    // interface's address and mask become the packet's source and
                                    // the network later hops are checked against.
                                    pkg.source_ip[j] = destiny_ip[j] = ((router)net_structt[index].d).inf[p1].ip[j];
                                    pkg.source_sub_mask[j] = destiny_sub_mask[j] = ((router)net_structt[index].d).inf[p1].subnet_mask[j];
                                }
                                arrive_from = 2;
                                break;
                            }
                        default:
                            {
                                return false;
                            }
                    }
                    // Skips the per-hop checks, which would otherwise test the source against
                    // itself.
                    continue;
                }

                switch (net_structt[index].d.device_ty)
                {
                    case 1:
                        {
                            pcc pc_device = ((pcc)net_structt[index].d);
                            if (pkg.pre_vlan == null)
                            {
                                int j;
                                for (j = 0; j < 4; j++)
                                {
                                    // With no VLAN in force, the PC must share a network with the
                                    // last layer-3 interface the packet left from.
                                    if ((destiny_ip[j] & destiny_sub_mask[j]) != (pc_device.inf.ip[j] & (pc_device.inf.subnet_mask[j])))
                                        break;
                                }
                                if (j != 4)
                                    return false;
                            }
                            else
                            {
                                int j;
                                for (j = 0; j < 4; j++)
                                {
                                    // Coming from a switch in a VLAN, the PC must be on that
                                    // VLAN's network instead.
                                    if ((pkg.pre_vlan.ip[j] & pkg.pre_vlan.Subnet_Mask[j]) != (pc_device.inf.ip[j] & (pc_device.inf.subnet_mask[j])))
                                        break;
                                }
                                if (j != 4)
                                    return false;
                            }
                            break;
                        }
                    case 2:
                        {

                            router rout = ((router)net_structt[index].d);
                            int in_p = path_dev[i].in_port;
                            int out_p = path_dev[i].out_port;


                            if (pkg.pre_vlan == null)
                            {
                                int z;
                                for (z = 0; z < 4; z++)
                                {
                                    // The router's entry interface must be on the network the
                                    // packet arrives from, either the last layer-3 interface or
                                    // the current VLAN.
                                    if ((destiny_ip[z] & destiny_sub_mask[z]) != (rout.inf[in_p].ip[z] & (rout.inf[in_p].subnet_mask[z])))
                                    {
                                        break;
                                    }
                                }
                                if (z != 4)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                int z;
                                for (z = 0; z < 4; z++)
                                {
                                    if ((pkg.pre_vlan.ip[z] & pkg.pre_vlan.Subnet_Mask[z]) != (rout.inf[in_p].ip[z] & (rout.inf[in_p].subnet_mask[z])))
                                        break;
                                }
                                if (z != 4)
                                    return false;
                            }
                            // A router at the end of the path is the destination and needs no
                            // forwarding check.
                            if (i != path_len - 1)
                            {
                                int z;
                                for (z = 0; z < 4; z++)
                                {
                                    // Repeats the source router's forwarding test: the destination
                                    // must be directly on the outgoing interface or covered by a
                                    // routing entry bound to it.
                                    if ((pkg.des_ip[z] & (rout.inf[out_p].subnet_mask[z])) != (rout.inf[out_p].ip[z] & (rout.inf[out_p].subnet_mask[z])))
                                        break;
                                }
                                if (z != 4)
                                {
                                    for (z = 0; z < rout.len_router_item; z++)
                                    {
                                        if (rout.router_table[z].transport.Equals(rout.inf[out_p].id))
                                        {
                                            int j;
                                            for (j = 0; j < 4; j++)
                                            {
                                                if ((pkg.des_ip[j] & rout.router_table[z].subnet_mask[j]) != rout.router_table[z].target_net[j])
                                                {
                                                    break;
                                                }
                                            }

                                            if (j == 4)
                                                break;

                                        }
                                    }

                                    if (z == rout.len_router_item)
                                    {
                                        return false;
                                    }

                                }
                            }
                            // Past a router the packet belongs to the outgoing interface's network
                            // and to no VLAN. On the last router out_p is p2, which leaves these
                            // values unused.
                            arrive_from = 2;
                            for (int j = 0; j < 4; j++)
                            {
                                destiny_ip[j] = ((router)net_structt[index].d).inf[out_p].ip[j];
                                destiny_sub_mask[j] = ((router)net_structt[index].d).inf[out_p].subnet_mask[j];
                            }
                            pkg.pre_vlan = null;
                            break;
                        }
                    case 3:
                        {
                            int vlan_index = 0;
                            // Reading path_dev[i + 1] relies on a switch never being the last
                            // device on the path, which the destination check above ensures.
                            int next = path_dev[i + 1].device;
                            Switchh switch_dev = ((Switchh)net_structt[index].d);
                            int in_p = path_dev[i].in_port;
                            int out_p = path_dev[i].out_port;

                            // A packet already in a VLAN reaches this switch from another switch,
                            // so it must come in on a trunk and keep its VLAN.
                            if (pkg.pre_vlan != null)
                            {
                                if (switch_dev.p[in_p].is_trunk == false)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // Finds the VLAN of the access port the packet came in on; with no
                                // match vlan_index stays 0 and the first VLAN is used.
                                for (int j = 0; j < 8; j++)
                                {
                                    if (switch_dev.p[in_p].vlan.Equals(switch_dev.v[j].id))
                                    {
                                        vlan_index = j;
                                        break;
                                    }
                                }
                                pkg.pre_vlan = switch_dev.v[vlan_index];

                            }
                            // Toward another switch the packet keeps its VLAN, which only a trunk
                            // port can carry.
                            if (net_structt[next].d.device_ty == 3)
                            {
                                if (switch_dev.p[out_p].is_trunk == false)
                                    return false;


                            }
                            else if (net_structt[next].d.device_ty == 1 || net_structt[next].d.device_ty == 2)
                            {
                                // Toward a PC or router the packet leaves by an access port, whose
                                // VLAN is looked up the same way, falling back to index 0.
                                for (int j = 0; j < 8; j++)
                                {
                                    if (switch_dev.p[out_p].vlan.Equals(switch_dev.v[j].id))
                                    {
                                        vlan_index = j;
                                        break;
                                    }
                                }
                                v1 = switch_dev.v[vlan_index];

                                // Same VLAN on both sides: the packet leaves untagged, and the
                                // next device is checked against destiny_ip.
                                if (pkg.pre_vlan.id.Equals(v1.id))
                                {

                                    pkg.pre_vlan = null;

                                }
                                else
                                {
                                    // Different VLANs need inter-VLAN routing, allowed only from a
                                    // VLAN whose default_conf is false. The packet's first layer-3
                                    // hop decides which address must fit that VLAN.
                                    if (arrive_from == 1)
                                    {
                                        if (pkg.pre_vlan.default_conf == false)
                                        {
                                            int j;

                                            for (j = 0; j < 4; j++)
                                            {
                                                if (pkg.source_gate[j] != pkg.pre_vlan.ip[j])
                                                {
                                                    break;
                                                }
                                            }
                                            if (j != 4)
                                            {
                                                return false;
                                            }
                                            // The packet continues in the outgoing port's VLAN, so
                                            // the next device is checked against that VLAN's
                                            // network.
                                            pkg.pre_vlan = v1;
                                        }
                                        else
                                            return false;
                                    }
                                    else if (arrive_from == 2)
                                    {
                                        if (pkg.pre_vlan.default_conf == false)
                                        {
                                            int j;

                                            for (j = 0; j < 4; j++)
                                            {
                                                // From a router, the network it sent the packet on
                                                // must equal the VLAN's network.
                                                if ((destiny_ip[j] & destiny_sub_mask[j]) != ((pkg.pre_vlan.ip[j] & pkg.pre_vlan.Subnet_Mask[j])))
                                                {
                                                    break;
                                                }
                                            }
                                            if (j != 4)
                                            {
                                                return false;
                                            }
                                            pkg.pre_vlan = v1;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                        return false;
                                }
                            }
                            else
                            {
                                return false;
                            }

                            break;
                        }
                    default:
                        {
                            return false;
                        }
                }

            }


            // Every hop accepted the packet.
            return true;
        }

        /// <summary>
        /// تابع dfs که راه های ارتباط گر را پیدا می کنیم
        /// </summary>
        private void dfs( int des, int p2, int p1, int i, path_device[] path_dev, ref int path_len, bool[] visited)
        {

            // Marks the node before walking its edges so the recursion never revisits it on the
            // current path; a node is unmarked when its entry is removed, so another route may
            // still pass through it.
            visited[i] = true;
            // Edges are tried in list order, so the first path that iscommunication accepts is the
            // one kept.
            edgee edge = net_structt[i].adj;

            while (edge != null)
            {
                int n = edge.dest;
                if (!visited[n])
                {
                    // The new slot gets the neighbour and its entry port, and the current node's
                    // slot gets the port it leaves by; a rejected attempt overwrites these on the
                    // next edge.
                    path_dev[path_len].device = n;
                    path_dev[path_len].in_port = edge.p2;
                    path_dev[path_len - 1].out_port = edge.p1;

                    path_len++;
                    // The destination is never marked visited, so it can be reached again through
                    // another edge with a different last hop and be tested again.
                    if (n == des)
                    {

                        // The destination's out_port is p2, the port the caller named at that end.
                        path_dev[path_len - 1].out_port = p2;
                        if (iscommunication(p1, p2, path_dev, path_len) == true)
                            break;
                        else
                        {
                            // Drops the rejected destination entry so the next edge writes into
                            // the same slot.
                            path_len--;
                            edge = edge.next;
                            continue;
                        }
                    }
                    // Recurses from n with path_len already counting n's entry; on failure n
                    // removes that entry itself.
                    dfs(des, p2, p1, n, path_dev, ref path_len, visited);
                    // A failed branch leaves this node's entry last; a path accepted further on
                    // ends past it and is kept as found.
                    if (path_dev[path_len - 1].device != i)
                        break;
                }
                edge = edge.next;
            }

            // edge is null only when every edge was tried without a break, meaning no accepted path
            // passes through this node; its own entry is removed. After a break, edge is not null
            // and the path stays as found.
            if (edge == null)
            {
                path_len--;
                visited[i] = false;
            }

        }

        /// <summary>
        /// تابع اصلی که مسیر را پیدا می کند
        /// </summary>
        public bool path( int source, int p1, int des, int p2)
        {
            // A path holds each device at most once, so net_len slots are enough.
            path_device[] path_dev = new path_device[net_len];
            int path_len = 0;
            bool[] visited = new bool[net_len];
            for (int k = 0; k < net_len; k++)
            {
                visited[k] = false;
                path_dev[k] = new path_device();
            }

            // The source entry gets p1 as both ports until dfs sets out_port from the first edge
            // it takes.
            path_dev[path_len].device = source;
            path_dev[path_len].in_port = p1;
            path_dev[path_len].out_port = p1;
            path_len++;
            // The flags were just cleared, so dfs always runs from the source.
            if (visited[source] == false)
            {
                dfs(des, p2, p1, source, path_dev, ref path_len, visited);
            }
            // On failure dfs removes the source's own entry and path_len falls to 0. Success
            // leaves at least the source and the destination. The found path itself is not
            // returned, only whether one exists.
            if(path_len>0)
                return true;
            return false;
        }

     

   
    }
}
