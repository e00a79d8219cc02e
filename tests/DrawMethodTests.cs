/*
 * Runs the FBT_Y_GL_0 draw method with fixed parameters while console output is captured, because
 * each host CAD call prints its name, id and arguments as one space-separated line. Those lines
 * are split into tokens, and chosen calls are checked against values worked out for 45° angles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class DrawMethodTests
{
    [Fact]
    public void DrawsTurnsMovesTagsAndColoursTheLoftedSolid()
    {
        var (names, method) = new DrawMethod_FBT_Y_GL_0.DrawMethod_FBT_Y_GL_0().DrawMethod();
        Assert.Equal(new[] { "FBT_Y_GL_0" }, names);
        var output = new StringWriter();
        Console.SetOut(output);
        method(new Dictionary<string, string> { ["color"] = "Orange" }, new Dictionary<string, double>
        {
            ["GLH"] = 5, ["GLW1"] = 1, ["GLW2"] = 2, ["GLL1"] = 10, ["GLL2"] = 4, ["P"] = 45,
            ["a"] = 45, ["W"] = 3, ["x"] = 7, ["y"] = 8, ["z"] = 9, ["北偏角"] = 1,
        }, new List<ulong>());
        // Trim drops a trailing '\r', so the last token still parses as a number.
        var lines = output.ToString().Split('\n').Select(l => l.Trim().Split(' ')).ToList();
        // Takes the n-th line for the call and compares only its last expected.Length tokens, to 9
        // decimals. This skips the leading id and, for CreatePline, the closed flag; each Point
        // prints as three tokens.
        void Check(string call, int n, params double[] expected)
        {
            var line = lines.Where(l => l[0] == call).ElementAt(n);
            for (int i = 0; i < expected.Length; i++)
                Assert.Equal(expected[i], double.Parse(line[line.Length - expected.Length + i]), 9);
        }

        // a = 45°: b = √2·GLW1, c = √2·GLW2, B1 = D1 = 3√2 + 4, B2 = D2 = 3√2 - 6; P = 45°: H / cos P = 5√2.
        double r = Math.Sqrt(2);
        Check("CreatePline", 0, 3 * r - 6, -6, 0, 3 * r - 6, -6, -5 * r, r - 6, -6, -3 * r, r - 6, -6, 2 * r);
        Check("CreatePline", 1, 3 * r + 4, 4, 0, 3 * r + 4, 4, -5 * r, r + 4, 4, -3 * r, r + 4, 4, 2 * r);
        Check("ObjectTransform_Z", 0, 1 - Math.PI / 4);
        Check("ObjectMove", 0, 0, 0, 0, 7, 8, 9);
        Assert.Equal(13, lines.Count(l => l[0] == "AddXData"));
        Check("SetObjectColor", 0, 255, 165, 0);
    }
}
