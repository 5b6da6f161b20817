/*
 * Checks that an Order built from an XML document exposes the order's attributes and its items as
 * OrderDetail entries with their ingredients. It also checks that numbers are read the same in any
 * culture.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using GalveVex;
using Xunit;

public class GalveVexTests
{
    static Order Read(string xml)
    {
        // The Order is built from the whole document, so the root element's name plays no part;
        // the tests use both Orders and O.
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        return new Order(doc);
    }

    /// <summary>
    /// Attributes ending in _en hold en-US numbers: Total_en is read into Total, and each Item's
    /// Price_en into Price.
    /// </summary>
    const string TwoItems =
        "<Orders><Order ClientName='Maria' Address='Ermou 12' Floor='2' Bell='P' Phone='210' Notes='n' OrderCode='A1'" +
        " OrderStatus='New' Date='2026-12-14' Total_en='14.70' Email='m@x' stats='web'>" +
        "<Item Name='Pita' Price_en='3.50' Quantity='2' Vat='13' Offer='False'>" +
        "<Ingredient Name='Onion' Change='without'/><Ingredient Name='Tzatziki' Change='extra'/></Item>" +
        "<Item Name='Salad' Price_en='7.70' Quantity='1' Vat='13' Offer='True'/></Order></Orders>";

    [Fact]
    public void Order_ReadsItsFieldsItemsAndIngredients()
    {
        Order order = Read(TwoItems);
        Assert.Equal(new[] { "Maria", "Ermou 12", "2", "P", "210", "n", "A1", "New", "2026-12-14", "14.70", "m@x", "web" },
            new[] { order.ClientName, order.Address, order.Floor, order.Bell, order.Phone, order.Notes, order.OrderCode,
                order.OrderStatus, order.Date, order.Total, order.Email, order.stats });
        Assert.Equal(2, order.OrderDetails.Count);
        OrderDetail pita = order.OrderDetails[0];
        Assert.Equal("Pita", pita.ProdName);
        Assert.Equal(3.5, pita.Price);
        Assert.Equal(2, pita.Amount);
        Assert.Equal(13, pita.Vat);
        Assert.False(pita.Offer);
        Assert.True(order.OrderDetails[1].Offer);
        Assert.Equal(new[] { "Onion:without", "Tzatziki:extra" }, pita.Ingerdients.Select(i => i.IngrName + ":" + i.Change));
    }

    [Fact]
    public void MyOrderDetails_EnumeratesTheDetails()
    {
        Order order = Read(TwoItems);
        Assert.Equal(new[] { "Pita", "Salad" }, order.MyOrderDetails.Cast<OrderDetail>().Select(d => d.ProdName));
        // An order without Item children gives an empty enumeration, not null.
        Assert.Empty(Read("<Orders><Order ClientName='x'/></Orders>").MyOrderDetails.Cast<OrderDetail>());
    }

    [Fact]
    public void Item_PriceIsReadInEnUsWhateverTheCulture_QuantityAndVatOnlyAsDigits_OfferOnlyAsTrueOrFalse()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // el-GR writes decimals with a comma, so 12.50 can only come out as 12.5 if the price is
        // parsed with en-US rules.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("el-GR");
        try
        {
            OrderDetail item = Read("<O><Order><Item Name='x' Price_en='12.50' Quantity='1.5' Vat='24.5' Offer='1'/></Order></O>").OrderDetails[0];
            Assert.Equal(12.5, item.Price);
            // 1.5 and 24.5 are not whole numbers, so Quantity and Vat fall back to 0; '1' is not a
            // boolean word, so Offer stays false.
            Assert.Equal(0, item.Amount);
            Assert.Equal(0, item.Vat);
            Assert.False(item.Offer);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }
}
