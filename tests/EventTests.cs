/*
 * xUnit tests that check gauge events reach handlers attached through the event provider, and stop
 * once those handlers are removed or the provider is disposed. Each test builds its own gauge and
 * provider through Events. It then drives the gauge with SetValue or the imported RightClick and
 * compares what the handlers recorded.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using BGV2ActiveXTrialLib;
using Xunit;

public class EventTests
{
    [DllImport("ole32")]
    static extern void RightClick(int ctrl, int x, int y);

    // What the CLR does on Windows for `gauge.ValueChanged += h`: the provider named by [ComEventInterface], over the gauge.
    static _BeauGaugeCtrlTrialEvents_Event Events(BeauGaugeCtrlTrial gauge)
    {
        Type provider = ((ComEventInterfaceAttribute)typeof(_BeauGaugeCtrlTrialEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0]).EventProvider;
        // Each call creates a new provider instance over the given gauge.
        return (_BeauGaugeCtrlTrialEvents_Event)Activator.CreateInstance(provider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { gauge }, null);
    }

    [Fact]
    public void ValueChangedReachesItsHandlerUntilRemoved()
    {
        BeauGaugeCtrlTrial gauge = new BeauGaugeCtrlTrial();
        _BeauGaugeCtrlTrialEvents_Event events = Events(gauge);
        List<string> heard = new List<string>();
        _BeauGaugeCtrlTrialEvents_ValueChangedEventHandler handler = (name, value) => heard.Add(name + "=" + value);
        events.ValueChanged += handler;
        gauge.SetValue("Needle", 42);
        // Setting the same value again is expected to raise no second event, so heard keeps a
        // single entry.
        gauge.SetValue("Needle", 42);
        events.ValueChanged -= handler;
        // The handler is already removed, so 57 must not be recorded.
        gauge.SetValue("Needle", 57);
        Assert.Equal(new[] { "Needle=42" }, heard);
    }

    [Fact]
    public void RightClickedReachesItsHandler()
    {
        BeauGaugeCtrlTrial gauge = new BeauGaugeCtrlTrial();
        string heard = null;
        Events(gauge).RightClicked += (x, y) => heard = x + "," + y;
        // The handler is expected to receive these coordinates unchanged.
        RightClick(gauge.GetCtrlPtr(), 12, 34);
        Assert.Equal("12,34", heard);
    }

    [Fact]
    public void RemovingOneHandlerKeepsTheOtherAndDisposeEndsAll()
    {
        BeauGaugeCtrlTrial gauge = new BeauGaugeCtrlTrial();
        _BeauGaugeCtrlTrialEvents_Event events = Events(gauge);
        List<string> heard = new List<string>();
        _BeauGaugeCtrlTrialEvents_RightClickedEventHandler clicked = (x, y) => heard.Add("click");
        events.ValueChanged += (name, value) => heard.Add(name);
        events.RightClicked += clicked;
        // Removing the only RightClicked handler must leave ValueChanged attached, so the click
        // below records nothing.
        events.RightClicked -= clicked;
        gauge.SetValue("Needle", 1);
        RightClick(gauge.GetCtrlPtr(), 1, 2);
        ((IDisposable)events).Dispose();
        // After Dispose this change must not be heard, so the list ends with the one Needle entry
        // from the first change.
        gauge.SetValue("Needle", 2);
        Assert.Equal(new[] { "Needle" }, heard);
    }
}
