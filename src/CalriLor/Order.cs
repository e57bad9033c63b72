/*
 * Bundles an order's header Document, its LineItem list and the file location it came from, plus
 * an import message set after construction. The header and list are stored and returned by
 * reference, so changes made through the getters affect this Order.
 */
using System;
using System.Collections.Generic;

namespace CalriLor
{
    public class Order //stores a particular order (document and line item). 
    {
        private List<LineItem> lineItems;
        private String orderFileLocation;
        /// <summary>
        /// Stays null until setImportMessage is called, so getImportMessage returns null before
        /// then.
        /// </summary>
        private string orderImportMessage;
        private Document document = null;

        public Order(Document document, List<LineItem> lineItems, String orderFileLocation)
        {
            this.document = document;
            this.lineItems = lineItems;
            this.orderFileLocation = orderFileLocation;
        }

        public Document getDocumentHeader()
        {
            return document;
        }

        public List<LineItem> getLineItems()
        {
            return lineItems;
        }

        public String getOrderFileLocation()
        {
            return orderFileLocation;
        }

        public void setImportMessage(string importMessage) 
        {
            this.orderImportMessage = importMessage;
        }

        public string getImportMessage()
        {
            return orderImportMessage;
        }

    }
}
