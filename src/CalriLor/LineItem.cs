/*
 * Holds one order line as thirteen string fields. These run from cost and quantity, through
 * inclusive and exclusive unit prices, tax and discount settings, and product code and name, to
 * line type, multistore code and cost code. The constructor hands each argument to its setter, and
 * the getters return the values as stored. Nothing here computes one price from the other,
 * multiplies quantity by price or checks that the values are numeric.
 */
using System;

namespace CalriLor
{
    public class LineItem //stores the line items of a particular order.
    {
        /// <summary>
        /// These initialisers are always replaced, since the constructor sets all thirteen fields
        /// from its arguments, null included.
        /// </summary>
        private String costPrice = "";
        private String quantity = "";
        private String unitPriceInclusive = "";
        private String unitPriceExclusive = "";
        private String unitName = "";
        /// <summary>
        /// The taxType, discountType and lineType defaults are digit strings kept as text, so
        /// leading zeros, as in "00", survive.
        /// </summary>
        private String taxType = "00";
        private String discountType = "0";
        private String discountPercentage = "";
        private String productCode = "";
        private String productName = "";
        private String lineType = "4";
        private String multistoreCode = "";
        private String costCode = "";

        /// <summary>
        /// unitPriceExclusive comes before unitPriceInclusive here, the opposite of the field and
        /// getter order. Both are strings, so swapping them compiles and stores each price in the
        /// other's field.
        /// </summary>
        public LineItem(String costPrice,
            String quantity,
            String unitPriceExclusive,
            String unitPriceInclusive,
            String unitName,
            String taxType,
            String discountType,
            String discountPercentage,
            String productCode,
            String productName,
            String lineType,
            String multiStoreCode,
            String costCode)
        {
            setCostPrice(costPrice);
            setQuantity(quantity);
            setUnitPriceExclusive(unitPriceExclusive);
            setUnitPriceInclusive(unitPriceInclusive);
            setUnitName(unitName);
            setTaxType(taxType);
            // Discount percentage is set before discount type, out of parameter order; the setters
            // are independent, so the order has no effect.
            setDiscountPercentage(discountPercentage);
            setDiscountType(discountType);
            setProductCode(productCode);
            setProductName(productName);
            setLineType(lineType);
            setMultistoreCode(multiStoreCode);
            setCostCode(costCode);
        }

        // Setter methods //

        public void setCostPrice(String costPrice)
        {
            // Setters store the argument as given and never read or update another field.
            this.costPrice = costPrice;
        }

        public void setQuantity(String quantity)
        {
            this.quantity = quantity;
        }

        public void setUnitPriceInclusive(String unitPriceInclusive)
        {
            // Setting the inclusive price leaves the exclusive price untouched, and the reverse is
            // also true, so a caller changing one must change the other itself.
            this.unitPriceInclusive = unitPriceInclusive;
        }

        public void setUnitPriceExclusive(String unitPriceExclusive)
        {
            this.unitPriceExclusive = unitPriceExclusive;
        }

        public void setUnitName(String unitName)
        {
            this.unitName = unitName;
        }

        public void setTaxType(String taxType)
        {
            this.taxType = taxType;
        }

        public void setDiscountType(String discountType)
        {
            this.discountType = discountType;
        }

        public void setDiscountPercentage(String discountPercentage)
        {
            // Stored as text with no range check, so a value like "150" or "" is kept as supplied.
            this.discountPercentage = discountPercentage;
        }

        public void setProductCode(String productCode)
        {
            this.productCode = productCode;
        }

        public void setProductName(String productName)
        {
            this.productName = productName;
        }

        public void setLineType(String lineType)
        {
            this.lineType = lineType;
        }

        public void setMultistoreCode(String multistoreCode)
        {
            this.multistoreCode = multistoreCode;
        }

        public void setCostCode(String costCode)
        {
            this.costCode = costCode;
        }

        // Getter methods //

        public String getCostPrice()
        {
            // Getters return the stored strings unchanged, so callers must parse quantities and
            // prices and handle empty or null text.
            return costPrice;
        }

        public String getQuantity()
        {
            return quantity;
        }

        public String getUnitPriceInclusive()
        {
            return unitPriceInclusive;
        }

        public String getUnitPriceExclusive()
        {
            return unitPriceExclusive;
        }

        public String getUnitName()
        {
            return unitName;
        }

        public String getTaxType()
        {
            return taxType;
        }

        public String getDiscountType()
        {
            return discountType;
        }

        public String getDiscountPercentage()
        {
            return discountPercentage;
        }

        public String getProductCode()
        {
            return productCode;
        }

        public String getProductName()
        {
            return productName;
        }

        public String getLineType()
        {
            return lineType;
        }

        public String getMultistoreCode()
        {
            return multistoreCode;
        }

        public String getCostCode()
        {
            return costCode;
        }
    }
}
