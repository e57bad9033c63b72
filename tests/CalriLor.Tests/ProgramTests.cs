using CalriLor;
using PasSDK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

namespace CalriLor.Tests
{
    public class ProgramTests
    {
        const string Columns = "Customer code,ID,User ID,Product code,Quantity,Unit price";

        static object Call(string method, params object[] args)
        {
            try
            {
                return typeof(Program).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        static string NewExports()
        {
            var dir = Path.Combine(Path.GetTempPath(), "CalriLor" + Guid.NewGuid().ToString("N"), "Exports");
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void OrdersJobPostsTheFileAndMovesItToSuccessfulOrderImports()
        {
            var exports = NewExports();
            File.WriteAllText(Path.Combine(exports, "Export_order_1.csv"), Columns + "\nC001,SO1,,P1,2,10.00\nC001,SO1,,P2,1,5.00\n");

            var orders = (List<Order>)Call("ReadCSVFiles", exports, "orders");
            Call("ImporterEngine", orders, new PastelPartnerSDKClass(), exports, 2);

            var moved = Path.Combine(exports, "SuccessfulOrderImports", "Export_order_1.csv");
            Assert.True(File.Exists(moved));
            Assert.Contains("The new document number on the ERP is: 2-1", File.ReadAllText(moved + "Results.txt"));
        }
    }
}
