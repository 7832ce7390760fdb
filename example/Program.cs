using System;
using BGV2ActiveXTrialLib;

class Program
{
    static void Main(string[] args)
    {
        BeauGaugeCtrlTrial gauge = new BeauGaugeCtrlTrial();
        for (int i = 0; i < args.Length; i++)
        {
            string[] pair = args[i].Split('=');
            double value = double.Parse(pair[1]);
            Console.WriteLine("SetValue({0}, {1}) = {2}", pair[0], value, gauge.SetValue(pair[0], value));
            Console.WriteLine("AddPlotPoint({0}, {1}, {2}) = {3}", pair[0], i, value, gauge.AddPlotPoint(pair[0], i, value));
        }
        Console.WriteLine("SetRange(Needle, 0, 100, 10) = {0}", gauge.SetRange("Needle", 0, 100, 10));
        Console.WriteLine("InitLicense = {0}", gauge.InitLicense("", "", "", ""));
        Console.WriteLine("ClearPlot removed {0} points", gauge.ClearPlot());
    }
}
