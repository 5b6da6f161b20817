/*
 * Builds an order from an XML document by reading the first child of its root element. String
 * attributes become read-only properties, and each direct Item child becomes an OrderDetail, kept
 * in document order. Shipping is a settable property that is not filled from the XML, and Name
 * returns a fixed string. MyColl wraps the same detail list for non-generic enumeration, so an
 * Order and every MyColl it hands out share one list.
 */
using System.Collections.Generic;
using System.Xml;

namespace GalveVex
{
    public class Order
    {
        XmlElement orderElement;

        public Shipping Shipping { get; set; }

        /// <summary>
        /// Returns the same constant on every call, whatever ClientName was parsed.
        /// </summary>
        public string Name
        {
            get
            {
                return "Doe";
            }
        }
        /// <summary>
        /// Initialized with the field so that the parameterless constructor still gives an empty,
        /// non-null list.
        /// </summary>
        List<OrderDetail> _OrderDetails = new List<OrderDetail>();

        /// <summary>
        /// Leaves every attribute field null, while the XML constructor gives empty strings for
        /// missing attributes.
        /// </summary>
        public Order()
        {}

        public Order(XmlDocument OrderDoc)
        {
            // If the root's first child is not an element, such as a comment or whitespace node,
            // the cast gives null and the next line throws NullReferenceException.
            orderElement = OrderDoc.DocumentElement.FirstChild as XmlElement;
            _ClientName = orderElement.GetAttribute("ClientName");
            _Address = orderElement.GetAttribute("Address");
            _Floor = orderElement.GetAttribute("Floor");
            _Bell = orderElement.GetAttribute("Bell");
            _Phone = orderElement.GetAttribute("Phone");
            _Notes = orderElement.GetAttribute("Notes");
            _OrderCode = orderElement.GetAttribute("OrderCode");
            _OrderStatus = orderElement.GetAttribute("OrderStatus");
            _Date = orderElement.GetAttribute("Date");
            // The Total property comes from the Total_en attribute and stays unparsed text.
            _Total = orderElement.GetAttribute("Total_en");
            _Email = orderElement.GetAttribute("Email");
            _stats = orderElement.GetAttribute("stats");
            // A relative XPath of Item matches only direct children of the order element, not
            // deeper descendants.
            foreach (XmlElement itemElement in orderElement.SelectNodes("Item"))
            {
                _OrderDetails.Add(new OrderDetail(itemElement));
            }
        }

        string _ClientName;
        public string ClientName
        {
            get
            {
                return _ClientName;
            }
        }

        string _Address;
        public string Address
        {
            get
            {
                return _Address;
            }
        }

        string _Floor;
        public string Floor
        {
            get
            {
                return _Floor;
            }
        }

        string _Bell;
        public string Bell
        {
            get
            {
                return _Bell;
            }
        }

        string _Phone;
        public string Phone
        {
            get
            {
                return _Phone;
            }
        }

        string _Notes;
        public string Notes
        {
            get
            {
                return _Notes;
            }
        }

        string _OrderCode;
        public string OrderCode
        {
            get
            {
                return _OrderCode;
            }
        }

        string _OrderStatus;
        public string OrderStatus
        {
            get
            {
                return _OrderStatus;
            }
        }
        string _Date;
        public string Date
        {
            get
            {
                return _Date;
            }
        }

        string _Total;
        public string Total
        {
            get
            {
                return _Total;
            }
        }

        string _Email;
        public string Email
        {
            get
            {
                return _Email;
            }
        }

        string _stats;
        public string stats
        {
            get
            {
                return _stats;
            }
        }

        /// <summary>
        /// Λεπτομέρειες Παραγγελίας.
        /// </summary>
        public List<OrderDetail> OrderDetails
        {
            // Returns the live list, so an Add or Remove by a caller changes this order's details
            // and anything enumerating them.
            get
            {
                return _OrderDetails;
            }
        }

        public MyColl MyOrderDetails
        {
            get
            {
                // Each read returns a fresh collection over OrderDetails.
                return new MyColl(_OrderDetails);
            }
        }
    }

    /// <summary>
    /// Stores a reference to the given list, not a copy, so enumeration sees later changes.
    /// Changing the list during a loop makes the List enumerator throw InvalidOperationException.
    /// </summary>
    public class MyColl : System.Collections.IEnumerable
    {
        List<OrderDetail> _List;

        public MyColl(List<OrderDetail> list)
        {
            _List = list;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The List's struct enumerator is boxed and returned as a non-generic IEnumerator.
            return _List.GetEnumerator();
        }

    }
}
