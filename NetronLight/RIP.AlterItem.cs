/*
 * Updates one entry in the statitems table of shape i. The function first calls delete_item_SR
 * with the old address. It then writes the new address and mask into a slot, using the slot found
 * by is_exist_direct or is_exist, or a new one added by raising statnum.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Net.NetworkInformation;

namespace NetronLight
{
	public partial class RIP
	{
        //GATEWAY OP
        public static bool alter_item(GraphControl g, int i, string oip1, string oip2, string oip3, string oip4,
                                        string nip1, string nip2, string nip3, string nip4, string nsub1, string nsub2, string nsub3, string nsub4)
        {
            bool flg = false;
            // A new address or mask part that is not a number leaves the table as it is.
            int part;
            foreach (string text in new string[] { nip1, nip2, nip3, nip4, nsub1, nsub2, nsub3, nsub4 })
            {
                if (!int.TryParse(text, out part))
                    return false;
            }
            #region Delete
            // The delete runs first. Its result is what the function returns when no slot is
            // written below.
            flg = delete_item_SR(g, i, oip1, oip2, oip3, oip4);
            #endregion
            #region Add
            int j = 0;
            // A nonzero k or t is used directly as a slot index. Zero means no match, so slots are
            // numbered from 1.
            int k = is_exist_direct(g, i, nip1, nip2, nip3, nip4);
            int t = is_exist(g, i, nip1, nip2, nip3, nip4);
            if (k == 0 && !is_null(nip1, nip2, nip3, nip4) && !is_default(nip1, nip2, nip3, nip4))
            {
                if (t == 0)
                {
                    ShapeBase gateway = g.Shapes[i];
                    // A new slot is added by raising statnum by one and using the new count as the
                    // slot, e.g. statnum 3 becomes 4 and slot 4 is filled.
                    gateway.statnum = gateway.statnum + 1;
                    j = gateway.statnum;
                }
                else
                {
                    j = t;
                }
            }
            else if (k != 0)
            {
                j = k;
            }
            // j stays 0 when k is 0 and the new address passes is_null or is_default, so nothing
            // is written.
            if (j != 0)
            {
                // Network is the octet ANDed with the mask, e.g. 192 & 255 = 192 and 168 & 0 = 0.
                g.Shapes[i].statitems[j].net1 = (int.Parse(nip1) & int.Parse(nsub1)).ToString();
                g.Shapes[i].statitems[j].net2 = (int.Parse(nip2) & int.Parse(nsub2)).ToString();
                g.Shapes[i].statitems[j].net3 = (int.Parse(nip3) & int.Parse(nsub3)).ToString();
                g.Shapes[i].statitems[j].net4 = (int.Parse(nip4) & int.Parse(nsub4)).ToString();
                g.Shapes[i].statitems[j].sub1 = nsub1;
                g.Shapes[i].statitems[j].sub2 = nsub2;
                g.Shapes[i].statitems[j].sub3 = nsub3;
                g.Shapes[i].statitems[j].sub4 = nsub4;
                g.Shapes[i].statitems[j].next1 = nip1;
                g.Shapes[i].statitems[j].next2 = nip2;
                g.Shapes[i].statitems[j].next3 = nip3;
                g.Shapes[i].statitems[j].next4 = nip4;
                g.Shapes[i].statitems[j].nsub1 = nsub1;
                g.Shapes[i].statitems[j].nsub2 = nsub2;
                g.Shapes[i].statitems[j].nsub3 = nsub3;
                g.Shapes[i].statitems[j].nsub4 = nsub4;
                // Every written entry gets an empty door and a hop count of 1, whichever slot was
                // chosen.
                g.Shapes[i].statitems[j].door = "";
                g.Shapes[i].statitems[j].hop = 1;
                flg = true;
            }
            #endregion
            return flg;
        }
	}
}
