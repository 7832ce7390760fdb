/*
 * Checks return values: SetValue and AddPlotPoint give 0 for an empty name, AddPlotPoint counts
 * points per name, and ClearPlot returns the total removed, here 2 Needle + 1 Scale = 3.
 */
using BGV2ActiveXTrialLib;
using Xunit;

public class GaugeTests
{
    [Fact]
    public void DrivesTheGauge()
    {
        BeauGaugeCtrlTrial gauge = new BeauGaugeCtrlTrial();
        Assert.Equal(1, gauge.SetValue("Needle", 42));
        Assert.Equal(1, gauge.AddPlotPoint("Needle", 0, 42));
        Assert.Equal(2, gauge.AddPlotPoint("Needle", 1, 57));
        Assert.Equal(1, gauge.AddPlotPoint("Scale", 0, 1));
        Assert.Equal(3, gauge.ClearPlot());
        Assert.Equal(1, gauge.AddPlotPoint("Needle", 2, 60));
        Assert.Equal(0, gauge.SetValue("", 42));
        Assert.Equal(0, gauge.AddPlotPoint("", 0, 42));
        Assert.Equal(0, gauge.InitLicense("a", "b", "c", "d"));
    }
}
