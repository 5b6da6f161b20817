using System;
using System.Xml;
using GalveVex;

// Reads the order XML file named on the command line and prints its client and items.
static class Program
{
    static void Main(string[] args)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(args[0]);
        Order order = new Order(doc);
        Console.WriteLine("Client: {0}, {1}, {2}", order.ClientName, order.Address, order.Phone);
        foreach (OrderDetail detail in order.MyOrderDetails)
        {
            Console.WriteLine("{0} x {1} at {2}", detail.Amount, detail.ProdName, detail.Price);
            foreach (Ingerdient ingredient in detail.Ingerdients)
                Console.WriteLine("    {0} {1}", ingredient.Change, ingredient.IngrName);
        }
        Console.WriteLine("Total: {0}", order.Total);
    }
}
