/*
 * Wraps one Ingredient XML element by copying its Name and Change attributes into settable string
 * properties when it is built; later changes to those properties are not written back to the
 * element.
 */
using System.Xml;

namespace GalveVex
{
    public class Ingerdient
    {
        XmlElement IngrElement;

        /// <summary>
        /// Ingredient of an item
        /// </summary>
        public Ingerdient(XmlElement ingrElement)
        {
            IngrElement = ingrElement;
            // GetAttribute returns an empty string, not null, when the attribute is absent, so
            // both properties start non-null.
            _IngrName = ingrElement.GetAttribute("Name");
            _Change = ingrElement.GetAttribute("Change");
        }

        string _IngrName;
        /// <summary>
        /// The name of the ingredient.
        /// </summary>
        public string IngrName
        {
            get
            {
                return _IngrName;
            }
            set
            {
                _IngrName = value;
            }
        }

        string _Change;
        /// <summary>
        /// Information for changes.
        /// </summary>
        public string Change
        {
            get
            {
                return _Change;
            }
            set
            {
                _Change = value;
            }
        }
    }
}
