/*
 * Drives the master-data pages after an admin login. Each test creates its own uniquely named
 * rows, walks the add, search, select, view, edit and delete postbacks, and checks both the page
 * messages and the tables behind them. SelectRow finds a grid row by its cell text, paging up to
 * 49 times, and posts that row's Select command. AsyncError posts a button in an update panel and
 * expects the error page. Call posts JSON straight to the AutoComplete service, whose answers come
 * wrapped in a "d" property.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace LS.Tests
{
    /// <summary>Master data: lines, product categories, products, product browser, analysis and
    /// prevention categories, and the AutoComplete service.</summary>
    public class MaintenanceTests
    {

        private static Browser Admin(string page)
        {
            // Each page is opened in a new Browser with its own login, so no test reuses another's
            // session.
            Browser browser = new Browser();
            browser.LogIn("admin", "admin");
            browser.Get(page);
            return browser;
        }

        /// <summary>Clicks the Select link of the grid row that shows text, paging the grid until found.</summary>
        private static string SelectRow(Browser browser, string grid, string text)
        {
            // When no Page$page link is found, nothing is posted and the next pass tries the next
            // number against the same HTML.
            for (int page = 1; page < 50; page++)
            {
                // Matches a Select link's postback, with quotes as &#39;, that is followed
                // directly by a cell whose whole text is text. Regex.Escape keeps that text
                // literal. Group 1 is the grid's control name and group 2 the Select$n argument.
                Match row = Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*" + grid + ")&#39;,&#39;(Select\\$\\d+)&#39;\\)[^<]*</a></td><td>" + Regex.Escape(text) + "</td>");
                if (row.Success)
                {
                    return browser.Post(Browser.Values("__EVENTTARGET", row.Groups[1].Value, "__EVENTARGUMENT", row.Groups[2].Value), null);
                }
                Match pager = Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*" + grid + ")&#39;,&#39;Page\\$" + page + "&#39;\\)");
                if (pager.Success)
                {
                    browser.Post(Browser.Values("__EVENTTARGET", pager.Groups[1].Value, "__EVENTARGUMENT", "Page$" + page), null);
                }
            }
            // No matching row in 49 pages fails the test.
            throw new Exception("no row " + text);
        }

        /// <summary>Clicks a button whose handler throws, in a partial postback of the panel; returns
        /// the message the error page shows.</summary>
        private static string AsyncError(Browser browser, string button, string panel)
        {
            browser.Post(null, button, panel);
            // The URL check proves the partial postback ended on the error page, where
            // lblDetailError holds the message.
            Assert.Contains("/ErrorMessage.aspx", browser.Url);
            return browser.Text("lblDetailError");
        }

        /// <summary>Calls a method of Maintenance/AutoComplete.asmx as the page script does (JSON).</summary>
        private static string Call(string method, string json)
        {
            // A plain WebClient carries none of the Browser's cookies, so the service is reached
            // without the login session.
            WebClient client = new WebClient();
            client.Headers["Content-Type"] = "application/json; charset=utf-8";
            return client.UploadString(Browser.Root + "Maintenance/AutoComplete.asmx/" + method, json);
        }

        private static int NewCategory(string name)
        {
            // RETURNING gives back the new ID. Convert.ToInt32 accepts whichever numeric type
            // arrives.
            return Convert.ToInt32(Db.Scalar("INSERT INTO L_ProductType (ProductTypeName) VALUES (@p0) RETURNING ProductTypeID", name));
        }

        private static void NewProduct(string name, int category)
        {
            Db.Scalar("INSERT INTO L_ProductInfo (ProductName, ProductTypeID) VALUES (@p0, @p1)", name, category);
        }

        [Fact]
        public void LinesAreAddedSearchedViewedEditedAndDeleted()
        {
            string name = Db.Unique("Line "), renamed = Db.Unique("Line ");
            Browser browser = Admin("Maintenance/LineInfoManager.aspx");
            // The search box is wired to the GetLineNameList method of the AutoComplete service.
            Assert.Contains("AutoCompleteBehavior('ctl00_ContentPlaceHolder1_txtLineName', '/Maintenance/AutoComplete.asmx', 'GetLineNameList'", browser.Html);
            browser.Post(null, "imgAdd");
            Assert.Equal("Add Line Information", browser.Text("lblFunction"));
            browser.Post(Browser.Values("LineNameTextBox", name), "InsertButton");
            Assert.Equal("Added successfully.", browser.Text("lblMessage"));

            // Substring(5) drops the five-character "Line " prefix, so a partial name is searched
            // and must still find exactly one row.
            browser.Post(Browser.Values("txtLineName", name.Substring(5)), "imgSearch");
            Assert.Single(Regex.Matches(browser.Html, "Select\\$\\d+"));
            // The row is selected before imgView, which shows the chosen line's name read-only.
            SelectRow(browser, "sgvlineInfo", name);
            browser.Post(null, "imgView");
            Assert.Equal("View", browser.Text("lblFunction"));
            Assert.Equal(name, browser.Text("LineNameLabel"));

            browser.Post(null, "imgEdit");
            // Edit mode puts the name in LineNameTextBox; the update must leave exactly one row
            // under the new name.
            browser.Post(Browser.Values("LineNameTextBox", renamed), "UpdateButton");
            Assert.Equal("Updated successfully.", browser.Text("lblMessage"));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_LineInfo WHERE LineName = @p0", renamed));

            browser.Post(Browser.Values("txtLineName", renamed), "imgSearch");
            SelectRow(browser, "sgvlineInfo", renamed);
            // The delete runs as a partial postback of upSgv, whose response text carries the
            // message.
            Assert.Contains("Deleted successfully.", browser.Post(null, "imgDelete", "upSgv"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_LineInfo WHERE LineName = @p0", renamed));
            // Reloading the page clears the selection, so the next delete reaches the no-selection
            // error.
            browser.Get("Maintenance/LineInfoManager.aspx");
            Assert.Equal("Please select a record to delete.", AsyncError(browser, "imgDelete", "upSgv"));
        }

        [Fact]
        public void ProductCategoriesAreAddedEditedAndDeletedUnlessInUse()
        {
            string name = Db.Unique("Cat "), renamed = Db.Unique("Cat "), used = Db.Unique("Cat ");
            // used gets a product, so deleting that category must be refused.
            NewProduct(Db.Unique("Prod "), NewCategory(used));
            Browser browser = Admin("Maintenance/ProductCategoryManager.aspx");
            browser.Post(Browser.Values("ProductTypeNameTextBox", name), "InsertButton");
            Assert.Equal("Added successfully.", browser.Text("lblMessage"));

            // Selecting a row switches the form to edit. After the update the insert button is
            // back.
            SelectRow(browser, "sgvProductCategory", name);
            browser.Post(Browser.Values("ProductTypeNameTextBox", renamed), "UpdateButton");
            Assert.Equal("Updated successfully.", browser.Text("lblMessage"));
            Assert.Contains("InsertButton", browser.Html);

            SelectRow(browser, "sgvProductCategory", used);
            // Deleting a category still referenced by a product goes to the error page with the
            // in-use message.
            Assert.Equal("This record is in use and cannot be deleted.", AsyncError(browser, "ibtnDelete", "UpdatePanel2"));
            // Reloading leaves the error page and drops the selection before the renamed row is
            // chosen.
            browser.Get("Maintenance/ProductCategoryManager.aspx");
            SelectRow(browser, "sgvProductCategory", renamed);
            Assert.Contains("Deleted successfully.", browser.Post(null, "ibtnDelete", "UpdatePanel2"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_ProductType WHERE ProductTypeName = @p0", renamed));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_ProductType WHERE ProductTypeName = @p0", used));
        }

        [Fact]
        public void ProductsAreAddedWithTheirCategorySearchedEditedAndDeleted()
        {
            string category = Db.Unique("Cat "), later = Db.Unique("Cat "), name = Db.Unique("Prod "), renamed = Db.Unique("Prod ");
            int categoryID = NewCategory(category);
            Browser browser = Admin("Maintenance/ProductManager.aspx");
            browser.Post(null, "imgAdd");
            Assert.Equal("Add", browser.Text("lblFunction"));
            // A category created after the insert form opened is not in its list until
            // btnReloadProductType refreshes the list.
            int laterID = NewCategory(later);
            Assert.DoesNotContain(later, browser.Html);
            browser.Post(null, "btnReloadProductType");
            Assert.Contains("value=\"" + laterID + "\">" + later + "</option>", browser.Html);
            // The product is inserted with the category chosen by its ID in ddlProductType.
            browser.Post(Browser.Values("ProductNameTextBox", name, "ddlProductType", categoryID.ToString()), "InsertButton");
            Assert.Equal("Added successfully.", browser.Text("lblMessage"));

            browser.Post(Browser.Values("txtProductName", name), "imgSearch");
            SelectRow(browser, "sgvProductInfo", name);
            browser.Post(null, "imgView");
            Assert.Equal(category, browser.Text("ProductTypeNameLabel"));
            browser.Post(null, "imgEdit");
            // Edit mode preselects the product's current category by ID.
            Assert.Contains("<option selected=\"selected\" value=\"" + categoryID + "\">", browser.Html);
            // Updating with laterID moves the product to the other category, as the stored
            // ProductTypeID shows.
            browser.Post(Browser.Values("ProductNameTextBox", renamed, "ddlProductType", laterID.ToString()), "UpdateButton");
            Assert.Equal("Updated successfully.", browser.Text("lblMessage"));
            Assert.Equal(laterID, Db.Scalar("SELECT ProductTypeID FROM L_ProductInfo WHERE ProductName = @p0", renamed));

            browser.Post(Browser.Values("txtProductName", renamed), "imgSearch");
            SelectRow(browser, "sgvProductInfo", renamed);
            // Deleting in the UpdatePanel2 partial postback removes the renamed product's row.
            Assert.Contains("Deleted successfully.", browser.Post(null, "imgDelete", "UpdatePanel2"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_ProductInfo WHERE ProductName = @p0", renamed));
        }

        [Fact]
        public void ProductBrowserShowsTheSelectedProductsDetails()
        {
            string category = Db.Unique("Cat "), name = Db.Unique("Prod ");
            int categoryID = NewCategory(category);
            NewProduct(name, categoryID);
            Browser browser = Admin("Maintenance/ProductView.aspx");
            browser.Post(Browser.Values("txtProductName", name), "imgSearch");
            // Searching by the full unique name must find exactly one row.
            Assert.Single(Regex.Matches(browser.Html, "Select\\$\\d+"));
            SelectRow(browser, "sgvProductInfo", name);
            Assert.Equal(name, browser.Text("ProductNameLabel"));
            // The details view shows the product's category as the selected option.
            Assert.Contains("<option selected=\"selected\" value=\"" + categoryID + "\">" + category + "</option>", browser.Html);
        }

        [Fact]
        public void AnalysisCategoriesAreFilteredByStopReasonAddedEditedAndDeleted()
        {
            string one = Db.Unique("Cause "), all = Db.Unique("Cause "), renamed = Db.Unique("Cause ");
            Browser browser = Admin("AnalysisType.aspx");
            Assert.Equal("Add", browser.Text("lblOp"));
            // The filter list uses -1 for All, so only the form's list has the empty-valued All
            // option.
            Assert.Single(Regex.Matches(browser.Html, "value=\"\">All</option>"));
            browser.Post(Browser.Values("TypeNameTextBox", one, "fvType$ddlStopName", "5"), "InsertButton");
            Assert.Equal("Saved successfully.", browser.Text("lblMessage"));
            // A name 100 characters longer than a valid one fails to save, with the failure
            // message.
            browser.Post(Browser.Values("TypeNameTextBox", one + new string('x', 100), "fvType$ddlStopName", "5"), "InsertButton");
            Assert.Equal("Saving failed.", browser.Text("lblMessage"));
            // Saving with the empty All option stores StopReasonID -1.
            browser.Post(Browser.Values("TypeNameTextBox", all, "fvType$ddlStopName", ""), "InsertButton");
            Assert.Equal(-1, Db.Scalar("SELECT StopReasonID FROM L_AnalysisType WHERE AnalysisTypeName = @p0", all));

            // Changing the filter list posts as its own event target. Filtering on reason 5 shows
            // the reason-5 category and hides the all-reasons one.
            browser.Post(Browser.Values("__EVENTTARGET", browser.Name("ctl00$ContentPlaceHolder1$ddlStopName"), "ctl00$ContentPlaceHolder1$ddlStopName", "5"), null);
            Assert.Contains(">" + one + "</td>", browser.Html);
            Assert.DoesNotContain(all, browser.Html);
            // The -1 filter shows only categories stored for all reasons, with their stop-reason
            // cell reading All.
            browser.Post(Browser.Values("__EVENTTARGET", "ctl00$ContentPlaceHolder1$ddlStopName", "ctl00$ContentPlaceHolder1$ddlStopName", "-1"), null);
            Assert.Matches(">" + all + "</td><td>\\s*<span id=\"[^\"]*lblSN[^\"]*\">All</span>", browser.Html);
            Assert.DoesNotContain(one, browser.Html);

            SelectRow(browser, "gvType", all);
            Assert.Equal("Edit", browser.Text("lblOp"));
            // Editing an all-reasons category maps the stored -1 back to the empty-valued All
            // option.
            Assert.Contains("<option selected=\"selected\" value=\"\">All</option>", browser.Html);
            // Saving with reason 4 stores 4 and returns the form to Add.
            browser.Post(Browser.Values("TypeNameTextBox", renamed, "fvType$ddlStopName", "4"), "UpdateButton");
            Assert.Equal("Modified successfully.", browser.Text("lblMessage"));
            Assert.Equal("Add", browser.Text("lblOp"));
            Assert.Equal(4, Db.Scalar("SELECT StopReasonID FROM L_AnalysisType WHERE AnalysisTypeName = @p0", renamed));

            browser.Get("AnalysisType.aspx");
            SelectRow(browser, "gvType", renamed);
            Assert.Contains("Deleted successfully.", browser.Post(null, "ibtnDelete", "UpdatePanel1"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_AnalysisType WHERE AnalysisTypeName = @p0", renamed));
            browser.Get("AnalysisType.aspx");
            Assert.Equal("Please select a record first.", AsyncError(browser, "ibtnDelete", "UpdatePanel1"));
        }

        [Fact]
        public void PreventionCategoryForAllStopReasonsIsStoredAsGeneral()
        {
            string all = Db.Unique("Measure ");
            Browser browser = Admin("Action/PreventType.aspx");
            Assert.Equal("Add", browser.Text("lblOp"));
            // As with analysis categories, an overlong name fails to save.
            browser.Post(Browser.Values("TypeNameTextBox", all + new string('x', 100), "fvType$ddlStopName", ""), "InsertButton");
            Assert.Equal("Saving failed.", browser.Text("lblMessage"));
            browser.Post(Browser.Values("TypeNameTextBox", all, "fvType$ddlStopName", ""), "InsertButton");
            // Choosing All stores StopReasonID -1, and the -1 filter then lists the category.
            Assert.Equal(-1, Db.Scalar("SELECT StopReasonID FROM L_PreventType WHERE PreventTypeName = @p0", all));
            browser.Post(Browser.Values("__EVENTTARGET", "ctl00$ContentPlaceHolder1$ddlStopName", "ctl00$ContentPlaceHolder1$ddlStopName", "-1"), null);
            Assert.Contains(">" + all + "</td>", browser.Html);
        }

        [Fact]
        public void AutoCompleteSuggestsLinesProductsLineStopsAndSuppliers()
        {
            string tag = Db.Unique("");
            // The tag sits in the middle of each line name, after A or B, so the service calls
            // below show matching inside names, not only at the start.
            foreach (string line in new[] { "A" + tag + "x1", "A" + tag + "x2", "B" + tag + "y3" })
            {
                Db.Scalar("INSERT INTO L_LineInfo (LineName) VALUES (@p0)", line);
            }
            NewProduct("P" + tag, NewCategory(Db.Unique("Cat ")));
            string stop = Db.Unique("T");
            Db.Scalar("INSERT INTO L_StopInfoDetail (LineStopID) VALUES (@p0)", stop);

            // All three lines come back although none of them starts with the tag.
            Assert.Equal("{\"d\":[\"A" + tag + "x1\",\"A" + tag + "x2\",\"B" + tag + "y3\"]}", Call("GetLineNameList", "{\"prefixText\":\"" + tag + "\",\"count\":10}"));
            // count caps the number of results: 1 returns only the first line.
            Assert.Equal("{\"d\":[\"A" + tag + "x1\"]}", Call("GetLineNameList", "{\"prefixText\":\"" + tag + "\",\"count\":1}"));
            // "*" acts as a wildcard: tag*2 matches only the x2 line.
            Assert.Equal("{\"d\":[\"A" + tag + "x2\"]}", Call("GetLineNameList", "{\"prefixText\":\"" + tag + "*2\",\"count\":10}"));
            // With no match, d is null rather than an empty array.
            Assert.Equal("{\"d\":null}", Call("GetLineNameList", "{\"prefixText\":\"" + tag + "zz\",\"count\":10}"));
            Assert.Equal("{\"d\":[\"P" + tag + "\"]}", Call("GetProductNameList", "{\"prefixText\":\"" + tag + "\",\"count\":10}"));
            // Line-stop IDs are looked up the same way by prefixText and count.
            Assert.Equal("{\"d\":[\"" + stop + "\"]}", Call("GetAllLineStopID", "{\"prefixText\":\"" + stop + "\",\"count\":1}"));

            // Supplier names use the same "*" wildcard, with count 2 capping the list.
            Assert.Equal("{\"d\":[\"Acme Components\",\"Apex Plastics\"]}", Call("getSupplierNameList", "{\"prefixText\":\"a*e\",\"count\":2}"));
            // The name-to-ID and ID-to-name lookups each return a single string, or null for an
            // unknown name.
            Assert.Equal("{\"d\":\"S0002\"}", Call("getSupplierIDByName", "{\"SupplierName\":\"Apex Plastics\"}"));
            Assert.Equal("{\"d\":null}", Call("getSupplierIDByName", "{\"SupplierName\":\"Nobody\"}"));
            Assert.Equal("{\"d\":\"Bright Metal Works\"}", Call("getSupplierNameByID", "{\"SupplierID\":\"S0003\"}"));
        }
    }
}
