/*
 * Holds a shipping option's name and decimal cost, both freely settable.
 */
namespace GalveVex
{
    public class Shipping
    {
        public string Name { get; set; }

        public decimal Cost { get; set; }
    }
}
