/*
 * Command-line demo that creates a gauge, hooks console handlers to its two events through the
 * event provider, then feeds each name=value argument to SetValue and AddPlotPoint before calling
 * the range, license, plot-clearing and right-click members. Handlers print indented lines, so
 * event output shows up under the call that raised it. Disposing the provider last shows that
 * later calls no longer reach the handlers.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using BGV2ActiveXTrialLib;

class Program
{
    [DllImport("ole32")]
    static extern void RightClick(int ctrl, int x, int y);

    static void Main(string[] args)
    {
        BeauGaugeCtrlTrial gauge = new BeauGaugeCtrlTrial();
        // What the CLR does on Windows for `gauge.ValueChanged += h`: the provider named by [ComEventInterface], over the gauge.
        Type provider = ((ComEventInterfaceAttribute)typeof(_BeauGaugeCtrlTrialEvents_Event).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0]).EventProvider;
        // NonPublic lets CreateInstance reach a constructor that isn't public, and the gauge is
        // its only argument.
        _BeauGaugeCtrlTrialEvents_Event events = (_BeauGaugeCtrlTrialEvents_Event)Activator.CreateInstance(provider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { gauge }, null);
        events.ValueChanged += (name, value) => Console.WriteLine("  ValueChanged({0}, {1})", name, value);
        events.RightClicked += (x, y) => Console.WriteLine("  RightClicked({0}, {1})", x, y);

        for (int i = 0; i < args.Length; i++)
        {
            // An argument such as Needle=42 gives pair {"Needle", "42"}, while one with no '='
            // makes pair[1] throw.
            string[] pair = args[i].Split('=');
            double value = double.Parse(pair[1]);
            // The loop index serves as the plot's x value, so the first argument's point lands at
            // x = 0.
            Console.WriteLine("SetValue({0}, {1}) = {2}", pair[0], value, gauge.SetValue(pair[0], value));
            Console.WriteLine("AddPlotPoint({0}, {1}, {2}) = {3}", pair[0], i, value, gauge.AddPlotPoint(pair[0], i, value));
        }
        Console.WriteLine("SetRange(Needle, 0, 100, 10) = {0}", gauge.SetRange("Needle", 0, 100, 10));
        Console.WriteLine("InitLicense = {0}", gauge.InitLicense("", "", "", ""));
        Console.WriteLine("ClearPlot removed {0} points", gauge.ClearPlot());
        Console.WriteLine("Right click at (10, 20)");
        RightClick(gauge.GetCtrlPtr(), 10, 20);
        ((IDisposable)events).Dispose();
        Console.WriteLine("After Dispose: SetValue(Needle, 99) = {0}", gauge.SetValue("Needle", 99));
    }
}
