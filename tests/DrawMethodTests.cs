/*
 * Runs Program.Main from start to end with one fixed set of settings and checks that it leaves
 * exactly one coloured, tagged solid and one volume-difference option. It also checks that a
 * colour name the draw rejects throws an exception.
 */
using System;
using System.Linq;
using Example;
using MainFormWithIterface;
using Xunit;

public class DrawMethodTests
{
    /// <summary>
    /// Objects and Options are static and outlive each test, so they are cleared first.
    /// </summary>
    static string[] Args(string color)
    {
        CCreateObject.Objects.Clear();
        VolumeDiff.Options.Clear();
        // "桩号=1250" parses as a number, which is the 1250.0 station the first test expects.
        return ("MSYk H=1 h=0.5 H1=0.2 H2=0.3 L1=10 L2=20 W=4 ha=30 va=5 a=0 x=100 y=200 z=10 北偏角=90 桩号=1250 color=" + color).Split(' ');
    }

    [Fact]
    public void MSYkIsRegisteredAndDrawsOneTaggedColouredSolid()
    {
        Assert.Equal(new[] { "MSYk" }, Program.Register().Keys);
        Program.Main(Args("Red"));

        var solid = Assert.Single(CCreateObject.Objects);
        Assert.Equal("solid", solid.Value.Kind);
        Assert.Equal(16, solid.Value.Points.Count);
        var first = solid.Value.Points[0];
        Assert.Equal(new[] { 97, 208.66, 12.758 }, new[] { first.X, first.Y, first.Z }.Select(v => Math.Round(v, 3)));
        Assert.Equal((255, 0, 0), solid.Value.Color);
        Assert.Equal(16, solid.Value.XData.Count);
        Assert.Contains(solid.Value.XData, x => x.Key == "color" && x.Value == "Red");
        var option = Assert.Single(VolumeDiff.Options);
        Assert.Equal((solid.Key, 1250.0, "路基"), (option.Id, option.Station, option.Kind));
    }

    [Fact]
    public void RejectedColourStopsTheDraw()
    {
        // The assertion that Options is still empty shows the throw happens before any option is
        // recorded.
        Assert.ThrowsAny<ArgumentException>(() => Program.Main(Args("Nope")));
        Assert.Empty(VolumeDiff.Options);
    }
}
