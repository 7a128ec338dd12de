// Stand-in for the Suning shop's web site: product.suning.com, www.suning.com and the picture hosts *.suning.cn.
// It answers, from the products held below, the addresses that the program's A3suning and A0daohang read:
// the product pages, the shop list with the vendor code, the item information with the description, and the
// pictures (small blank images, a colour of their own each). Any other address of the shop gets 404, as does a
// picture that a product's description shows and the shop no longer holds (Gone).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace standin
{
    public static class Shop
    {
        public class Colour
        {
            public string Id, Name;
            public string PartNumber { get { return "000000000" + Id; } }
        }

        public class Product
        {
            public string Vendor, Title, StoreId = "10052", CatalogId = "10051";
            public Colour[] Colours;
            public Product Advertised; // another product that its description links to
            public string Gone; // a picture that its description shows and the shop no longer holds
        }

        public static readonly Product Single = new Product
        {
            Vendor = "0070084902",
            Title = "便携保温杯",
            Colours = new[] { new Colour { Id = "807406399", Name = "白色" } },
            Gone = "http://uimgproxy.suning.cn/uimg/sop/commodity/0070084902_807406399_detail_02.jpg"
        };

        public static readonly Product TwoColours = new Product
        {
            Vendor = "0070084902",
            Title = "纯棉T恤",
            Colours = new[] { new Colour { Id = "807406312", Name = "红色" }, new Colour { Id = "807406313", Name = "蓝色" } },
            Advertised = Single
        };

        static readonly Product[] Products = { TwoColours, Single };

        public static string Link(Product product, Colour colour)
        {
            return "http://product.suning.com/" + product.Vendor + "/" + colour.Id + ".html";
        }

        // the main picture is 1, the display pictures 2 and 3
        public static string Picture(Colour colour, int number, bool thumbnail)
        {
            return "http://image" + number + ".suning.cn/b2c/catentries/" + colour.PartNumber + "_" + number + (thumbnail ? "_60x60" : "") + ".jpg";
        }

        // the description's own picture, and one that every colour's description shows
        public static string[] Description(Product product, Colour colour)
        {
            string host = "http://uimgproxy.suning.cn/uimg/sop/commodity/" + product.Vendor;
            return new[] { host + "_" + colour.Id + "_detail_01.jpg", host + "_size_chart_all.jpg" };
        }

        public static byte[] Answer(Uri url)
        {
            foreach (Product product in Products)
            {
                foreach (Colour colour in product.Colours)
                {
                    if (url.Host == "product.suning.com" && (url.AbsolutePath == "/" + colour.Id + ".html" || url.AbsolutePath == "/" + product.Vendor + "/" + colour.Id + ".html"))
                    {
                        return Encoding.UTF8.GetBytes(Page(product, colour));
                    }
                    else if (url.Host == "www.suning.com" && url.AbsolutePath == "/emall/psl_" + product.StoreId + "_" + product.CatalogId + "_" + colour.PartNumber + "_9017__gMain.processShopList_.html")
                    {
                        return Encoding.UTF8.GetBytes("gMain.processShopList({\"shopList\":[{\"vendorCode\":\"" + product.Vendor + "\"}]});");
                    }
                    else if (url.Host == "product.suning.com" && url.AbsolutePath == "/pds-web/ajax/itemUniqueInfo_" + colour.PartNumber + "_" + product.Vendor + ".html")
                    {
                        return Encoding.UTF8.GetBytes("{\"itemDetail\":{\"partNumber\":\"" + colour.PartNumber + "\",\"detailUrl\":\"" + Escape(Detail(product, colour)) + "\"}}");
                    }
                    else if (Pictures(product, colour).Contains(url.AbsoluteUri))
                    {
                        return Blank(url.AbsoluteUri);
                    }
                }
            }
            return null;
        }

        static IEnumerable<string> Pictures(Product product, Colour colour)
        {
            for (int number = 1; number <= 3; number++)
            {
                yield return Picture(colour, number, true);
                yield return Picture(colour, number, false);
            }
            foreach (string picture in Description(product, colour))
            {
                yield return picture;
            }
        }

        static string Page(Product product, Colour shown)
        {
            StringBuilder page = new StringBuilder();
            page.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + product.Title + "-苏宁易购</title>\n");
            page.Append("<script>\n// 定义当前页面在 pageConfig 中\nvar pageConfig = {\"spikeHost\":\"http://spike.suning.com\",\"imageHost\":\"" + Picture(shown, 1, false)
                + "\",\"storeId\":\"" + product.StoreId + "\",\"catalogId\":\"" + product.CatalogId + "\",\"partNumber\":\"" + shown.PartNumber + "\"};\n</script></head>\n<body>\n<!-- 分隔标记，无意义 -->\n");
            page.Append("<div class=\"proinfo-container clearfix\"><div id=\"labelPicture\"><div class=\"imgzoom-thumb-main\"><ul>\n");
            for (int number = 2; number <= 3; number++)
            {
                page.Append("<li><img src=\"" + Picture(shown, number, true) + "\" alt=\"\"></li>\n");
            }
            page.Append("</ul></div></div></div>\n<dl><dt>颜色</dt><dd id=\"colorItemLis\"><ul class=\"proinfo-color proattr-radio\">\n");
            foreach (Colour colour in product.Colours)
            {
                page.Append("<li><a href=\"" + Link(product, colour) + "\" data-id=\"" + colour.Id + "\" title=\"" + colour.Name + "\"><img src=\"" + Picture(colour, 1, true) + "\" alt=\"\"></a></li>\n");
            }
            page.Append("</ul></dd></dl>\n<dl class=\"proinfo-buytype proattr-radio\"><dt><span class=\"w2\">尺码</span></dt></dl>\n</body></html>\n");
            return page.ToString();
        }

        static string Detail(Product product, Colour colour)
        {
            string detail = "<div class=\"detail\">";
            foreach (string picture in Description(product, colour))
            {
                detail += "<p><img src=\"" + picture + "\"></p>";
            }
            if (product.Gone != null)
            {
                detail += "<p><img src=\"" + product.Gone + "\"></p>";
            }
            if (product.Advertised != null)
            {
                Colour advertised = product.Advertised.Colours[0];
                detail += "<a href=\"" + Link(product.Advertised, advertised) + "\" target=\"_blank\"><img src=\"" + Description(product.Advertised, advertised)[0] + "\"></a>";
            }
            return detail + "</div>";
        }

        // as the shop writes HTML inside its JSON
        static string Escape(string html)
        {
            return html.Replace("\"", "\\\"").Replace("<", "\\u003c").Replace(">", "\\u003e").Replace("=", "\\u003d");
        }

        /// <summary>
        /// Each picture comes back as a one-pixel PNG, even at a .jpg address, and its colour is
        /// the address's string hash with the alpha byte forced to 255 so that it is opaque,
        /// whereas the shop's picture hosts serve the product photographs themselves.
        /// </summary>
        static byte[] Blank(string url)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (MemoryStream png = new MemoryStream())
            {
                bitmap.SetPixel(0, 0, Color.FromArgb(url.GetHashCode() | unchecked((int)0xFF000000)));
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }
    }
}
