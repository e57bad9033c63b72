/*
 * Reads exported CSV documents from a configured folder and imports each one into accounting data
 * through PastelPartnerSDK, or stores the settings such a run needs. Main picks a verb, makes sure
 * that verb's success and failure folders exist, and calls ReadCSVFiles, which turns every
 * matching file into one Order: the header comes from the first data row and a line comes from
 * every row. Main then connects with ConnectToSDK and hands the list to ImporterEngine.
 * ImporterEngine sends each Order to the SDK as a pipe-delimited header and lines, then imports it
 * under a numeric document type. MoveFilesToRespectiveFolders then moves the source file into a
 * folder chosen by type and outcome, beside a text note. All verbs share the FileLocation,
 * SageDataFolderPath, SageLicenseNumber and SageAuthCode app settings, and the configure verb
 * writes them.
 */
using CsvHelper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

using PasSDK;

namespace CalriLor
{
    /// <summary>
    /// Holds every step as a static method with no fields, so values pass only through parameters,
    /// return values and the app settings.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Runs one verb per process start. The import verbs differ only in their folder names, the
        /// type word passed to ReadCSVFiles and the document type number passed to ImporterEngine:
        /// orders uses "orders" and 2, quotes uses "quotes" and 1, creditnotes uses "credits" and
        /// 4, and credittosupplier uses "credits" and 110. When no file matches, the SDK is never
        /// connected.
        /// </summary>
        static void Main(string[] args)
        {
            // No argument is read as an empty verb, which is not supported. The comparison is
            // case-insensitive and accepts the verb with or without a leading slash.
            args = args.Length > 0 ? args : new[] { "" };
            if (args[0].ToLower() == "orders" || args[0].ToLower() == "/orders")
            {
                // Both paths start from FileLocation\Exports and differ only in the subfolder
                // appended below. For example, a FileLocation of D:\Drop gives
                // D:\Drop\Exports\SuccessfulOrderImports and D:\Drop\Exports\FailedOrderImports.
                var successOrderDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                var failedOrderDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                successOrderDir = System.IO.Path.Combine(successOrderDir, "SuccessfulOrderImports");
                failedOrderDir = System.IO.Path.Combine(failedOrderDir, "FailedOrderImports");

                var successOrderExist = System.IO.Directory.Exists(successOrderDir);
                var failedOrderExist = System.IO.Directory.Exists(failedOrderDir);

                // The folders are created up front, so the later move into them has a target.
                // MoveFilesToRespectiveFolders also creates its own target when it is absent.
                if (!successOrderExist)
                {
                    System.IO.Directory.CreateDirectory(successOrderDir);
                }

                if (!failedOrderExist)
                {
                    System.IO.Directory.CreateDirectory(failedOrderDir);
                }

                // Files are read from the Exports folder itself and not from its subfolders, so a
                // file already moved into a result folder is not picked up again by the next run.
                var destOrders = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                var sageDataFolderPath = ConfigurationManager.AppSettings["SageDataFolderPath"];
                var sageLicenseNumber = ConfigurationManager.AppSettings["SageLicenseNumber"];
                var sageAuthCode = ConfigurationManager.AppSettings["SageAuthCode"];
                var type = "orders";


                // An empty list means no file matched the order pattern, and the branch then ends
                // without connecting.
                List<Order> orders = ReadCSVFiles(destOrders, type);

                if (orders.Count != 0)
                {
                    Console.WriteLine("Orders to be processed:" + orders.Count.ToString());
                    // ConnectToSDK ends the process itself when the data path cannot be set, so
                    // reaching the import means the connection reported success.
                    var sdk = ConnectToSDK(sageLicenseNumber, sageAuthCode, sageDataFolderPath);
                    var isAllOrdersImported = ImporterEngine(orders, sdk, destOrders, 2);
                    // Prints True or False. This flag is the outcome of the last order that
                    // ImporterEngine handled.
                    Console.WriteLine(isAllOrdersImported);
                }
            }
            else if (args[0].ToLower() == "quotes" || args[0].ToLower() == "/quotes")
            {
                // The quote folders follow the same layout as the order folders under Exports.
                var successQuoteDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                var failedQuoteDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                successQuoteDir = System.IO.Path.Combine(successQuoteDir, "SuccessfulQuoteImports");
                failedQuoteDir = System.IO.Path.Combine(failedQuoteDir, "FailedQuoteImports");

                var successQuoteExist = System.IO.Directory.Exists(successQuoteDir);
                var failedQuoteExist = System.IO.Directory.Exists(failedQuoteDir);

                if (!successQuoteExist)
                {
                    System.IO.Directory.CreateDirectory(successQuoteDir);
                }

                if (!failedQuoteExist)
                {
                    System.IO.Directory.CreateDirectory(failedQuoteDir);
                }

                var destQuotes = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                var sageDataFolderPath = ConfigurationManager.AppSettings["SageDataFolderPath"];
                var sageLicenseNumber = ConfigurationManager.AppSettings["SageLicenseNumber"];
                var sageAuthCode = ConfigurationManager.AppSettings["SageAuthCode"];
                var type = "quotes";

                List<Order> quotes = ReadCSVFiles(destQuotes, type);

                if (quotes.Count != 0)
                {
                    Console.WriteLine("Quotes to be processed:" + quotes.Count.ToString());
                    var sdk = ConnectToSDK(sageLicenseNumber, sageAuthCode, sageDataFolderPath);
                    // Document type 1 also selects the quote folders in
                    // MoveFilesToRespectiveFolders, so moved files land in the folders created
                    // above.
                    var isAllQuotesImported = ImporterEngine(quotes, sdk, destQuotes, 1);
                    Console.WriteLine(isAllQuotesImported);
                }
            }
            else if (args[0].ToLower() == "creditnotes" || args[0].ToLower() == "/creditnotes")
            {
                // Credit notes use their own pair of result folders under Exports.
                var successCreditNotesDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                var failedCreditNotesDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                successCreditNotesDir = System.IO.Path.Combine(successCreditNotesDir, "SuccessfulCreditNoteImports");
                failedCreditNotesDir = System.IO.Path.Combine(failedCreditNotesDir, "FailedCreditNoteImports");

                var successCreditNotesExist = System.IO.Directory.Exists(successCreditNotesDir);
                var failedCreditNotesExist = System.IO.Directory.Exists(failedCreditNotesDir);

                if (!successCreditNotesExist)
                {
                    System.IO.Directory.CreateDirectory(successCreditNotesDir);
                }

                if (!failedCreditNotesExist)
                {
                    System.IO.Directory.CreateDirectory(failedCreditNotesDir);
                }

                var destCreditNotes = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");

                var sageDataFolderPath = ConfigurationManager.AppSettings["SageDataFolderPath"];
                var sageLicenseNumber = ConfigurationManager.AppSettings["SageLicenseNumber"];
                var sageAuthCode = ConfigurationManager.AppSettings["SageAuthCode"];
                var type = "credits";

                // "credits" makes ReadCSVFiles match files named Export*credit* in the Exports
                // folder.
                List<Order> creditnotes = ReadCSVFiles(destCreditNotes, type);

                if (creditnotes.Count != 0)
                {
                    Console.WriteLine("Credits to be processed:" + creditnotes.Count.ToString());
                    var sdk = ConnectToSDK(sageLicenseNumber, sageAuthCode, sageDataFolderPath);
                    // Type 4 maps to the credit note folders created above.
                    var isAllCreditNotesImported = ImporterEngine(creditnotes, sdk, destCreditNotes, 4);
                    Console.WriteLine(isAllCreditNotesImported);
                }
            }
            else if (args[0].ToLower() == "credittosupplier" || args[0].ToLower() == "/credittosupplier")
            {
                // This verb prepares the same folder pair as the creditnotes verb.
                var successCredittoSupplierNotesDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                var failedCredittoSupplierNotesDir = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");
                successCredittoSupplierNotesDir = System.IO.Path.Combine(successCredittoSupplierNotesDir, "SuccessfulCreditNoteImports");
                failedCredittoSupplierNotesDir = System.IO.Path.Combine(failedCredittoSupplierNotesDir, "FailedCreditNoteImports");

                var successCreditNotesExist = System.IO.Directory.Exists(successCredittoSupplierNotesDir);
                var failedCreditNotesExist = System.IO.Directory.Exists(failedCredittoSupplierNotesDir);

                if (!successCreditNotesExist)
                {
                    System.IO.Directory.CreateDirectory(successCredittoSupplierNotesDir);
                }

                if (!failedCreditNotesExist)
                {
                    System.IO.Directory.CreateDirectory(failedCredittoSupplierNotesDir);
                }

                var destCredittoSupplierNotes = System.IO.Path.Combine(ConfigurationManager.AppSettings["FileLocation"], "Exports");

                var sageDataFolderPath = ConfigurationManager.AppSettings["SageDataFolderPath"];
                var sageLicenseNumber = ConfigurationManager.AppSettings["SageLicenseNumber"];
                var sageAuthCode = ConfigurationManager.AppSettings["SageAuthCode"];
                var type = "credits";

                // This verb reads the same Export*credit* files as creditnotes, so both verbs see
                // the same input.
                List<Order> creditnotes = ReadCSVFiles(destCredittoSupplierNotes, type);

                if (creditnotes.Count != 0)
                {
                    Console.WriteLine("Credits to be processed:" + creditnotes.Count.ToString());
                    var sdk = ConnectToSDK(sageLicenseNumber, sageAuthCode, sageDataFolderPath);
                    // Type 110 has no folder branch of its own in MoveFilesToRespectiveFolders.
                    // Files from this verb are therefore moved to SuccessUnknownImports or
                    // FailedUnknownImports under Exports, not into the credit note folders created
                    // above.
                    var isAllCreditNotesImported = ImporterEngine(creditnotes, sdk, destCredittoSupplierNotes, 110);
                    Console.WriteLine(isAllCreditNotesImported);
                }
            }
            else if (args[0].ToLower() == "configure" || args[0].ToLower() == "/configure")
            {
                // Prompts for the four settings and saves them. No import runs in this branch.
                ConfigureProject();
            }
            else
            {
                // Reached for any other word, including the empty verb given when no argument is
                // passed.
                Console.WriteLine("Argument not supported");
            }
        }

        /// <summary>
        /// Creates the SDK object, applies the license pair, then points it at the company data
        /// folder. The method returns only after SetDataPath has answered "0". Any other reply, or
        /// an exception while checking it, ends the process through Environment.Exit(0).
        /// </summary>
        static PastelPartnerSDK ConnectToSDK(string license, string authcode, string path)
        {

            var pastelSDK = new PastelPartnerSDK();

            // SetLicense takes both values by ref, so anything it writes back lands in these
            // locals and is not read again.
            var licNumber = license;
            var authCode = authcode;
            string retval = null;

            pastelSDK.SetLicense(ref licNumber, ref authCode);
            Console.WriteLine("License return string:" + pastelSDK.ToString());

            Console.WriteLine(path);

            // The data path reply is the only connection result this method checks.
            retval = pastelSDK.SetDataPath(path);

            Console.WriteLine("Data path set return string:" + retval);

            try
            {
                // A null reply makes Equals throw, and the catch below turns that into the same
                // exit as a non-zero reply.
                if (retval.Equals("0"))
                {
                    Console.WriteLine("Connected!");
                }
                else
                {
                    Console.WriteLine("Connection unsuccessful!");
                    Console.WriteLine(retval);
                    Environment.Exit(0);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Connection unsuccessful! Please ensure that you have the correct SageLicenseNumber (to be obtained from Sage free of charge), SageAuthCode and SageDataFolderPath (usually \"C:\\Pastel19\\_Demo\") path configured\n\n", e.ToString());
                Console.WriteLine("Also make sure that the Sage Pastel Accounting Software Developers Kit is installed on this computer. This can be downloaded on https://pastelupdate.sagesouthafrica.co.za/#download/ (Additional Downloads tab)");
                Environment.Exit(0);
            }

            return pastelSDK;

        }

        /// <summary>
        /// Reads four values from the console in a fixed order and writes them into the
        /// executable's own config file. Each value is stored exactly as typed, an empty line
        /// included, and an existing key is overwritten.
        /// </summary>
        static void ConfigureProject()
        {

            Console.WriteLine("Please enter your Sage data folder path (e.g. C:\\Pastel19\\COMPANYNAME): ");
            var sageDataFolder = Console.ReadLine();

            Console.WriteLine("Please enter the file dump location (e.g. C:\\Users\\Administrator\\Documents\\Telrenix\\Integration\\ERP): ");
            var fileLocation = Console.ReadLine();

            Console.WriteLine("Please enter the Telrenix SDK License number (e.g. DK191110583): ");
            var sageLicenseNumber = Console.ReadLine();

            Console.WriteLine("Please enter the Telrenix Sage Authorisation Code (e.g. 2134289): ");
            var sageAuthorisationCode = Console.ReadLine();

            // ConfigurationUserLevel.None opens the application config beside the executable
            // rather than a per-user file.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection confCollection = config.AppSettings.Settings;

            AddOrUpdateAppSettings(confCollection, "SageDataFolderPath", sageDataFolder);
            AddOrUpdateAppSettings(confCollection, "FileLocation", fileLocation);
            AddOrUpdateAppSettings(confCollection, "SageAuthCode", sageAuthorisationCode);
            AddOrUpdateAppSettings(confCollection, "SageLicenseNumber", sageLicenseNumber);

            // Modified mode writes only the entries that changed. RefreshSection drops the cached
            // appSettings so that later reads in this process see the new values.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(config.AppSettings.SectionInformation.Name);

        }

        /// <summary>
        /// Imports each Order in list order and moves its file straight after, so files handled
        /// before a crash are already sorted. For each order it defines the header, then each line
        /// in file order, then calls ImportDocument with docType and an optional user ID, and reads
        /// a status and a document number from the reply. An exception inside one order is caught,
        /// recorded on that order, and its file is moved to the failure folder, so the remaining
        /// files are still processed. Inside the loop, an unsupported docType ends the whole
        /// process.
        /// </summary>
        static bool ImporterEngine(List<Order> orders, PastelPartnerSDK SDK, string fileHomeLoc, int docType)
        {

            // The document files are opened once for the whole batch, before any header is
            // defined.
            SDK.OpenDocumentFiles();
            var failureReasons = new List<string>();
            // The flag is rewritten for every order, so the move below uses that order's own
            // outcome. After the loop it holds the outcome of the last order handled, and it stays
            // true for an empty list.
            var allOrderProcessed = true;
            foreach (Order order in orders) {
                try
                {

                    var docHeader = order.getDocumentHeader();
                    var lineItems = order.getLineItems();
                    // Header responses are only printed. A failed header does not stop the lines
                    // or the import from being attempted.
                    string[] headerResponse = defineDocumentHeader(SDK, docHeader.getDocumentNumber(), docHeader.getDeleted(), docHeader.getPrinted(), docHeader.getCustomerCode(), docHeader.getDate(), docHeader.getOrderNumber(), docHeader.getInclusiveStatus(), docHeader.getDiscount(), docHeader.getInvoiceMessage1(), docHeader.getInvoiceMessage2(), docHeader.getInvoiceMessage3(), docHeader.getDeliveryAddressLine1(), docHeader.getDeliveryAddressLine2(), docHeader.getDeliveryAddressLine3(), docHeader.getDeliveryAddressLine4(), docHeader.getDeliveryAddressLine5(), docHeader.getSalesmanCode(), docHeader.getSettlementCode(), docHeader.getJobCode(), docHeader.getClosingDate(), docHeader.getTelephone(), docHeader.getContactName(), docHeader.getFax(), docHeader.getExchangeRate(), docHeader.getDescription(), docHeader.getExemptRef(), docHeader.getOptionalAddressLine1(), docHeader.getOptionalAddressLine2(), docHeader.getOptionalAddressLine3(), docHeader.getOptionalAddressLine4(), docHeader.getOptionalAddressLine5(), docHeader.getShipOrDeliver(), docHeader.getFreight(), docHeader.getOnHoldStatus());
                    for (int i=0; i < headerResponse.Count(); i++)
                    {
                        Console.WriteLine("Document header response " + i.ToString() + ":" + headerResponse[i]);
                    }

                    //add stockitems to the file
                    foreach (LineItem currLineItem in lineItems)
                    {
                        // Line responses are printed in the same way, so an error on one line does
                        // not skip the import.
                        string[] lineResponse = defineDocumentLine(SDK, currLineItem.getCostPrice(), currLineItem.getQuantity(), currLineItem.getUnitPriceExclusive(), currLineItem.getUnitPriceInclusive(), currLineItem.getUnitName(), currLineItem.getTaxType(), currLineItem.getDiscountType(), currLineItem.getDiscountPercentage(), currLineItem.getProductCode(), currLineItem.getProductName(), currLineItem.getLineType(),currLineItem.getMultistoreCode(), currLineItem.getCostCode());
                        for (int i = 0; i < lineResponse.Count(); i++)
                        {
                            Console.WriteLine("Document line response " + i.ToString() + ":" + lineResponse[i]);
                        }
                    }


                    // Each supported branch below overwrites this initial text before it is used.
                    string retval = "Order Posting Unsuccessful";
                    // Each supported type takes the same path: a non-empty User ID value is parsed
                    // to a short and passed as the user, otherwise 0 is passed. Int16.Parse throws
                    // on text such as "abc" or on values above 32767, and the catch below then
                    // records the order as failed.
                    if (docType == 1)
                    {

                        if (docHeader.getUserID() != "")
                        {

                            short userID = Int16.Parse(docHeader.getUserID());
                            Console.WriteLine("Using user with ID" + userID.ToString() + "to import document");
                            retval = SDK.ImportDocument(1, userID);
                        }
                        else
                        {
                            retval = SDK.ImportDocument(1, 0);
                        }
                    }
                    else if (docType == 2)
                    {
                        if (docHeader.getUserID() != "")
                        {
                            short userID = Int16.Parse(docHeader.getUserID());
                            // The same user rule applies here as for type 1; only the log text
                            // differs.
                            Console.WriteLine("Using user with ID {0} to import document", userID);
                            retval = SDK.ImportDocument(2, userID);
                        }
                        else
                        {
                            Console.WriteLine("Not using a spesific user to do import");
                            retval = SDK.ImportDocument(2, 0);
                        }
                    }
                    else if (docType == 3)
                    {
                        if (docHeader.getUserID() != "")
                        {

                            short userID = Int16.Parse(docHeader.getUserID());
                            Console.WriteLine("Using user with ID" + userID.ToString() + "to import document");
                            retval = SDK.ImportDocument(3, userID);
                        }
                        else
                        {
                            retval = SDK.ImportDocument(3, 0);
                        }

                    }
                    else if (docType == 4)
                    {
                        if (docHeader.getUserID() != "")
                        {

                            short userID = Int16.Parse(docHeader.getUserID());
                            Console.WriteLine("Using user with ID" + userID.ToString() + "to import document");
                            retval = SDK.ImportDocument(4, userID);
                        }
                        else
                        {
                            retval = SDK.ImportDocument(4, 0);
                        }

                    }
                    else if (docType == 110)
                    {
                        if (docHeader.getUserID() != "")
                        {

                            short userID = Int16.Parse(docHeader.getUserID());
                            Console.WriteLine("Using user with ID" + userID.ToString() + "to import document");
                            retval = SDK.ImportDocument(110, userID);
                        }
                        else
                        {
                            retval = SDK.ImportDocument(110, 0);
                        }

                    }

                    else
                    {
                        Console.WriteLine("Doc type not spesified exiting");
                        // Any other type ends the process at once, and files not yet handled stay
                        // where they are.
                        Environment.Exit(0);
                    }



                    
                    Console.WriteLine(retval);

                    // The reply is split as status|document number. For example, "0|12345" gives
                    // status "0" and number "12345". A reply without '|' throws here, and the
                    // catch below treats the order as failed.
                    var sageDocNumber = retval.Split('|')[1];
                    retval = retval.Split('|')[0];

                    var responseMessage = "";

                    // Any status other than "0" is looked up in getErrorCode's table. For example,
                    // "17" becomes "Invalid customer account code : " followed by the returned
                    // number.
                    if (!retval.Equals("0"))
                    {
                        responseMessage = getErrorCode(retval) + " : " + sageDocNumber;
                        Console.WriteLine(responseMessage);
                        allOrderProcessed = false;
                        failureReasons.Add("This document failed to import " + order.getDocumentHeader().getOrderNumber() + ":" + responseMessage);
                    }
                    else
                    {
                        responseMessage = "Successfully imported document: " + order.getDocumentHeader().getOrderNumber() + ". The new document number on the ERP is: " + sageDocNumber;
                        allOrderProcessed = true;
                    }

                    // The message is stored on the order because MoveFilesToRespectiveFolders
                    // reads it back to write the note file.
                    order.setImportMessage(responseMessage);

                    // The move runs for successes and failures alike; only the destination folder
                    // differs.
                    bool moveStatus = MoveFilesToRespectiveFolders(order, allOrderProcessed, fileHomeLoc, docType);
                    Console.WriteLine("Moving status: " + moveStatus.ToString());

                    //move the order file to the correct location success or failed Imports

                }
                catch (Exception e)
                {
                    // The exception text, stack trace included, becomes the note written beside
                    // the failed file.
                    order.setImportMessage("This order failed:  " + e);
                    allOrderProcessed = false;
                    bool moveStatus = MoveFilesToRespectiveFolders(order, allOrderProcessed, fileHomeLoc, docType);


                    Console.WriteLine("Moving status: " + moveStatus.ToString());

                    //move the order file to the correct location success or failed Imports
                    // and also generate the error file
                }

            }

            return allOrderProcessed;

        }

        /// <summary>
        /// Moves the order's source file into a folder chosen by docType and importStatus under
        /// fileHomeLoc, replacing any file of the same name, then writes the order's import message
        /// into a note beside it. Returns false if any step throws. If the move succeeds but
        /// writing the note fails, the file has already moved even though false is returned.
        /// </summary>
        static bool MoveFilesToRespectiveFolders(Order order, bool importStatus, string fileHomeLoc, int docType)
        {
            bool status = true;
            var currFileLocation = order.getOrderFileLocation();
            var reasonText = order.getImportMessage();

            string destFolder;

            // Types 1 to 5 have named folder pairs. Every other value, 110 included, falls to the
            // Unknown pair at the end.
            if (docType == 1)
            {
                if (importStatus)
                {
                    destFolder = "SuccessfulQuoteImports";
                }
                else
                {
                    destFolder = "FailedQuoteImports";
                }
            }
            else if (docType == 2)
            {
                if (importStatus)
                {
                    destFolder = "SuccessfulOrderImports";
                }
                else
                {
                    destFolder = "FailedOrderImports";
                }
            }
            else if (docType == 3)
            {
                if (importStatus)
                {
                    destFolder = "SuccessfulInvoicesImports";
                }
                else
                {
                    destFolder = "FailedInvoicesImports";
                }
            }
            else if (docType == 4)
            {
                if (importStatus)
                {
                    destFolder = "SuccessfulCreditNoteImports";
                }
                else
                {
                    destFolder = "FailedCreditNoteImports";
                }
            }
            else if (docType == 5)
            {
                if (importStatus)
                {
                    destFolder = "SuccessfulDebitNoteImports";
                }
                else
                {
                    destFolder = "FailedDebitNoteImports";
                }
            }

            else
            {
                if (importStatus)
                {
                    destFolder = "SuccessUnknownImports";
                }
                else
                {
                    destFolder = "FailedUnknownImports";
                }
            }


            string fileName = "";
            string reasonDesc;
            FileInfo file = null;
            try
            {
                // Only the file name is kept, so the file lands directly in the result folder
                // whatever its source folder was.
                file = new FileInfo(currFileLocation);
                fileName = file.Name;

                destFolder = System.IO.Path.Combine(fileHomeLoc, destFolder);

                // The folder is created here as well, because Main creates folders only for
                // orders, quotes and credit notes. Types 3, 5 and the Unknown pair depend on this
                // step.
                var destDirectory = Directory.Exists(destFolder);

                if (!destDirectory)
                {
                    System.IO.Directory.CreateDirectory(destFolder);
                }
                // From here destFolder holds the full target file path, not the folder.
                destFolder = System.IO.Path.Combine(destFolder, fileName);

                // The note's name is the moved file's name with a suffix appended. For example,
                // ExportOrder7.csv in a failure folder gets ExportOrder7.csvError.txt, and in a
                // success folder ExportOrder7.csvResults.txt.
                if (!importStatus)
                {
                    reasonDesc = destFolder + "Error.txt";
                }
                else
                {
                    reasonDesc = destFolder + "Results.txt";
                }
                // File.Move does not overwrite, so an earlier file of the same name is deleted
                // first. A rerun of the same export file therefore replaces the previous copy.
                if (File.Exists(destFolder))
                {
                    File.Delete(destFolder);
                    System.IO.File.Move(currFileLocation, destFolder);
                }
                else
                {
                    System.IO.File.Move(currFileLocation, destFolder);
                }



                Console.WriteLine(currFileLocation + " Successfully moved to " + destFolder);
                // WriteAllText replaces any earlier note of the same name.
                System.IO.File.WriteAllText(reasonDesc, reasonText);
                status = true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Having problem and moving a file " + currFileLocation + " to destination folder " + destFolder);
                Console.WriteLine(e);
                // A failed move leaves the source in Exports, so the next run picks the file up
                // again.
                status = false;
            }

            return status;

        }

        /// <summary>
        /// The collection's indexer returns null for an absent key, which decides between Add and
        /// setting Value. Only ConfigurationErrorsException is caught and reported as false; other
        /// exceptions reach the caller.
        /// </summary>
        public static bool AddOrUpdateAppSettings(KeyValueConfigurationCollection settings, string key, string value)
        {
            try
            {
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }

                return true;
            }
            catch (ConfigurationErrorsException)
            {
                Console.WriteLine("Error writing app settings");
                return false;
            }
        }





        /// <summary>
        /// Turns each matching file in dirLocation into one Order. The first record is taken as the
        /// column header, header fields come from the first data row only, and every data row, the
        /// first one included, becomes a LineItem. Columns are found by exact name, and an absent
        /// optional column leaves its default in place.
        /// </summary>
        static List<Order> ReadCSVFiles(string dirLocation, string type)
        {

            var orderList = new List<Order>();
            // The order pattern is the default. The words "invoices", "credits" and "quotes", in
            // any letter case, replace it; any other word, such as "orders", keeps it.
            // Directory.GetFiles searches only the top folder.
            string[] fileLocation = Directory.GetFiles(dirLocation, "Export*order*");

            if (type.ToLower().Equals("invoices"))
            {
                fileLocation = Directory.GetFiles(dirLocation, "Export*invoice*");
                type = "3";
            }
            else if (type.ToLower().Equals("credits"))
            {
                fileLocation = Directory.GetFiles(dirLocation, "Export*credit*");
                type = "4";
            }
            else if (type.ToLower().Equals("quotes"))
            {
                fileLocation = Directory.GetFiles(dirLocation, "Export*quote*");
                type = "1";
            }
            else
            {
                type = "2";
            }


            foreach (var currFileLocation in fileLocation)
            {
             
                var hasMissingColumn = false;
                var missingColumnMessage = "";

                // uses CSV helper to avoid parsing the header by hand
                var fileContents = new StreamReader(currFileLocation);

                // Disposing the CsvReader at the end of this block ends reading for this file
                // before the next file starts.
                using (var csv = new CsvReader(fileContents))
                {
                    // Fields are split on commas. CsvHelper keeps a comma inside a quoted value as
                    // part of the field.
                    csv.Configuration.Delimiter = ",";

                    // rowNum counts the data rows after the header row. A value of 0 marks the row
                    // that also supplies the document header.
                    var rowNum = 0;



                    // These defaults reach the Document when their column is absent: onHoldStatus,
                    // printed and deleted start as "N", settlementCode as "00", exchangeRate as
                    // "1", and OrderDate as a single space.
                    string documentNumber = "";
                    string customerID = "";
                    string taxInclusive = "";
                    string onHoldStatus = "N";
                    string OrderDate = " ";
                    string orderId = "";
                    string discount = "";
                    string invoiceMessage1 = "";
                    string invoiceMessage2 = "";
                    string invoiceMessage3 = "";
                    string delAddr1 = "";
                    string delAddr2 = "";
                    string delAddr3 = "";
                    string delAddr4 = "";
                    string delAddr5 = "";
                    string userName = "";
                    string settlementCode = "00";
                    string JobCode = "";
                    string telephone = "";
                    string contactName = "";
                    string fax = "";
                    string exchangeRate = "1";
                    string closingDate = "";
                    string Description = "";
                    string userID = "";
                    string optionalAddressLine1 = "";
                    string optionalAddressLine2 = "";
                    string optionalAddressLine3 = "";
                    string optionalAddressLine4 = "";
                    string optionalAddressLine5 = "";
                    string exemptRef = "";
                    string Freight = "";
                    string Reference = "";
                    string printed = "N";
                    string deleted = "N";
                    string ShipOrDeliver = "";

                    // Both belong to the current file only: one header and that file's lines.
                    var lineItems = new List<LineItem>();
                    Document documentHeader = null;

                    Console.WriteLine("We're about to read the csv");

                    // The first record is read as the header row. For an empty file neither read
                    // succeeds, and the file still yields an Order with a null header and no
                    // lines.
                    if (csv.Read())
                    {
                        csv.ReadHeader();
                    }
                    while (csv.Read())
                    {

                        // Only the first data row fills the header, so header values in later rows
                        // are ignored.
                        if (rowNum == 0)
                        {

                            // The document number is sent empty in every header this method
                            // builds.
                            documentNumber = "";

                            //customerCode

                            if (CSVContainHeader(csv, "Customer ID"))
                            {
                                customerID = GetFieldValueFromCSV(csv, "Customer ID");
                            }

                            // Customer code wins when both columns exist. Without either,
                            // reading of this file stops, and the Order is added with a null
                            // header.
                            if (CSVContainHeader(csv, "Customer code"))
                            {
                                customerID = GetFieldValueFromCSV(csv, "Customer code");
                            }
                            else if (!CSVContainHeader(csv, "Customer ID"))
                            {
                                missingColumnMessage = "The columns CustomerID or CustomerCode must be present in the file";
                                hasMissingColumn = true;
                                break;
                            }

                            // From here on, an absent column only sets missingColumnMessage.
                            // Reading goes on and the field keeps its default, so a file without a
                            // Date column sends a single space as the date.
                            if (CSVContainHeader(csv, "Date"))
                            {
                                OrderDate = GetFieldValueFromCSV(csv, "Date");
                            }
                            else
                            {
                                missingColumnMessage = "The date colum doesn't exist in the file";
                            }

                            // The ID column supplies the value the rest of the program treats as
                            // the order number, both in the header and in the import messages.
                            if (CSVContainHeader(csv, "ID"))
                            {
                                orderId = GetFieldValueFromCSV(csv, "ID");
                            }
                            else
                            {
                                missingColumnMessage = "The Order Number column doesn't exist in the file";
                            }

                            if (CSVContainHeader(csv, "Prices include tax"))
                            {
                                taxInclusive = GetFieldValueFromCSV(csv, "Prices include tax");
                                // Only "false", in any letter case, gives "N". Every other value,
                                // including "0", "no" or an empty cell, gives "Y". The result also
                                // decides which price field each line fills.
                                if (taxInclusive.ToLower().Equals("false"))
                                {
                                    taxInclusive = "N";
                                    Console.WriteLine("The value is string");
                                }
                                else
                                {
                                    taxInclusive = "Y";
                                    Console.WriteLine("The value is bool");
                                }
                            }
                            else
                            {
                                missingColumnMessage = "The Tax column doesn't exist in the file";
                            }

                            if (CSVContainHeader(csv, "Discount"))
                            {
                                discount = GetFieldValueFromCSV(csv, "Discount");
                            }
                            else
                            {
                                missingColumnMessage = "The Discount column doesn't exist in the file";
                            }

                            // The User column fills the userName slot of the Document, while User
                            // ID below is the value ImporterEngine parses for ImportDocument.
                            if (CSVContainHeader(csv, "User"))
                            {
                                userName = GetFieldValueFromCSV(csv, "User");
                            }
                            else
                            {
                                missingColumnMessage = "The User column doesn't exist in the file";
                            }

                            if (CSVContainHeader(csv, "User ID"))
                            {
                                userID = GetFieldValueFromCSV(csv, "User ID");
                            }
                            else
                            {
                                missingColumnMessage = "The User ID doesn't exist in the file";

                            }

                            if (CSVContainHeader(csv, "Closing Date"))
                            {
                                closingDate = GetFieldValueFromCSV(csv, "Closing Date");
                            }

                            // When both Closing Date and Delivery Date exist, Delivery Date wins
                            // because it is read second.
                            if (CSVContainHeader(csv, "Delivery Date"))
                            {
                                closingDate = GetFieldValueFromCSV(csv, "Delivery Date");
                            }

                            if (CSVContainHeader(csv, "Telephone"))
                            {
                                telephone = GetFieldValueFromCSV(csv, "Telephone");
                            }

                            if (CSVContainHeader(csv, "Contact Name"))
                            {
                                contactName = GetFieldValueFromCSV(csv, "Contact Name");
                            }

                            if (CSVContainHeader(csv, "Fax"))
                            {
                                fax = GetFieldValueFromCSV(csv, "Fax");
                            }

                            if (CSVContainHeader(csv, "Exchange Rate"))
                            {
                                exchangeRate = GetFieldValueFromCSV(csv, "Exchange Rate");
                            }

                            if (CSVContainHeader(csv, "Comment"))
                            {
                                Description = GetFieldValueFromCSV(csv, "Comment");
                            }

                            if (CSVContainHeader(csv, "Reference"))
                            {
                                Reference = GetFieldValueFromCSV(csv, "Reference");
                            }

                            // Settlement Code, read further down, overrides Terms when both
                            // columns exist.
                            if (CSVContainHeader(csv, "Terms"))
                            {
                                settlementCode = GetFieldValueFromCSV(csv, "Terms");
                            }

                            if (CSVContainHeader(csv, "Deleted"))
                            {
                                deleted = GetFieldValueFromCSV(csv, "Deleted");
                            }

                            if (CSVContainHeader(csv, "Printed"))
                            {
                                printed = GetFieldValueFromCSV(csv, "Printed");
                            }

                            if (CSVContainHeader(csv, "Job Code"))
                            {
                                JobCode = GetFieldValueFromCSV(csv, "Job Code");
                            }

                            if (CSVContainHeader(csv, "Settlement Code"))
                            {
                                settlementCode = GetFieldValueFromCSV(csv, "Settlement Code");
                            }

                            // Description overrides Comment when both columns exist, because it is
                            // read later.
                            if (CSVContainHeader(csv, "Description"))
                            {
                                Description = GetFieldValueFromCSV(csv, "Description");
                            }

                            if (CSVContainHeader(csv, "ExemptRef"))
                            {
                                exemptRef = GetFieldValueFromCSV(csv, "ExemptRef");
                                Console.WriteLine(exemptRef);
                            }

                            if (CSVContainHeader(csv, "ShipOrDeliver"))
                            {
                                ShipOrDeliver = GetFieldValueFromCSV(csv, "ShipOrDeliver");
                            }

                            if (CSVContainHeader(csv, "Freight"))
                            {
                                Freight = GetFieldValueFromCSV(csv, "Freight");
                            }

                            // OnHold replaces the "N" default with the cell text as it stands.
                            if (CSVContainHeader(csv, "OnHold"))
                            {
                                onHoldStatus = GetFieldValueFromCSV(csv, "OnHold");
                            }

                            if (CSVContainHeader(csv, "Invoice Message 1"))
                            {
                                invoiceMessage1 = GetFieldValueFromCSV(csv, "Invoice Message 1");
                            }
                            if (CSVContainHeader(csv, "Invoice Message 2"))
                            {
                                invoiceMessage2 = GetFieldValueFromCSV(csv, "Invoice Message 2");
                            }
                            if (CSVContainHeader(csv, "Invoice Message 3"))
                            {
                                invoiceMessage3 = GetFieldValueFromCSV(csv, "Invoice Message 3");
                            }

                            //fill this should it exist
                            if (CSVContainHeader(csv, "Delivery Address Line 1"))
                            {
                                // Each address line is read on its own, so a file may carry any
                                // subset of the five lines.
                                delAddr1 = GetFieldValueFromCSV(csv, "Delivery Address Line 1");
                            }

                            if (CSVContainHeader(csv, "Delivery Address Line 2"))
                            {
                                delAddr2 = GetFieldValueFromCSV(csv, "Delivery Address Line 2");
                            }

                            if (CSVContainHeader(csv, "Delivery Address Line 3"))
                            {
                                delAddr3 = GetFieldValueFromCSV(csv, "Delivery Address Line 3");
                            }

                            if (CSVContainHeader(csv, "Delivery Address Line 4"))
                            {
                                delAddr4 = GetFieldValueFromCSV(csv, "Delivery Address Line 4");
                            }

                            if (CSVContainHeader(csv, "Delivery Address Line 5"))
                            {
                                delAddr5 = GetFieldValueFromCSV(csv, "Delivery Address Line 5");
                            }

                            if (CSVContainHeader(csv, "Optional Address Line 1"))
                            {
                                optionalAddressLine1 = GetFieldValueFromCSV(csv, "Optional Address Line 1");
                            }

                            if (CSVContainHeader(csv, "Optional Address Line 2"))
                            {
                                optionalAddressLine2 = GetFieldValueFromCSV(csv, "Optional Address Line 2");
                            }

                            if (CSVContainHeader(csv, "Optional Address Line 3"))
                            {
                                optionalAddressLine3 = GetFieldValueFromCSV(csv, "Optional Address Line 3");
                            }

                            if (CSVContainHeader(csv, "Optional Address Line 4"))
                            {
                                optionalAddressLine4 = GetFieldValueFromCSV(csv, "Optional Address Line 4");
                            }

                            if (CSVContainHeader(csv, "Optional Address Line 5"))
                            {
                                optionalAddressLine5 = GetFieldValueFromCSV(csv, "Optional Address Line 5");
                            }


                            // The arguments are positional strings, so swapping two of them would
                            // still compile but would carry the values into the wrong fields of
                            // the header.
                            documentHeader = new Document(documentNumber, deleted, printed, customerID, OrderDate, orderId, userID, taxInclusive, discount, invoiceMessage1, invoiceMessage2, invoiceMessage3, delAddr1, delAddr2, delAddr3, delAddr4, delAddr5, userName, settlementCode, JobCode, closingDate, telephone, contactName, fax, exchangeRate, Description, exemptRef, optionalAddressLine1, optionalAddressLine2, optionalAddressLine3, optionalAddressLine4, optionalAddressLine5, ShipOrDeliver, Freight, onHoldStatus);

                        }
                        // rowNum is never negative, so this block runs for every data row. The
                        // first row therefore becomes a line as well as the source of the header.
                        if (rowNum >= 0)
                        { 
                        var txtCostPrice = "";
                        string itemQty = "";
                        var txtExPrice = "";
                        string txtIncPrice = "";
                        string txtUnit = "";
                        // Line defaults: tax type "00", discount type "0" and line type "4" are
                        // sent when their columns are absent.
                        string taxType = "00";
                        string discountType = "0";
                        string txtDiscount = "";
                        var txtItemCode = ""; //stock code
                        var txtItemName = ""; //stock name
                        string lineType = "4";
                        string multistore = "";
                        string costCode = "";

                        // An absent Product code, Product name or Quantity column leaves the field
                        // empty and reading continues.
                        if (CSVContainHeader(csv, "Product code"))
                        {
                            txtItemCode = GetFieldValueFromCSV(csv, "Product code");
                        }
                        else
                        {
                            missingColumnMessage = "The Product code column doesn't exist in the file";
                        }

                        if (CSVContainHeader(csv, "Product name"))
                        {
                            txtItemName = GetFieldValueFromCSV(csv, "Product name");
                        }
                        else
                        {
                            missingColumnMessage = "The Product name column doesn't exist in the file";
                        }
                        if (CSVContainHeader(csv, "Quantity"))
                        {
                            itemQty = GetFieldValueFromCSV(csv, "Quantity");
                        }
                        else
                        {
                            missingColumnMessage = "The Quantity column doesn't exist in the file";
                        }

                        if (CSVContainHeader(csv, "Cost Price"))
                        {
                            txtCostPrice = GetFieldValueFromCSV(csv, "Cost Price");
                        }

                        if (CSVContainHeader(csv, "Unit name"))
                        {
                            txtUnit = GetFieldValueFromCSV(csv, "Unit name");
                        }

                        if (CSVContainHeader(csv, "Line Discount"))
                        {
                            txtDiscount = GetFieldValueFromCSV(csv, "Line Discount");

                            // Only the exact text "0.00" counts as no discount; "0" or "0.0" gives
                            // discount type "3". A Discount Type column read further down
                            // overrides either result.
                            if (txtDiscount.Equals("0.00"))
                            {
                                discountType = "0";
                            }
                            else
                            {
                                discountType = "3";
                            }
                        }

                        // The Warehouse column supplies the multistore code sent with the line.
                        if (CSVContainHeader(csv, "Warehouse"))
                        {
                            multistore = GetFieldValueFromCSV(csv, "Warehouse");
                        }

                        if (CSVContainHeader(csv, "Tax Type"))
                        {
                            taxType = GetFieldValueFromCSV(csv, "Tax Type");
                        }

                        if (CSVContainHeader(csv, "Cost Code"))
                        {
                            costCode = GetFieldValueFromCSV(csv, "Cost Code");
                        }

                        // Unit price can either be inclusive or exclusive of tax so check the tax inclusive field
                        if (CSVContainHeader(csv, "Unit price"))
                        {
                            // With no Unit price column, both price fields stay empty.
                            var unitPrice = GetFieldValueFromCSV(csv, "Unit price");

                            // The header's tax flag decides which price field receives the
                            // unit price. Only "Y" fills the inclusive field, and the other field
                            // is sent empty. Without a Prices include tax column the flag is "",
                            // so the price is exclusive.
                            if (taxInclusive.Equals("Y"))
                            {
                                txtIncPrice = unitPrice;
                                txtExPrice = "";
                            }
                            else
                            {
                                txtIncPrice = "";
                                txtExPrice = unitPrice;
                            }
                        }

      

                        // Because it is read after Line Discount, an explicit Discount Type value
                        // replaces the type derived from the discount text.
                        if(CSVContainHeader(csv, "Discount Type"))
                        {
                            discountType = GetFieldValueFromCSV(csv, "Discount Type");
                        }

                        if (CSVContainHeader(csv, "Line Type"))
                        {
                            lineType = GetFieldValueFromCSV(csv, "Line Type");
                        }
                        // The argument order follows the LineItem constructor, and ImporterEngine
                        // reads the same values back through its getters.
                        var currLineItem = new LineItem(txtCostPrice, itemQty, txtExPrice, txtIncPrice, txtUnit, taxType, discountType, txtDiscount, txtItemCode, txtItemName, lineType, multistore, costCode);
                        lineItems.Add(currLineItem);
                            }

                        rowNum++;
                    }

                    // One Order per file keeps the source path, which MoveFilesToRespectiveFolders
                    // later uses to move the file.
                    var currOrder = new Order(documentHeader, lineItems, currFileLocation);
                    orderList.Add(currOrder);

                }
            }
            return orderList;
        }



        /// <summary>
        /// Joins the 34 header values into one pipe-delimited string, in the fixed order the SDK
        /// reads them by position, and sends it with DefineDocumentHeader. Returns the raw reply
        /// paired with its looked-up text. A '|' inside any value shifts every later field by one
        /// position.
        /// </summary>
        static string[] defineDocumentHeader(PastelPartnerSDK SDK, string documentNumber, string deleted, string printed, string customerCode, string date, string orderNumber, string inclusiveStatus, string discount, string invoiceMessage1, string invoiceMessage2, string invoiceMessage3, string deliveryAddressLine1, string deliveryAddressLine2, string deliveryAddressLine3, string deliveryAddressLine4, string deliveryAddressLine5, string salesmanCode, string settlementCode, string jobCode, string closingDate, string telephone, string contactName, string fax, string exchangeRate, string description, string exemptRef, string optionalAddressLine1, string optionalAddressLine2, string optionalAddressLine3, string optionalAddressLine4, string optionalAddressLine5, string shipOrDeliver, string freight , string onHold)
        {
            var header = documentNumber + "|" + deleted + "|" + printed + "|" + customerCode + "|" + date + "|" + orderNumber + "|" + inclusiveStatus + "|" + discount + "|" + invoiceMessage1 + "|" + invoiceMessage2 + "|" + invoiceMessage3 + "|" + deliveryAddressLine1 + "|" + deliveryAddressLine2 + "|" + deliveryAddressLine3 + "|" + deliveryAddressLine4 + "|" + deliveryAddressLine5 + "|" + salesmanCode + "|" + settlementCode + "|" + jobCode + "|" + closingDate + "|" + telephone + "|" + contactName + "|" + fax + "|" + exchangeRate + "|" + description + "|"  + exemptRef + "|"+ optionalAddressLine1 + "|" + optionalAddressLine2 + "|" + optionalAddressLine3 + "|" + optionalAddressLine4 + "|" + optionalAddressLine5 + "|" + shipOrDeliver + "|" + freight + "|" + onHold;
            Console.WriteLine("Adding header:");
            Console.WriteLine(header);

            var headerOutput = SDK.DefineDocumentHeader(header, false);

            // The whole reply is used as the lookup key. Only a reply that exactly equals a listed
            // code, such as "0", gets its text; anything else yields "error code doesn't exist".
            var code = getErrorCode(headerOutput);
            string[] result = { headerOutput, code };
            return result;
        }

        /// <summary>
        /// Builds one line of 13 pipe-delimited fields: an empty first field, then quantity,
        /// exclusive and inclusive price, unit, tax type, discount type, discount percentage,
        /// product code, product name, line type and multistore code, and a trailing '|' that
        /// leaves the last field empty. For example, quantity 2, exclusive price 10.00, unit each,
        /// tax 00, discount type 0, code A1, name Widget and line type 4 give
        /// "|2|10.00||each|00|0||A1|Widget|4||". Returns the SDK's reply split on '|'.
        /// </summary>
        static string[] defineDocumentLine(PastelPartnerSDK SDK, string costPrice, string quantity, string unitPriceExclusive, string unitPriceInclusive, string unitName, string taxType, string discountType, string discountPercentage, string productCode, string productName, string lineType, string multiStoreCode, string costCode)
        {
            var lineItem = "" + "|" + quantity + "|" +  unitPriceExclusive + "|" + unitPriceInclusive + "|" + unitName + "|" + taxType + "|" + discountType + "|" + discountPercentage + "|" + productCode + "|" + productName + "|" + lineType + "|" + multiStoreCode + "|";
            Console.WriteLine("Adding line:");
            Console.WriteLine(lineItem);


            var lineOutput = SDK.DefineDocumentLine(lineItem);

            string[] result = lineOutput.Split('|');

            // When the status is not "0", the second element is replaced by that status's text. A
            // reply without '|' has no second element, so this assignment throws, and
            // ImporterEngine's catch turns that into a failed order.
            if(result[0].Equals("0"))
            {
            }
            else
            {
                result[1] = getErrorCode(result[0]);
            }



            return result;
        }

        /// <summary>
        /// Reads the named column of the current row as text. On any exception it returns the fixed
        /// text "SKY_FAILED_004", which then travels into the document like an ordinary value.
        /// </summary>
        static string GetFieldValueFromCSV(CsvReader csv, string header)
        {
            try
            {
                return csv.GetField<string>(header);
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed to get the field and and exception is thrown: " + e);
                return "SKY_FAILED_004";
            }
        }

        /// <summary>
        /// Checks the header row read by ReadHeader for an exact, case-sensitive match, so
        /// "customer code" or "Customer code " does not match "Customer code". When no header has
        /// been read, the null HeaderRecord makes ToList throw, and the catch returns false.
        /// </summary>
        static Boolean CSVContainHeader(CsvReader csv, string header)
        {
            try
            {
                var headers = csv.Context.HeaderRecord.ToList<string>();

                var exists = headers.Exists(x => x.Equals(header));
                if (exists)
                {
                    return exists;
                }
                else
                {
                    Console.WriteLine(header + ": This header does not exist in the csv file.");
                    return exists;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(header + ": This header does not exist in the csv file.");
                Console.WriteLine("Failed to get the field and and exception is thrown: " + e);
                return false;
            }
        }

        /// <summary>
        /// Reads a column as a double and returns 0.0 on any failure, such as an absent column or
        /// text like "abc". A real 0 therefore looks the same as a failure.
        /// </summary>
        static double GetDoubleValueFromCSV(CsvReader csv, string header)
        {
            try
            {
                return csv.GetField<Double>(header);
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Joins the items with '|', the same shape the header and line strings use. For example,
        /// {"a","b","c"} gives "a|b|c", a one-item array gives that item, and an empty array gives
        /// an empty string.
        /// </summary>
        static string buildString(string[] stringList)
        {
            string resultString = "";
            if (stringList.Length > 0)
            {
                resultString = stringList[0];
            }
            for (int i = 1; i < stringList.Length; i++)
            {
                resultString = resultString + "|" + stringList[i];
            }

            return resultString;
        }

        /// <summary>
        /// Works like the double reader but for int: it returns 0 on any failure, so an absent
        /// column or the text "abc" both give 0.
        /// </summary>
        static int GetIntValueFromCSV(CsvReader csv, string header)
        {
            try
            {
                return csv.GetField<int>(header);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Maps a status code to its text through a table rebuilt from the string below on every
        /// call. Entries are split on ';' and each is then split on '=' into code and text. For
        /// example, "12" returns "Invalid date", and an unlisted code such as "8" prints the code
        /// and returns "error code doesn't exist".
        /// </summary>
        static string getErrorCode(string code)
        {
            var ErrorCodes = "0=General Ledger successfully updated;1=File not found;2=Invalid number of fields;3=Record update not successful;4=Record insert not successful;5=Record does not exist in file;6=Data path does not exist;7=Access denied;9=End of file;10=Field number specified not valid;11=Invalid period number(1 to 13);12=Invalid date;13=Invalid account type(GDC);14=Invalid general ledger account number;15=General ledger account contains sub accounts;16=General ledger account number must be numeric;17=Invalid customer account code;18=Invalid supplier account code;19=Invalid inventory item code;20=Invalid salesman code;21=Invalid job code;22=Invalid Tax Type(0 to 30);23=Transaction amount cannot be less that the tax amount;24=Invalid open item transaction type - must be O(Original) or A(Allocation);25=There cannot be more than 500 lines in a batch;26=Invalid account description;27=Default group needs to set up in Pastel;28=Invalid document line type – must be 2 5 or 7;29=Invalid exclusive / inclusive – must be 0 or 1;30=Invalid Entry Type(1 to 90);31=Duplicate inventory item;32=Invalid multi-store code;33=Invalid Currency Code;99=General Error(Normally due to long path names)";
            // Every code in the table is unique; ToDictionary would throw on a repeated code, and
            // a text containing '=' would be cut at that sign.
            Dictionary<string, string> dict = ErrorCodes.Split(';').ToDictionary(item => item.Split('=')[0], item => item.Split('=')[1]);
            string value = "error code doesn't exist";

            // TryGetValue sets value to null on a miss, which is why the fallback text is assigned
            // again below.
            if (dict.TryGetValue(code, out value))
            {
                return value;
            }
            else
            {
                Console.WriteLine("error code doesn't exist");
                Console.WriteLine(code);
                value = "error code doesn't exist";
                return value;
            }
        }

    }
}
