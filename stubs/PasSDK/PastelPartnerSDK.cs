// Stand-in for the accounting package's SDK. The real SDK is a Windows COM server that runs
// only beside the accounting program and can't be had here; this plain class lets CalriLor's
// own code run. It accepts no licence, so SetDataPath never connects.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace PasSDK
{
    /// <summary>
    /// The interop type that Program creates with new; the CoClass makes that call build a
    /// PastelPartnerSDKClass.
    /// </summary>
    [ComImport]
    [Guid("8C66865B-4444-4576-ADA2-E35D1A27C05B")]
    [CoClass(typeof(PastelPartnerSDKClass))]
    public interface PastelPartnerSDK : _PastelPartnerSDK
    {
    }

    public class PastelPartnerSDKClass : PastelPartnerSDK
    {
        private const int HeaderFieldCount = 34;
        private const int LineFieldCount = 13;

        // Codes and details of the document being defined: the header's first, then each line's.
        private List<string[]> documentResponses = new List<string[]>();
        private int lineCount = 0;
        private int importedCount = 0;

        /// <summary>
        /// No licence number or auth code is ever accepted: there is nothing here to check one
        /// against.
        /// </summary>
        public void SetLicense(ref string Licensee, ref string pAuthCode)
        {
        }

        /// <summary>
        /// "6" when the folder does not exist, else "7" (access denied), since no licence was
        /// accepted.
        /// </summary>
        public string SetDataPath(string DataPath)
        {
            return Directory.Exists(DataPath) ? "7" : "6";
        }

        public void OpenDocumentFiles()
        {
            documentResponses = new List<string[]>();
            lineCount = 0;
        }

        /// <summary>
        /// Starts a new document: "2" when the data is not 34 '|'-separated fields, "17" when the
        /// customer code (4th field) is empty, else "0".
        /// </summary>
        public string DefineDocumentHeader(string Data, ref bool AdditionalCostInvoice)
        {
            OpenDocumentFiles();
            var fields = Data.Split('|');
            var code = "0";
            var detail = "";
            if (fields.Length != HeaderFieldCount)
            {
                code = "2";
                detail = fields.Length.ToString();
            }
            else if (fields[3] == "")
            {
                code = "17";
            }
            documentResponses.Add(new string[] { code, detail });
            return code;
        }

        /// <summary>
        /// "2|" and the field count when the data is not 13 '|'-separated fields, "19|" and the
        /// product code when that (9th field) is empty, else "0|" and the document's line count.
        /// </summary>
        public string DefineDocumentLine(string Data)
        {
            var fields = Data.Split('|');
            string[] response;
            if (fields.Length != LineFieldCount)
            {
                response = new string[] { "2", fields.Length.ToString() };
            }
            else if (fields[8] == "")
            {
                response = new string[] { "19", fields[8] };
            }
            else
            {
                lineCount++;
                response = new string[] { "0", lineCount.ToString() };
            }
            documentResponses.Add(response);
            return response[0] + "|" + response[1];
        }

        /// <summary>
        /// The first non-zero code of the document's header or lines with its detail; else "0|"
        /// and a new document number, the document type and this instance's count of imports.
        /// </summary>
        public string ImportDocument(ref short DocumentType, ref short UserID)
        {
            foreach (var response in documentResponses)
            {
                if (response[0] != "0")
                {
                    return response[0] + "|" + response[1];
                }
            }
            importedCount++;
            return "0|" + DocumentType + "-" + importedCount;
        }
    }
}
