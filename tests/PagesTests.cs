/*
 * Drives the demo pages of the shared Site over HTTP and checks what GridViewEx and its helpers
 * render: ticked boxes, the radio choice, copied text, sorting, paging, numbering, cut texts,
 * highlighted rows, drag handles, a sticky header and the Excel export. Each test gets a page,
 * posts back from it with Post or Click, and reads a label, the inputs or a grid column from the
 * HTML that comes back. Posting twice from one Page sends the same view state both times, so the
 * second post starts from the first fetch and not from the first post.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace TestJzLib.Tests
{
    public class PagesTests(Site site) : IClassFixture<Site>
    {
        /// <summary>
        /// Button names carry the page's naming-container prefix, and a test appends the button's
        /// number, so Button + 1 names Button1.
        /// </summary>
        private const string Button = "ctl00$ContentPlaceHolder1$Button";

        /// <summary>
        /// Both ends are included, so Numbers(10, 19) gives the ten strings "10" to "19".
        /// </summary>
        private static string[] Numbers(int from, int to) => Enumerable.Range(from, to - from + 1).Select(i => i.ToString()).ToArray();

        /// <summary>
        /// Counts non-overlapping occurrences: splitting "a,b,a" at "a" gives three pieces, so the
        /// count is 2.
        /// </summary>
        private static int Count(string html, string text) => html.Split(text).Length - 1;

        [Fact]
        public void CheckBoxDemoWritesTheTickedIndexes()
        {
            Page page = site.Get("CheckBoxDemo.aspx");
            string[] boxes = page.Inputs("checkbox");
            // Posting "on" under a checkbox's name ticks it, and there is one box per data row, so
            // boxes[2] is row 2.
            Page ticked = page.Post(boxes[2], "on", boxes[5], "on", Button + 1, "");
            Assert.Equal("2,5", ticked.Label);
            Assert.Equal(2, Count(ticked.Html, "checked=\"checked\""));
            // This posts from the first fetch with no box named, so nothing is ticked and the
            // label is empty.
            Assert.Equal("", page.Post(Button + 1, "").Label);
        }

        [Fact]
        public void CheckDataKeysWritesTheTickedIds()
        {
            Page page = site.Get("CheckDataKeys.aspx");
            string[] boxes = page.Inputs("checkbox");
            // The label shows data keys, so the expected "3,7" means that rows 3 and 7 have the
            // keys 3 and 7.
            Assert.Equal("3,7", page.Post(boxes[3], "on", boxes[7], "on", Button + 2, "").Label);
        }

        [Fact]
        public void RadioColumnWritesTheChosenValueAndKeepsItChosen()
        {
            Page page = site.Get("RadioColumn.aspx");
            string[] radios = page.Inputs("radio");
            // There is one radio per data row, 51 in all, and they all share one name, so only one
            // can be chosen.
            Assert.Equal(51, radios.Length);
            Assert.Single(radios.Distinct());
            Page chosen = page.Post(radios[0], "7", Button + 1, "");
            Assert.Equal("7", chosen.Label);
            // No rebind happens, so the posted value is rendered checked again.
            Assert.Contains("value=\"7\" checked", chosen.Html);
            Assert.Equal("", page.Post(Button + 1, "").Label);
        }

        [Fact]
        public void DefaultCopiesTheShownTextIntoGridView1()
        {
            Page page = site.Get("Default.aspx").Post(Button + 1, "");
            Assert.Contains("<th scope=\"col\">ID</th><th scope=\"col\">Name</th>", page.Html);
            // GridView1 shows the copied text, so its column 1 matches column 3 of GridViewEx1,
            // and its column 0 runs from 0 to 50.
            Assert.Equal(page.Column(3), page.Column(1, "GridView1"));
            Assert.Equal(Numbers(0, 50), page.Column(0, "GridView1"));
        }

        [Fact]
        public void DefaultRebindClearsTheTicksAndTheChoice()
        {
            Page page = site.Get("Default.aspx");
            // A tick and a choice are posted with Button5, which rebinds the grid, and the rebind
            // clears both, so no "checked" is left.
            Page rebound = page.Post(page.Inputs("checkbox")[1], "on", page.Inputs("radio")[0], "4", Button + 5, "");
            Assert.DoesNotContain("checked", rebound.Html);
            Assert.Equal(Numbers(0, 50), rebound.Column(2));
        }

        [Fact]
        public void WebForm1OpensAsAnEmptyForm()
        {
            Assert.Matches("id=\"form1\">\\s*<div class=\"aspNetHidden\">\\s*<input[^>]*>\\s*</div>\\s*</form>", site.Get("WebForm1.aspx").Html);
        }

        [Fact]
        public void AotoSortSortsByTypeAndReversesOnTheSecondClick()
        {
            Page page = site.Get("AotoSort.aspx").Click("ID");
            Assert.Equal(Numbers(0, 50), page.Column(0));
            // This click posts the view state of the ascending page, which holds [ID] ASC, so the
            // same column flips to descending.
            Assert.Equal(Numbers(0, 50).Reverse(), page.Click("ID").Column(0));
            // The dates are parsed before the order is checked, so they are compared as dates and
            // not as text.
            DateTime[] dates = page.Click("Date of Birth").Column(2).Select(d => DateTime.Parse(d, CultureInfo.InvariantCulture)).ToArray();
            Assert.Equal(dates.Order(), dates);
            // The sort lives in one page's view state, so a fresh fetch of another demo still
            // lists its rows in their first order.
            Assert.Equal(Numbers(0, 50), site.Get("CheckBoxDemo.aspx").Column(1));
        }

        [Fact]
        public void AutoPagingPagesByTen()
        {
            Page page = site.Get("AutoPaging.aspx");
            // There are ten rows a page, so page 2 holds rows 10 to 19 and page 6 holds only row
            // 50 of the 51.
            Assert.Equal(Numbers(10, 19), page.Click("2").Column(0));
            Assert.Equal(["50"], page.Click("6").Column(0));
        }

        [Fact]
        public void CustomPageLinksDriveThePaging()
        {
            Page page = site.Get("CustomPage.aspx").Click("Next");
            Assert.Equal(Numbers(10, 19), page.Column(0));
            Assert.Contains("Page 2 of 6", page.Html);
            Assert.Equal(["50"], page.Click("Last").Column(0));
        }

        [Fact]
        public void NumberColumnGoesOnCountingOnPageTwo()
        {
            Page page = site.Get("NumberColumn.aspx");
            Assert.Equal(Numbers(1, 10), page.Column(0));
            // NumberColumn adds PageIndex * PageSize, so the first row of page 2 gets 1 * 10 + 0 +
            // 1 = 11.
            Assert.Equal(Numbers(11, 20), page.Click("2").Column(0));
        }

        [Fact]
        public void LongStrDemoCutsLongTextsAndKeepsThemAsTitle()
        {
            Page page = site.Get("LongStrDemo.aspx");
            Assert.Equal(Numbers(0, 50), page.Column(0));
            // The header is not cut, because only data rows are.
            Assert.Contains(">Date of Birth</th>", page.Html);
            string phone = page.Column(3)[0];
            // A cut text keeps MaxTextLength characters, here eight, and then "...".
            Assert.Matches("^555-\\d{4}\\.\\.\\.$", phone);
            // The title holds the whole text: the eight kept characters and two more digits.
            Assert.Matches("<td title=\"" + phone[..8] + "\\d\\d\">" + phone + "</td>", page.Html);
        }

        [Fact]
        public void MouseBehaviorHighlightsTheDataRows()
        {
            // The quotes around the colour come out as &#39; inside the attribute, and 51 counts
            // data rows only, not the header.
            Assert.Equal(51, Count(site.Get("MouseBehavior.aspx").Html, "<tr onmouseover=\"this.oldColor=this.style.backgroundColor;this.style.backgroundColor=&#39;#FFCC66&#39;\" onmouseout=\"this.style.backgroundColor=this.oldColor\">"));
        }

        [Fact]
        public void ResizeHeaderSendsTheDragHandles()
        {
            Assert.Contains("getElementById('ctl00_ContentPlaceHolder1_GridViewEx1').rows[0].cells", site.Get("ResizeHeader.aspx").Html);
        }

        [Fact]
        public void LockHeaderScrollsTheRowsUnderAStickyHeader()
        {
            Assert.Contains("GridViewEx1 th{position:sticky;top:0;background:inherit}</style><div style=\"height:300px;overflow:auto\">", site.Get("LockHeader.aspx").Html);
        }

        [Fact]
        public void ExportDemoAnswersWithAnExcelAttachment()
        {
            Page export = site.Get("ExportDemo.aspx").Click("Export to Excel");
            Assert.Equal("application/vnd.ms-excel", export.Response.Content.Headers.ContentType.MediaType);
            Assert.Equal("GridViewEx1.xls", export.Response.Content.Headers.ContentDisposition.FileName);
            // The export holds only the grid's own markup, starting with its wrapping div, with no
            // export link before it.
            Assert.StartsWith("<div>", export.Html.TrimStart());
            // Paging is off for the export, so there are 52 rows: the header and all 51 data rows.
            Assert.Equal(52, Count(export.Html, "<tr>"));
        }
    }
}
