/*
 * Tests call Program's private static methods through reflection, and one test runs the built
 * executable under mono in its own temporary folder tree. Each test makes a fresh Exports folder
 * and writes CSV files named Export_<kind>_*.csv into it. It then checks where each file was moved
 * and what result or error text was written beside it. Import chains ReadCSVFiles into
 * ImporterEngine with a new PastelPartnerSDKClass, whose ImportDocument numbers documents
 * "<type>-<count>" per instance, so the first document posted with type 2 reads "2-1".
 */
using CalriLor;
using PasSDK;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace CalriLor.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Header row naming the six columns the import tests fill; GoodRow gives a customer code,
        /// an ID, an empty user ID, a product code, quantity 2 and unit price 10.00.
        /// </summary>
        const string Columns = "Customer code,ID,User ID,Product code,Quantity,Unit price\n";
        const string GoodRow = "C001,SO1,,P1,2,10.00\n";

        /// <summary>
        /// Finds a non-public static method on Program by name and invokes it; a
        /// TargetInvocationException is unwrapped so a test sees the method's own exception instead
        /// of the reflection wrapper.
        /// </summary>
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
            // The GUID in "N" form gives every test its own root, so runs never see each other's
            // files; Exports sits one level down so its parent can also hold bin and data.
            var dir = Path.Combine(Path.GetTempPath(), "CalriLor" + Guid.NewGuid().ToString("N"), "Exports");
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Write(string dir, string name, string text)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// The type string selects which export files ReadCSVFiles gathers, and docType goes to
        /// ImporterEngine; a new SDK per call keeps the import count starting from zero.
        /// </summary>
        static void Import(string exports, string type, int docType)
        {
            var orders = (List<Order>)Call("ReadCSVFiles", exports, type);
            Call("ImporterEngine", orders, new PastelPartnerSDKClass(), exports, docType);
        }

        /// <summary>
        /// The 110 row still reads the credit files but expects SuccessUnknownImports, so the
        /// success folder follows the document type and not the file kind.
        /// </summary>
        [Theory]
        [InlineData("orders", 2, "order", "SuccessfulOrderImports")]
        [InlineData("quotes", 1, "quote", "SuccessfulQuoteImports")]
        [InlineData("credits", 4, "credit", "SuccessfulCreditNoteImports")]
        [InlineData("credits", 110, "credit", "SuccessUnknownImports")]
        public void EachJobPostsOnlyItsFilesAndMovesThemToItsSuccessFolder(string type, int docType, string word, string folder)
        {
            var exports = NewExports();
            // One two-line file per kind; only the file matching the type should be posted and
            // moved.
            foreach (var kind in new[] { "order", "quote", "credit" })
            {
                Write(exports, "Export_" + kind + "_1.csv", Columns + GoodRow + "C001,SO1,,P2,1,5.00\n");
            }

            Import(exports, type, docType);

            var moved = Path.Combine(exports, folder, "Export_" + word + "_1.csv");
            Assert.True(File.Exists(moved));
            // The results note is named after the moved path plus "Results.txt", and the number
            // ends in 1 because this SDK instance imported only one document.
            Assert.Contains("The new document number on the ERP is: " + docType + "-1", File.ReadAllText(moved + "Results.txt"));
            // The two files of the other kinds stay behind; GetFiles counts only top-level files,
            // so the new subfolders don't count.
            Assert.Equal(2, Directory.GetFiles(exports).Length);
        }

        /// <summary>
        /// Runs the executable with the verb as its argument, closes standard input after writing
        /// so later console reads see end of input, and reads all output before WaitForExit so a
        /// full output pipe can't stall the child.
        /// </summary>
        static string RunExe(string dir, string verb, string input)
        {
            var start = new ProcessStartInfo("mono", "CalriLor.exe " + verb)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void TheStartConfiguresThenStopsAtTheLicenceCheckAndRefusesUnknownVerbs()
        {
            var exports = NewExports();
            var root = Path.GetDirectoryName(exports);
            var bin = Path.Combine(root, "bin");
            var data = Path.Combine(root, "data");
            Directory.CreateDirectory(bin);
            Directory.CreateDirectory(data);
            // The exe, its config and CsvHelper are copied into a private bin so configure
            // rewrites that copy of the config, not the build's.
            var built = AppDomain.CurrentDomain.BaseDirectory;
            foreach (var name in new[] { "CalriLor.exe", "CalriLor.exe.config", "CsvHelper.dll" })
            {
                File.Copy(Path.Combine(built, name), Path.Combine(bin, name));
            }

            // The four input lines answer, in order, data folder, file location, licence number
            // and auth code, as the asserts below check.
            RunExe(bin, "configure", data + "\n" + root + "\nnot-a-licence\nnot-a-code\n");
            var settings = XDocument.Load(Path.Combine(bin, "CalriLor.exe.config")).Descendants("add")
                .ToDictionary(add => (string)add.Attribute("key"), add => (string)add.Attribute("value"));
            Assert.Equal(data, settings["SageDataFolderPath"]);
            Assert.Equal(root, settings["FileLocation"]);
            Assert.Equal("not-a-licence", settings["SageLicenseNumber"]);
            Assert.Equal("not-a-code", settings["SageAuthCode"]);

            // With no licence accepted the run is expected to report a failed connection and leave
            // the file where it is, yet both result folders must already exist.
            var waiting = Write(exports, "Export_order_1.csv", Columns + GoodRow);
            Assert.Contains("Connection unsuccessful!", RunExe(bin, "orders", ""));
            Assert.True(File.Exists(waiting));
            Assert.True(Directory.Exists(Path.Combine(exports, "SuccessfulOrderImports")));
            Assert.True(Directory.Exists(Path.Combine(exports, "FailedOrderImports")));

            Assert.Contains("Argument not supported", RunExe(bin, "bogus", ""));
        }

        [Fact]
        public void ReadCSVFilesTakesTheHeaderFromTheFirstRowAndALineFromEveryRow()
        {
            var exports = NewExports();
            // The second row holds junk in the header-only columns, so the asserts show those
            // fields come from the first row alone while every row yields a line.
            var mixed = Write(exports, "Export_order_a.csv",
                "Customer code,Prices include tax,Closing Date,Delivery Date,Terms,Settlement Code,Comment,Description,Product code,Unit price,Line Discount\n" +
                "C001,false,2026/12/05,2026/12/09,30,01,a comment,a description,P1,10.00,0.00\n" +
                "C002,TRUE,x,y,z,w,c,d,P2,20.00,5\n");
            var plain = Write(exports, "Export_order_b.csv", "Customer code,Prices include tax,Product code,Unit price,Line Discount,Discount Type\nC9,,P9,7.00,5,1\n");

            var orders = (List<Order>)Call("ReadCSVFiles", exports, "orders");

            // Single fails unless each file produced exactly one Order, matched by its full path.
            var first = orders.Single(o => o.getOrderFileLocation() == mixed);
            var header = first.getDocumentHeader();
            Assert.Equal("C001", header.getCustomerCode());
            // The header's closing date is expected from the Delivery Date column.
            Assert.Equal("2026/12/09", header.getClosingDate());
            Assert.Equal("01", header.getSettlementCode());
            Assert.Equal("a description", header.getDescription());
            // "false" gives N and a blank cell gives Y below; with N the price fills the exclusive
            // field and leaves the inclusive one empty.
            Assert.Equal("N", header.getInclusiveStatus());
            var lines = first.getLineItems();
            Assert.Equal(new[] { "P1", "P2" }, lines.Select(l => l.getProductCode()));
            Assert.Equal(new[] { "10.00", "20.00" }, lines.Select(l => l.getUnitPriceExclusive()));
            Assert.Equal(new[] { "", "" }, lines.Select(l => l.getUnitPriceInclusive()));
            // Discount 0.00 gives type "0" and discount 5 with no Discount Type column gives "3";
            // the second file's column value "1" is taken as given.
            Assert.Equal(new[] { "0", "3" }, lines.Select(l => l.getDiscountType()));

            var second = orders.Single(o => o.getOrderFileLocation() == plain);
            header = second.getDocumentHeader();
            Assert.Equal("Y", header.getInclusiveStatus());
            // Fields absent from the file get defaults: N flags, settlement "00", exchange rate
            // "1" and line type "4".
            Assert.Equal(new[] { "N", "N", "N" }, new[] { header.getDeleted(), header.getPrinted(), header.getOnHoldStatus() });
            Assert.Equal("00", header.getSettlementCode());
            Assert.Equal("1", header.getExchangeRate());
            Assert.Equal("4", second.getLineItems()[0].getLineType());
            Assert.Equal("1", second.getLineItems()[0].getDiscountType());
            Assert.Equal("7.00", second.getLineItems()[0].getUnitPriceInclusive());
        }

        [Fact]
        public void ImporterEngineSendsEveryBadFileToTheFailedFolderAndStillPostsTheGoodOnes()
        {
            var exports = NewExports();
            // Cases a to d should fail for a blank customer code, a non-numeric user ID, missing
            // columns and an empty file; e and f should post, f despite its renamed first column.
            Write(exports, "Export_order_a.csv", Columns + ",SO2,,P1,1,1.00\n");
            Write(exports, "Export_order_b.csv", Columns + "C001,SO3,abc,P1,1,1.00\n");
            Write(exports, "Export_order_c.csv", "ID,Product code\nSO4,P1\n");
            Write(exports, "Export_order_d.csv", "");
            Write(exports, "Export_order_e.csv", Columns + GoodRow);
            Write(exports, "Export_order_f.csv", Columns.Replace("Customer code", "Customer ID") + GoodRow);

            Import(exports, "orders", 2);

            var failed = Path.Combine(exports, "FailedOrderImports");
            foreach (var name in new[] { "a", "b", "c", "d" })
            {
                Assert.True(File.Exists(Path.Combine(failed, "Export_order_" + name + ".csvError.txt")));
            }
            // A blank customer code makes DefineDocumentHeader return "17", which the error file
            // reports by name.
            Assert.Contains("Invalid customer account code", File.ReadAllText(Path.Combine(failed, "Export_order_a.csvError.txt")));
            Assert.True(File.Exists(Path.Combine(exports, "SuccessfulOrderImports", "Export_order_e.csv")));
            Assert.True(File.Exists(Path.Combine(exports, "SuccessfulOrderImports", "Export_order_f.csv")));
            // Every file is moved out, whether it failed or succeeded.
            Assert.Empty(Directory.GetFiles(exports));
        }

        [Fact]
        public void MoveFilesToRespectiveFoldersReplacesAFileLeftByAnEarlierRun()
        {
            var exports = NewExports();
            var success = Path.Combine(exports, "SuccessfulOrderImports");
            Directory.CreateDirectory(success);
            Write(success, "Export_order_1.csv", "old");
            Write(success, "Export_order_1.csvResults.txt", "old note");
            // The header is null and there are no lines; the move needs only the file location and
            // the import message.
            var order = new Order(null, new List<LineItem>(), Write(exports, "Export_order_1.csv", "new"));
            order.setImportMessage("new note");

            // true selects the success folder; the call must overwrite both the CSV and its
            // Results note rather than fail on existing files.
            Assert.True((bool)Call("MoveFilesToRespectiveFolders", order, true, exports, 2));
            Assert.Equal("new", File.ReadAllText(Path.Combine(success, "Export_order_1.csv")));
            Assert.Equal("new note", File.ReadAllText(Path.Combine(success, "Export_order_1.csvResults.txt")));
        }

        [Fact]
        public void GetErrorCodeNamesKnownCodesAndFallsBackForUnknownOnes()
        {
            // Codes in the table give their text; anything else, even a non-numeric code, gets the
            // fallback text instead of an exception.
            Assert.Equal("Invalid date", Call("getErrorCode", "12"));
            Assert.Equal("error code doesn't exist", Call("getErrorCode", "abc"));
        }
    }
}
