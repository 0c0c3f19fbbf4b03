// Run-time seed for the SQL Server stand-in (stubs/SqlServer), in place of the setup tool that makes a
// platform database on a real SQL Server: it calls PlatformDatabase.CreateDatabase with a few custom-data
// columns, one work-item group and one type, sets the items folder and prints the connection string.
//
//   mono PlatformDatabaseSeed.exe SERVER DATABASE ITEMSFOLDER     e.g. 127.0.0.1,14330 Documents /srv/items
using System;
using System.Collections.Generic;
using Platform.Core.Objects;
using Platform.Core.Server;

namespace PlatformDatabaseSeed
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: PlatformDatabaseSeed SERVER DATABASE ITEMSFOLDER");
                return 2;
            }
            List<CustomDataEXInfo> lstColumns = new List<CustomDataEXInfo>
            {
                new CustomDataEXInfo("CustomerNo", "Customer number", typeof(string), true, true) { IsRecordKey = true, IsLookup = true, IsTitle = true },
                new CustomDataEXInfo("Customer", "Customer", typeof(string), true, true),
                new CustomDataEXInfo("Amount", "Amount", typeof(int), true, true),
                new CustomDataEXInfo("InvoiceDate", "Invoice date", typeof(DateTime), true, true)
            };
            string strConnectionString = PlatformDatabase.CreateDatabase(args[0], "sa", "sa", args[1], args[2], args[2], lstColumns,
                new List<WFItemGroup> { new WFItemGroup("Claims", "Claims") },
                new List<WFItemType> { new WFItemType { TypeName = "Claim", DisplayName = "Claim", DefaultDaysBeforeOverDue = 14 } },
                new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(1, 1) });
            if (strConnectionString == null) return 1;
            ServerSide.SetDatabaseProperties(strConnectionString, args[1], args[2]);
            Console.WriteLine(strConnectionString);
            return 0;
        }
    }
}
