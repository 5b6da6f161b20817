/*
 * Turns one Item XML element into an order line. It parses the Price_en, Quantity and Vat
 * attributes with en-US rules, reads Offer as a boolean and makes each direct Ingredient child an
 * Ingerdient. A failed parse leaves the number at 0 or Offer false instead of throwing. ID is not
 * read from the XML; it is made as a new GUID on first access and then kept.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace GalveVex
{
    public class OrderDetail
    {
        string _ID;
        public string ID
        {
            get
            {
                // The value is created on the first read and cached, so reads on one instance
                // agree while separate instances get different IDs.
                if (_ID == null)
                { _ID = Guid.NewGuid().ToString(); }
                return _ID;
            }
        }

        XmlElement ItemElement;

        /// <summary>
        /// Λεπτομέρεια παραγγελίας.
        /// </summary>
        public OrderDetail(XmlElement itemElement)
        {
            ItemElement = itemElement;
            _ProdName = itemElement.GetAttribute("Name");
            _Price = 0;
            // Culture 1033 is en-US, so "12.50" gives 12.5, while "12,50" fails and leaves 0.
            // NumberStyles.Float allows a sign, an exponent and whitespace around the number but
            // no thousands separators.
            double.TryParse(itemElement.GetAttribute("Price_en"), NumberStyles.Float, CultureInfo.GetCultureInfo(1033), out _Price);
            _Quantity = 0;
            // NumberStyles.None accepts digits only: "3" gives 3, but "1.5", "-2" and " 3" fail
            // and give 0.
            double.TryParse(itemElement.GetAttribute("Quantity"), NumberStyles.None, CultureInfo.GetCultureInfo(1033), out _Quantity);
            _Vat = 0;
            // The same digits-only rule applies here, so a Vat of "24" parses but "6.5" gives 0.
            double.TryParse(itemElement.GetAttribute("Vat"), NumberStyles.None, CultureInfo.GetCultureInfo(1033), out _Vat);
            foreach (XmlElement ingrElement in itemElement.SelectNodes("Ingredient"))
            {
                _Ingerdients.Add(new Ingerdient(ingrElement));
            }
            // Accepts "true" or "false" in any letter case with whitespace around it; "1", "yes"
            // or a missing attribute gives false.
            bool.TryParse(itemElement.GetAttribute("Offer"), out _Offer);
        }

        bool _Offer;
        /// <summary>
        /// Εάν το προϊον παίζει Offer.
        /// </summary>
        public bool Offer
        {
            get
            {
                return _Offer;
            }
            set
            {
                _Offer = value;
            }
        }

        List<Ingerdient> _Ingerdients = new List<Ingerdient>();
        /// <summary>
        /// Πιθανά υλικά του προϊόντος.
        /// </summary>
        public List<Ingerdient> Ingerdients
        {
            get
            {
                return _Ingerdients;
            }
        }

        string _ProdName;
        /// <summary>
        /// Το όνομα του προϊόντος.
        /// </summary>
        public string ProdName
        {
            get
            {
                return _ProdName;
            }
            set
            {
                _ProdName = value;
            }
        }

        double _Price;
        /// <summary>
        /// Η τιμή του προϊόντος.
        /// </summary>
        public double Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price = value;
            }
        }

        /// <summary>
        /// Amount exposes the value parsed from the Quantity attribute.
        /// </summary>
        double _Quantity;
        /// <summary>
        /// Ποσότητα.
        /// </summary>
        public double Amount
        {
            get
            {
                return _Quantity;
            }
            set
            {
                _Quantity = value;
            }
        }

        double _Vat;
        /// <summary>
        /// ΦΠΑ.
        /// </summary>
        public double Vat
        {
            get
            {
                return _Vat;
            }
            set
            {
                _Vat = value;
            }
        }

        
    }
}
