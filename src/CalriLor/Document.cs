/*
 * Holds one order header as thirty-five string fields, each written by a setter and read back by a
 * getter with no parsing, trimming or validation. The single constructor passes every argument to
 * the matching setter, so a check added to a setter would apply at construction too. Numbers,
 * dates and flags all stay as text. That keeps leading zeros and the caller's formatting intact,
 * but leaves any conversion to whoever reads the values. Instances can be changed after
 * construction and are shared by reference with anything that holds them.
 */
using System;

namespace CalriLor
{
    /// <summary>
    /// Nothing ties fields to each other: changing customerCode, for example, leaves the delivery
    /// address, contact and telephone fields as they were.
    /// </summary>
    public class Document //This class stores the header of an order.
    {
        /// <summary>
        /// These initialisers are always overwritten, because the only constructor assigns every
        /// field from its arguments, null included; a caller passing null for deleted gets null
        /// back, not "N".
        /// </summary>
        private string documentNumber = "";
        private string deleted = "N";
        private string printed = "N";
        private string customerCode = "";
        private string date = " ";
        private string orderNumber = "";
        private string userID = "";
        private string inclusiveStatus = "";
        private string discount = "";
        /// <summary>
        /// Invoice messages are three separate fields rather than a collection, so code that builds
        /// or reads a header must address each line through its own setter and getter.
        /// </summary>
        private string invoiceMessage1 = "";
        private string invoiceMessage2 = "";
        private string invoiceMessage3 = "";
        private string deliveryAddressLine1 = "";
        private string deliveryAddressLine2 = "";
        private string deliveryAddressLine3 = "";
        private string deliveryAddressLine4 = "";
        private string deliveryAddressLine5 = "";
        private string salesmanCode = "";
        private string jobCode = "";
        private string closingDate = "";
        private string telephone = "";
        /// <summary>
        /// settlementCode and exchangeRate hold numeric-looking defaults as text, so a value such
        /// as "00" keeps both digits instead of collapsing to 0.
        /// </summary>
        private string settlementCode = "00";
        private string contactName = "";
        private string fax = "";
        private string exchangeRate = "1";
        private string description = "";
        private string exemptRef = "";
        /// <summary>
        /// The optional address block is separate from the delivery block; neither is copied from
        /// or compared with the other.
        /// </summary>
        private string optionalAddressLine1 = "";
        private string optionalAddressLine2 = "";
        private string optionalAddressLine3 = "";
        private string optionalAddressLine4 = "";
        private string optionalAddressLine5 = "";
        private string shipOrDeliver = "";
        private string freight = "";
        private string onHold = "N";

        /// <summary>
        /// Parameter order differs from field order: settlementCode comes right after salesmanCode
        /// and before jobCode and closingDate. Because all thirty-five parameters are strings,
        /// passing two in the wrong position still compiles and silently stores the values in the
        /// wrong fields.
        /// </summary>
        public Document(String documentNumber,
            String deleted,
            String printed,
            String customerCode,
            String date,
            String orderNumber,
            String userID,
            String inclusiveStatus,
            String discount,
            String invoiceMessage1,
            String invoiceMessage2,
            String invoiceMessage3,
            String deliveryAddressLine1,
            String deliveryAddressLine2,
            String deliveryAddressLine3,
            String deliveryAddressLine4,
            String deliveryAddressLine5,
            String salesmanCode,
            String settlementCode,
            String jobCode,
            String closingDate,
            String telephone,
            String contactName,
            String fax,
            String exchangeRate,
            String description,
            String exemptRef,
            String optionalAddressLine1,
            String optionalAddressLine2,
            String optionalAddressLine3,
            String optionalAddressLine4,
            String optionalAddressLine5,
            string shipOrDeliver,
            string freight,
            string onHold)
        {
            // Every field goes through its setter rather than direct assignment, so each field has
            // one write path, both at construction and later.
            setDocumentNumber(documentNumber);
            setDeleted(deleted);
            setPrinted(printed);
            setCustomerCode(customerCode);
            setDate(date);
            setOrderNumber(orderNumber);
            setUserID(userID);
            setInclusiveStatus(inclusiveStatus);
            setDiscount(discount);
            setInvoiceMessage1(invoiceMessage1);
            setInvoiceMessage2(invoiceMessage2);
            setInvoiceMessage3(invoiceMessage3);
            setDeliveryAddressLine1(deliveryAddressLine1);
            setDeliveryAddressLine2(deliveryAddressLine2);
            setDeliveryAddressLine3(deliveryAddressLine3);
            setDeliveryAddressLine4(deliveryAddressLine4);
            setDeliveryAddressLine5(deliveryAddressLine5);
            // closingDate is set before salesmanCode here, out of parameter order; each setter
            // touches only its own field, so the call order has no effect on the result.
            setClosingDate(closingDate);
            setSalesmanCode(salesmanCode);
            setJobCode(jobCode);
            setTelephone(telephone);
            setSettlementCode(settlementCode);
            setContactName(contactName);
            setFax(fax);
            setExchangeRate(exchangeRate);
            setDescription(description);
            setExemptRef(exemptRef);
            setOptionalAddressLine1(optionalAddressLine1);
            setOptionalAddressLine2(optionalAddressLine2);
            setOptionalAddressLine3(optionalAddressLine3);
            setOptionalAddressLine4(optionalAddressLine4);
            setOptionalAddressLine5(optionalAddressLine5);
            setShipOrDeliver(shipOrDeliver);
            setFreight(freight);
            setOnHold(onHold);
        }


        // Setter methods //

        public void setDocumentNumber(String documentNumber)
        {
            // Each setter stores the argument as given, with null and empty accepted, and never
            // reads or changes any other field.
            this.documentNumber = documentNumber;
        }

        public void setDeleted(String deleted)
        {
            // Any string is accepted here, including text longer than the one-character default.
            this.deleted = deleted;
        }

        public void setPrinted(String printed)
        {
            this.printed = printed;
        }

        public void setCustomerCode(String customerCode)
        {
            this.customerCode = customerCode;
        }

        public void setDate(String date)
        {
            // The date is kept exactly as the caller formatted it; nothing here parses it or
            // checks it against closingDate.
            this.date = date;
        }

        public void setOrderNumber(String orderNumber)
        {
            this.orderNumber = orderNumber;
        }

        public void setUserID(String userID)
        {
            this.userID = userID;
        }

        public void setInclusiveStatus(String inclusiveStatus)
        {
            this.inclusiveStatus = inclusiveStatus;
        }

        public void setDiscount(String discount)
        {
            // Discount is stored as text with no numeric check, so "10", "10.0" and "" are all
            // kept as distinct values.
            this.discount = discount;
        }

        public void setInvoiceMessage1(String invoiceMessage1)
        {
            this.invoiceMessage1 = invoiceMessage1;
        }

        public void setInvoiceMessage2(String invoiceMessage2)
        {
            this.invoiceMessage2 = invoiceMessage2;
        }

        public void setInvoiceMessage3(String invoiceMessage3)
        {
            this.invoiceMessage3 = invoiceMessage3;
        }

        public void setDeliveryAddressLine1(String deliveryAddressLine1)
        {
            this.deliveryAddressLine1 = deliveryAddressLine1;
        }

        public void setDeliveryAddressLine2(String deliveryAddressLine2)
        {
            this.deliveryAddressLine2 = deliveryAddressLine2;
        }

        public void setDeliveryAddressLine3(String deliveryAddressLine3)
        {
            this.deliveryAddressLine3 = deliveryAddressLine3;
        }

        public void setDeliveryAddressLine4(String deliveryAddressLine4)
        {
            this.deliveryAddressLine4 = deliveryAddressLine4;
        }

        public void setDeliveryAddressLine5(String deliveryAddressLine5)
        {
            this.deliveryAddressLine5 = deliveryAddressLine5;
        }

        public void setSalesmanCode(String salesmanCode)
        {
            this.salesmanCode = salesmanCode;
        }

        public void setJobCode(String jobCode)
        {
            this.jobCode = jobCode;
        }

        public void setClosingDate(String closingDate)
        {
            // closingDate is independent of date; nothing enforces which comes first or that
            // either one is a valid date.
            this.closingDate = closingDate;
        }

        public void setTelephone(String telephone)
        {
            this.telephone = telephone;
        }

        public void setSettlementCode(String settlementCode)
        {
            this.settlementCode = settlementCode;
        }

        public void setContactName(String contactName)
        {
            this.contactName = contactName;
        }

        public void setFax(String fax)
        {
            this.fax = fax;
        }

        public void setExchangeRate(String exchangeRate)
        {
            // Any string is stored unchanged, including "0" or "abc"; any parsing, and any failure
            // from it, happens wherever the value is later read.
            this.exchangeRate = exchangeRate;
        }

        public void setDescription(String description)
        {
            this.description = description;
        }

        public void setExemptRef(String exemptRef)
        {
            this.exemptRef = exemptRef;
        }

        public void setOptionalAddressLine1(String optionalAddressLine1)
        {
            this.optionalAddressLine1 = optionalAddressLine1;
        }

        public void setOptionalAddressLine2(String optionalAddressLine2)
        {
            this.optionalAddressLine2 = optionalAddressLine2;
        }

        public void setOptionalAddressLine3(String optionalAddressLine3)
        {
            this.optionalAddressLine3 = optionalAddressLine3;
        }

        public void setOptionalAddressLine4(String optionalAddressLine4)
        {
            this.optionalAddressLine4 = optionalAddressLine4;
        }

        public void setOptionalAddressLine5(String optionalAddressLine5)
        {
            this.optionalAddressLine5 = optionalAddressLine5;
        }

        public void setShipOrDeliver(String shipOrDeliver)
        {
            this.shipOrDeliver = shipOrDeliver;
        }

        public void setFreight(String freight)
        {
            // Freight is free text like discount; no amount is calculated or totalled with the
            // line items here.
            this.freight = freight;

        }

        public void setOnHold(String onHold)
        {
            // Pairs with getOnHoldStatus rather than a getOnHold method, so a rename must cover
            // both names.
            this.onHold = onHold  ;
        }


        // Getter methods //

        public String getDocumentNumber()
        {
            // Getters return the stored reference unchanged, so a field set to null or empty comes
            // back the same way.
            return documentNumber;
        }

        public String getDeleted()
        {
            return deleted;
        }

        public String getPrinted()
        {
            return printed;
        }

        public String getCustomerCode()
        {
            return customerCode;
        }

        public String getDate()
        {
            // Returns whatever setDate last stored; the single-space initialiser never reaches a
            // caller, because the constructor replaces it.
            return date;
        }

        public String getOrderNumber()
        {
            return orderNumber;
        }

        public String getUserID()
        {
            return userID;
        }

        public String getInclusiveStatus()
        {
            return inclusiveStatus;
        }

        public String getDiscount()
        {
            return discount;
        }

        public String getInvoiceMessage1()
        {
            return invoiceMessage1;
        }

        public String getInvoiceMessage2()
        {
            return invoiceMessage2;
        }

        public String getInvoiceMessage3()
        {
            return invoiceMessage3;
        }

        public String getDeliveryAddressLine1()
        {
            return deliveryAddressLine1;
        }

        public String getDeliveryAddressLine2()
        {
            return deliveryAddressLine2;
        }

        public String getDeliveryAddressLine3()
        {
            return deliveryAddressLine3;
        }

        public String getDeliveryAddressLine4()
        {
            return deliveryAddressLine4;
        }

        public String getDeliveryAddressLine5()
        {
            return deliveryAddressLine5;
        }

        public String getSalesmanCode()
        {
            return salesmanCode;
        }

        public String getJobCode()
        {
            return jobCode;
        }

        public String getClosingDate()
        {
            return closingDate;
        }

        public String getTelephone()
        {
            return telephone;
        }

        public String getSettlementCode()
        {
            // Returns the text as stored, so "00" comes back with its leading zero.
            return settlementCode;
        }

        public String getContactName()
        {
            return contactName;
        }

        public String getFax()
        {
            return fax;
        }

        public String getExchangeRate()
        {
            // Callers that need a number must parse this string themselves and handle empty or
            // malformed text.
            return exchangeRate;
        }

        public String getDescription()
        {
            return description;
        }

        public String getExemptRef()
        {
            return exemptRef;
        }

        public String getOptionalAddressLine1()
        {
            return optionalAddressLine1;
        }

        public String getOptionalAddressLine2()
        {
            return optionalAddressLine2;
        }

        public String getOptionalAddressLine3()
        {
            return optionalAddressLine3;
        }

        public String getOptionalAddressLine4()
        {
            return optionalAddressLine4;
        }

        public String getOptionalAddressLine5()
        {
            return optionalAddressLine5;
        }

        public String getShipOrDeliver() 
        {
            // Returns shipOrDeliver unchanged; the setter enforces no set of allowed values.
            return shipOrDeliver;
        }

        public String getFreight()
        {
            return freight;
        }

        public string getOnHoldStatus()
        {
            // The getter name ends in Status while the setter and field do not; both still refer
            // to the onHold field.
            return onHold;
        }
    }
}
