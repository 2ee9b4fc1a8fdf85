/*
 * Registers one drawing routine under the key "MSYk" that builds a sloped solid from numeric
 * parameters. Two closed rectangular outlines at x1 and x1+x2 are lofted into a body, and a thin
 * top slab is lofted between the top edge and a slightly inset, raised copy. The two are united,
 * rotated about Z, moved to the insertion point, tagged with every input entry, coloured from
 * s["color"], and passed to VolumeDiff.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using Mrx.Plugin;
using MainFormWithIterface;


namespace DrawMethod_MSYk
{
    public class DrawMethod_MSYk : IDrawMethod
    {
        /// <summary>
        /// The host gets the names this routine answers to, paired with the delegate that does the
        /// drawing.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "MSYk" }, msy);
        }


        /// <summary>
        /// Every key read below must be present in s or d, or the dictionary indexer throws
        /// KeyNotFoundException before anything is created.
        /// </summary>
        void msy(Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds)
        {
            double H = d["H"];
            double h = d["h"];
            double H1 = d["H1"];
            double H2 = d["H2"];

            double L1 = d["L1"];
            double L2 = d["L2"];
            double W = d["W"];
            // Inputs are in degrees and are converted to radians for Math.Cos and Math.Tan.
            double slope_H = d["ha"] * Math.PI / 180;
            double slope_V = d["va"] * Math.PI / 180;
            double a_beta = d["a"] * Math.PI / 180;

            // Offset used to inset and raise the top slab's second outline.
            double depth_1 = 0.05;

            double hBase = H + H1;
            // Only L1 is projected by the horizontal angle; L2 is used unscaled as x2. Example:
            // ha=0, va=0, L1=10, H=2, H1=1, h=0.5 give x1=10, y0=0, z1=z2=3.5.
            double x1 = L1 * Math.Cos(slope_H);
            double x2 = L2 ;
            double z1 = x1 * Math.Tan(slope_V) + hBase + h;
            double z2 = (x1 + x2) * Math.Tan(slope_V) + hBase + h;
            double y0 = x1 * Math.Tan(slope_H);
            



            double x = d["x"];
            double y = d["y"];
            double z = d["z"];
            double northAngle = d["北偏角"];

            
            // Each outline is a W-wide, H2-tall rectangle centred on y0, in a plane of constant x.
            Point[] p1 = new Point[] {
                new Point(x1, y0 - 0.5 * W, z1 + H2),
                new Point(x1, y0 - 0.5 * W, z1 ),
                new Point(x1, y0 + 0.5 * W, z1 ),
                new Point(x1, y0 + 0.5 * W, z1  + H2),
            };
            Point[] p2 = new Point[] {
                new Point(x1+x2, y0 - 0.5 * W, z2 + H2),
                new Point(x1+x2, y0 - 0.5 * W, z2 ),
                new Point(x1+x2, y0 + 0.5 * W, z2 ),
                new Point(x1+x2, y0 + 0.5 * W, z2  + H2),
            };
            var id1 = CCreateObject.CreatePline(ref p1[0], p1.Length, true);
            var id2 = CCreateObject.CreatePline(ref p2[0], p2.Length, true);
            ulong[] ids = new ulong[] { id1, id2 };
            var id = CCreateObject.LoftSolid(ref ids[0], ids.Length);

            // The profile polylines are only loft inputs, so they are removed once the solid
            // exists.
            CCreateObject.ObjectDelete(id1);
            CCreateObject.ObjectDelete(id2);


            Point[] p3 = new Point[] {
                new Point(x1+x2,  y0 - 0.5 * W, z2 + H2),
                new Point(x1,  y0 - 0.5 * W, z1 + H2),
                new Point(x1, y0 + 0.5 * W, z1 + H2),
                new Point(x1+x2, y0 + 0.5 * W, z2 + H2),
            };

            // Same top face shifted inward by depth_1 in y and upward by depth_1; the far end is
            // also pulled back by depth_1 in x.
            Point[] p4 = new Point[] { 
                new Point(x1 + x2 - depth_1, y0 - 0.5 * W + depth_1, z2 + H2 + depth_1 ),
                new Point(x1, y0 - 0.5 * W + depth_1, z1 + H2 + depth_1),
                new Point(x1, y0 + 0.5 * W - depth_1, z1 + H2 + depth_1 ),
                new Point(x1 + x2 - depth_1, y0 + 0.5 * W - depth_1, z2 + H2 + depth_1)};
            var id3 = CCreateObject.CreatePline(ref p3[0], p3.Length,true);
            var id4 = CCreateObject.CreatePline(ref p4[0], p4.Length, true);
            ulong[] ids2 = new ulong[] { id3, id4};
            var id5 = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);

            CCreateObject.ObjectDelete (id3);
            CCreateObject.ObjectDelete(id4);

            ulong[] ids3 = new ulong[] { id , id5};
            // The body and the top slab are merged into one solid, and only that solid is
            // transformed, tagged and coloured.
            var id6 = CCreateObject.BoolUnion(ref ids3[0], ids3.Length);


            CCreateObject.ObjectTransform_Z(id6, northAngle);
            CCreateObject.ObjectMove(id6, new Point(), new Point(x, y, z));

            foreach (var kvp in s)
            {
                Tools.AddXData(id6, kvp.Key, kvp.Value);
            }
            foreach (var kvp in d)
            {
                // Numbers are stored as text via ToString, so their format follows the current
                // culture.
                Tools.AddXData(id6, kvp.Key, kvp.Value.ToString());
            }
            var colorConverter = new System.Web.UI.WebControls.WebColorConverter();
            // WebColorConverter accepts colour names or hex strings; an unparsable value throws
            // here, after the solid has been created.
            var color = (Color)colorConverter.ConvertFromString(s["color"]);
            Tools.SetObjectColor(id6, color.R, color.G, color.B);
            VolumeDiff.SetDiffOption(this, id6, d["桩号"], "路基", false);

        }




    }
}
