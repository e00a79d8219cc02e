/*
 * Registers one draw routine under the name "FBT_Y_GL_0". The routine reads sizes and angles in
 * degrees from the numeric dictionary and builds two closed four-point sections at y = X2 − X1 and
 * y = X2. It lofts them into a solid, deletes the sections, applies bei via ObjectTransform_Z,
 * then moves the solid by (x, y, z). Finally it writes every parameter onto the solid as extended
 * data and colors it from s["color"].
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;

namespace DrawMethod_FBT_Y_GL_0
{
    public class DrawMethod_FBT_Y_GL_0 : IDrawMethod
    {

        public (string[] methodNames, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> drawMethod) DrawMethod()
        {
            string[] names = new string[] { "FBT_Y_GL_0" };
            Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> method = (Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds) =>
            {
                double H = d["GLH"];
                double Y1 = d["GLW1"];
                double Y2 = d["GLW2"];
                double X1 = d["GLL1"];
                double X2 = d["GLL2"];
                // P and a arrive in degrees and are converted to radians for Math.Sin, Math.Tan
                // and Math.Cos.
                double P = d["P"] * Math.PI / 180.0;
                double W = d["W"];
                double a = d["a"] * Math.PI / 180.0;
                // Dividing by sin(a) gives widths along the skewed direction; with a = 90° they
                // are unchanged, while a = 0° or 180° divides by zero.
                double b = Y1 / Math.Sin(a);
                double c = Y2 / Math.Sin(a);
                double w = W / Math.Sin(a);
                // tan(π/2 − a) equals cot(a), so the offset shrinks as a nears 90°; with a = 90°,
                // B1 = B2 = b + c.
                double B1 = b + c + X2 * Math.Tan(Math.PI / 2.0 - a);
                double B2 = b + c - (X1 - X2) * Math.Tan(Math.PI / 2.0 - a);
                double D1 = w + X2 * Math.Tan(Math.PI / 2.0 - a);
                double D2 = w - (X1 - X2) * Math.Tan(Math.PI / 2.0 - a);
                double xie1 = P;
                double xie2 = P;
                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                double bei = d["北偏角"] + a - Math.PI / 2;
                // Each section is c wide in x and H/cos(xie) deep, its top following the slope −(x
                // − D)·tan(xie), so the top is at z = 0 where x equals D.
                Point[] myPoints1_1 = new[]
                {
                        new Point(B2, X2 - X1, -(B2 - D2) * Math.Tan(xie1)),
                        new Point(B2, X2 - X1, -(B2 - D2) * Math.Tan(xie1) - H / Math.Cos(xie1)),
                        new Point(B2-c, X2 - X1, -(B2 - D2 - c) * Math.Tan(xie1) - H / Math.Cos(xie1)),
                        new Point(B2-c, X2 - X1, -(B2 - D2 - c) * Math.Tan(xie1))
                };
                Point[] myPoints1_4 = new[]
                {
                        new Point(B1, X2, -(B1 - D1) * Math.Tan(xie2)),
                        new Point(B1, X2, -(B1 - D1) * Math.Tan(xie2) - H / Math.Cos(xie2)),
                        new Point(B1-c, X2, -(B1- D1- c) * Math.Tan(xie2) - H / Math.Cos(xie2)),
                        new Point(B1-c, X2, -(B1 - D1- c) * Math.Tan(xie2))
                };
                // The first element is passed by ref with a count, so the points must stay in one
                // array.
                ulong id1_1 = CCreateObject.CreatePline(ref myPoints1_1[0], myPoints1_1.Length, true);
                ulong id1_4 = CCreateObject.CreatePline(ref myPoints1_4[0], myPoints1_4.Length, true);
                ulong[] ids1 = new[] { id1_1, id1_4 };
                ulong id1 = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
                CCreateObject.ObjectDelete(id1_1);
                CCreateObject.ObjectDelete(id1_4);
                // bei combines the 北偏角 value with a − 90°, all in radians, and is applied before
                // the move.
                CCreateObject.ObjectTransform_Z(id1, bei);
                CCreateObject.ObjectMove(id1, new Point(0, 0, 0), new Point(x, y, z));
                foreach (var tmp in s)
                {
                    Tools.AddXData(id1, tmp.Key, tmp.Value);
                }

                // Numeric values are stored as text through ToString, which uses the current
                // culture.
                foreach (var tmp in d)
                {
                    Tools.AddXData(id1, tmp.Key, tmp.Value.ToString());
                }
                // WebColorConverter accepts color names or #RRGGBB text; a missing "color" key
                // throws KeyNotFoundException.
                var color = (System.Drawing.Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(id1, color.R, color.G, color.B);
            };
            return (names, method);
        }
    }
}
