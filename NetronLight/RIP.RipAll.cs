/*
 * Rebuilds the routing tables of a GraphControl's shapes by repeating a RIP pass until it reports
 * no change, then writes every router and switch table to a text file. The tables are reset and
 * seeded first, then rip_Algorithm runs in a loop; the pass count and each table's entries go to
 * Rip.txt in the working directory, which is then copied into c:\ks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace NetronLight
{
    public partial class RIP
    {

        public static void Rip_all(GraphControl g)
        {
            int i = 0;
            // Reset comes before seeding, and both finish before the first pass.
            clear_router_table(g);

            initial_router_table(g);

            bool b = false;

            // The loop stops at the first pass that returns false, and that pass is counted: if
            // rip_Algorithm returns true, true, false, i ends at 3.
            do
            {
                i++;
                b = rip_Algorithm(g);

            }
            while (b == true);


            // The folder must exist before the copy at the end.
            DirectoryInfo di = new DirectoryInfo(@"c:\ks");
            if (!di.Exists)
                di.Create();

            FileInfo fi = new FileInfo("Rip.txt");
            if (fi.Exists)
                fi.Delete();

            FileStream fs = new FileStream("Rip.txt", FileMode.Create, FileAccess.Write);
            StreamWriter m_streamWriter = new StreamWriter(fs);

            m_streamWriter.Write("共执行" + i + "次Rip算法才使路由表达到稳定状态\r\n\r\n");
            int n, p;
            for (n = 0; n < g.Shapes.Count; n++)
            {

                // Only router and switch shapes have tables written; all other shape types are
                // skipped.
                if (g.Shapes[n].type == NetronLight.ShapeBase.what.ROU || g.Shapes[n].type == NetronLight.ShapeBase.what.EXCH)
                {
                    string nametype = "";
                    switch (g.Shapes[n].type)
                    {
                        case NetronLight.ShapeBase.what.ROU:
                            nametype = "路由器";
                            break;
                        case NetronLight.ShapeBase.what.EXCH:
                            nametype = "交换机";
                            break;
                    }
                    // The header line holds the shape's label, its Text and its entry count
                    // statnum.
                    m_streamWriter.Write(nametype + g.Shapes[n].Text + "共" + (g.Shapes[n].statnum) + "条路由信息：\r\n\r\n");
                    m_streamWriter.Write("序号" +
                           "\t\t" + "目的网络" +
                           "\t\t\t" + "子网掩码" +
                           "\t\t" + "下一跳" +
                           "\t\t" + "子网掩码" +
                           "\t\t" + "转发端口" +
                           "\t" + "跳数" + "\r\n\r\n");

                    // statitems is read as 1-based, entries 1 through statnum inclusive, so with
                    // statnum 0 only the headers are written; each address and mask is joined from
                    // four octet fields with dots.
                    for (p = 1; p <= g.Shapes[n].statnum; p++)
                        m_streamWriter.Write(p +
                                "\t\t" + g.Shapes[n].statitems[p].net1 + "." + g.Shapes[n].statitems[p].net2 + "." + g.Shapes[n].statitems[p].net3 + "." + g.Shapes[n].statitems[p].net4 +
                                "\t\t" + g.Shapes[n].statitems[p].sub1 + "." + g.Shapes[n].statitems[p].sub2 + "." + g.Shapes[n].statitems[p].sub3 + "." + g.Shapes[n].statitems[p].sub4 +
                                "\t\t" + g.Shapes[n].statitems[p].next1 + "." + g.Shapes[n].statitems[p].next2 + "." + g.Shapes[n].statitems[p].next3 + "." + g.Shapes[n].statitems[p].next4 +
                                "\t\t" + g.Shapes[n].statitems[p].nsub1 + "." + g.Shapes[n].statitems[p].nsub2 + "." + g.Shapes[n].statitems[p].nsub3 + "." + g.Shapes[n].statitems[p].nsub4 +
                                "\t\t" + g.Shapes[n].statitems[p].door +
                                "\t\t" + g.Shapes[n].statitems[p].hop + "\r\n\r\n");
                    m_streamWriter.Write("\r\n\r\n");

                }
            }
            // Closing flushes the writer and releases the file before the copy reads it.
            m_streamWriter.Close();
            FileInfo fi2 = new FileInfo("Rip.txt");
            // CopyTo without an overwrite flag throws when the target exists, so any earlier copy
            // is removed first.
            if (File.Exists(@"c:\ks\Rip.txt"))
                File.Delete(@"c:\ks\Rip.txt");

            fi2.CopyTo(@"c:\ks\Rip.txt");
        }

       
    }

}
