// Plain stand-in for the hand-held controller (a device): every 20 ms the stick datagram that RCReceiver reads,
// from UDP port 5005 to the simulator's 5005, and every 100 ms the button report that BtnReceiver reads, from
// port 5016 to the simulator's 5016. Console lines: "ch N V" sets channel N (0-7) to V; "BUTTON EVENT" (e.g.
// "Fly LongHold") sets the button report it repeats.
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        IPAddress simulator = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
        ushort[] channels = { 1500, 1500, 1500, 1500, 1500, 1500, 1500, 500 };
        string report = ",";
        object gate = new object();
        var sticks = new UdpClient(5005);
        var buttons = new UdpClient(5016);
        var clock = Stopwatch.StartNew();

        new Thread(() =>
        {
            ushort seq = 0;
            long next_report = 0;
            while (true)
            {
                byte[] data = new byte[26];
                byte[] text;
                lock (gate)
                {
                    BitConverter.GetBytes((ulong)(clock.Elapsed.Ticks / 10)).CopyTo(data, 0);
                    BitConverter.GetBytes(seq++).CopyTo(data, 8);
                    for (int i = 0; i < 8; i++)
                        BitConverter.GetBytes(channels[i]).CopyTo(data, 10 + 2 * i);
                    text = Encoding.ASCII.GetBytes(report);
                }
                sticks.Send(data, data.Length, new IPEndPoint(simulator, 5005));
                if (clock.ElapsedMilliseconds >= next_report)
                {
                    buttons.Send(text, text.Length, new IPEndPoint(simulator, 5016));
                    next_report += 100;
                }
                Thread.Sleep(20);
            }
        }) { IsBackground = true }.Start();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int n, value;
            if (w.Length == 3 && w[0] == "ch" && int.TryParse(w[1], out n) && n >= 0 && n < 8 && int.TryParse(w[2], out value))
                lock (gate) channels[n] = (ushort)value;
            else if (w.Length == 2 && w[0] != "ch")
                lock (gate) report = w[0] + "," + w[1];
            else
                Console.WriteLine("usage: ch N V (channel N 0-7 to V) | BUTTON EVENT (e.g. Fly LongHold)");
        }
    }
}
