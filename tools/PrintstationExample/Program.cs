using System;
using System.Data;

namespace Printstation
{
    /// <summary>
    /// Calls the site's print station service through the Printstation proxy: whether print
    /// stations may move jobs between each other, and a portal's jobs counted by status.
    /// Usage: PrintstationExample [url [portalId]]   (url defaults to the Printstation.printstation setting)
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            var printstation = new Printstation();
            if (args.Length > 0)
                printstation.Url = args[0];
            Console.WriteLine("Service: " + printstation.Url);
            Console.WriteLine("Transfer between print stations: " + printstation.AllowTransferToPrintStations());
            if (args.Length > 1)
            {
                DataTable jobs = printstation.GetCurrentJobsByStatus(new Guid(args[1]), DateTime.Now.AddDays(-30), DateTime.Now);
                foreach (DataRow row in jobs.Rows)
                    Console.WriteLine(row["StatusName"] + ": " + row["Jobs"]);
            }
            return 0;
        }
    }
}
