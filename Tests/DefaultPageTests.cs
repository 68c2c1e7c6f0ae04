/*
 * Drives Default.aspx through the shared SiteFixture and checks the JavaScript that each button's
 * handler writes ahead of the page. Script posts a button and cuts the answer down to that first
 * script block. Hex turns a served template or picture into the upper-case hex that the page must
 * embed byte for byte. Columns pulls each column's name, table, type and maximum length out of the
 * XML schema inside a script. xUnit builds the fixture once for the class, so every test posts to
 * the same running site and database, and the one test that moves a template puts it back in a
 * finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PrintTestModel;
using Xunit;

namespace PrintTest.Tests
{
    // Each job of Default.aspx, posted to the served site, and the rules that they rest on.
    public class DefaultPageTests : IClassFixture<SiteFixture>
    {
        /// <summary>
        /// The field-name list that every deposit button passes to ShowReport, PrintReport or
        /// DesignReport, with the names joined by `~ and quoted as JavaScript; the tests compare it
        /// character for character.
        /// </summary>
        private const string DepositHeardName = "'ShopName`~PrintDepositAdd`~PrintPaperNo`~Title'";
        // The CashLog row of TestRows.sql: its NULL Remark is left out; the quote and the backslash
        // are escaped for the script.
        private const string CashLogRow = @"\x3Cz:row CashNo=""T001"" CashDate=""2026-12-01T08:09:10"" CashAmt=""880.5"" PayName=""银行卡"" GuestName=""O\'Brien"" RoomNo=""1001"" ItemRemark=""房费\\押金"" CashUserName=""王五"" /\x3E";
        /// <summary>
        /// Built once by xUnit and shared by every test of the class, so all posts reach one served
        /// site.
        /// </summary>
        private readonly SiteFixture Site;

        public DefaultPageTests(SiteFixture Site)
        {
            this.Site = Site;
        }

        // The script that a button's handler writes before the page.
        private string Script(string Button, params string[] NamesAndValues)
        {
            // Post returns the whole page; the StartsWith check fails the test when the handler
            // wrote no script in front of it.
            string Answer = Site.Post(Button, NamesAndValues);
            Assert.StartsWith("<script language='javascript'>window.onload = function() { ", Answer);
            // IndexOf finds the first closing tag and 9 is the length of "</script>", so the tag
            // is kept and the rest of the page is cut off, and later assertions cannot match text
            // in the page's own markup.
            return Answer.Substring(0, Answer.IndexOf("</script>") + 9);
        }

        private static string Hex(string FileName)
        {
            // Convert.ToHexString writes upper-case hex with no separators, so the page must embed
            // the file in exactly that form for Contains to match.
            return Convert.ToHexString(File.ReadAllBytes(Path.Combine(SiteFixture.Site, FileName)));
        }

        // name, table, type and maxLength of each s:AttributeType in the script.
        private static (string Name, string Table, string Type, int MaxLength)[] Columns(string Script)
        {
            // The script escapes < and > as \x3C and \x3E, so [^\\]* keeps each match inside a
            // single tag. For example, name="CashNo" ... rs:basetable="CashLog" followed by
            // dt:type="string" dt:maxLength="20" yields ("CashNo", "CashLog", "string", 20).
            // Columns that lack a basetable or maxLength are not matched.
            return Regex.Matches(Script, @"AttributeType name=""(\w+)""[^\\]*rs:basetable=""(\w+)""[^\\]*\\x3E\s*\\x3Cs:datatype dt:type=""(\w+)"" dt:maxLength=""(\d+)""")
                .Select(Column => (Column.Groups[1].Value, Column.Groups[2].Value, Column.Groups[3].Value, int.Parse(Column.Groups[4].Value))).ToArray();
        }

        [Fact]
        public void PrinterListFillsCmbPrinterList()
        {
            string Result = Script("BtnPrinterList");
            // Registration has to be written before the printer list is read from the control.
            Assert.Contains("ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY');", Result);
            Assert.Contains("var ObjCmbPrinterList = document.getElementById('CmbPrinterList'); var strPrinterList = ObjPrintMange.PrinterList;", Result);
            Assert.Contains("ObjCmbPrinterList[i] = new Option(arrayPrinterList[i], 0);", Result);
        }

        [Fact]
        public void PrintComWritesEscAndT1ToCom1AfterThePrinterList()
        {
            // CmbPrinterList was filled in the browser: its value was never listed by the server.
            string Answer = Site.Post("BtnPrintCOM", "T1", "Hello", "CmbPrinterList", "HP LaserJet");
            // The page is not cut down to its script here, because the last check looks at the
            // form field inside the page.
            Assert.Contains("ObjPrintMange.ComName = 'COM1';", Answer);
            // The data written to the port is character 27 (ESC) followed by whatever T1 holds in
            // the browser.
            Assert.Contains("strData=String.fromCharCode(27)+document.getElementById('T1').value;  Result = ObjPrintMange.WriteComData(strData);", Answer);
            // The posted T1 value is written back into the field, which shows that the post kept
            // its form state.
            Assert.Contains("value=\"Hello\"", Answer);
        }

        [Fact]
        public void DepositPreviewShowsTheTemplateHeaderAndTopCashLogRow()
        {
            // Each pair is a button and its registration call: one preview uses CheckReg and the
            // other uses CheckDomainName, and the report they show must be the same.
            foreach ((string Button, string Check) in new[] { ("BtnDepositPreview", "CheckReg('公司名称'"), ("BtnDepositPreviewD", "CheckDomainName('printdemo.example'") })
            {
                string Result = Script(Button);
                Assert.Contains("ObjPrintMange." + Check, Result);
                // The ShowReport arguments are the template's hex, the field names, the `~-joined
                // field values (the shop name first and the title last) and then the CashLog XML.
                Assert.Contains("ObjPrintMange.ShowReport('" + Hex("Frp/DepositAmt.fr3") + "' , " + DepositHeardName + ", '测试酒楼`~说明：本单据为贵客押金收取凭证", Result);
                Assert.Contains("`~身份证：1234567890123456`~押金单', '\\x3Cxml xmlns:s=\"u\"", Result);
                Assert.Contains(CashLogRow, Result);
            }
        }

        [Fact]
        public void DepositPrintPrintsAndReturnsToThePage()
        {
            foreach (string Button in new[] { "BtnDepositPrint", "BtnDepositPrintD" })
            {
                string Result = Script(Button);
                Assert.Contains("ObjPrintMange.PrintReport('" + Hex("Frp/DepositAmt.fr3") + "' , " + DepositHeardName, Result);
                Assert.Contains(CashLogRow, Result);
                // After printing, the script releases the control and sends the browser back to
                // Default.aspx. EndsWith works only because Script cut the answer off at that
                // closing tag.
                Assert.EndsWith("ObjPrintMange = null; window.location='./Default.aspx'; } </script>", Result);
            }
        }

        [Fact]
        public void DepositDesignDesignsDepositAmtAndPostPostsIt()
        {
            // Both design buttons must design the same template with the same data. Only the Post
            // variant also sets a PostURL, and it is compared letter for letter.
            string Design = Script("BtnDepsitAmtDesign");
            string DesignPost = Script("BtnDepsitAmtDesignPost");
            foreach (string Result in new[] { Design, DesignPost })
            {
                Assert.Contains("ObjPrintMange.ReportFileName='DepositAmt.fr3';", Result);
                Assert.Contains("ObjPrintMange.DesignReport('" + Hex("Frp/DepositAmt.fr3") + "' , " + DepositHeardName, Result);
                Assert.Contains(CashLogRow, Result);
            }
            Assert.DoesNotContain("PostURL", Design);
            Assert.Contains("ObjPrintMange.PostURL='http://www.printdemo.example/ASPPost/Show.asp?FileName=DepsitAmt.fr3';", DesignPost);
        }

        [Fact]
        public void TableToXmlWritesStringMaxLengthAndSchema()
        {
            string Result = Script("BtnDepositPreview");
            // The lengths in column order. Remark is listed even though CashLogRow leaves it out,
            // because the schema names every column while the row omits NULL values.
            Assert.Equal(new[] { ("CashNo", 20), ("CashDate", 16), ("CashAmt", 8), ("PayName", 50), ("GuestName", 50), ("RoomNo", 20), ("ItemRemark", 200), ("CashUserName", 50), ("Remark", 200) },
                Columns(Result).Select(Column => (Column.Name, Column.MaxLength)));
            Assert.Contains("AttributeType name=\"Remark\" rs:number=\"9\" rs:nullable=\"true\" rs:maydefer=\"true\" rs:writeunknown=\"true\" rs:basetable=\"CashLog\" rs:basecolumn=\"Remark\"", Result);
        }

        [Fact]
        public void MissingTemplateGivesAnEmptyReport()
        {
            string Template = Path.Combine(SiteFixture.Site, "Frp", "DepositAmt.fr3");
            // The template is moved aside so that the served folder has no DepositAmt.fr3. The
            // finally block restores it so that the other tests still find it.
            File.Move(Template, Template + ".away");
            try
            {
                // With no template, the first ShowReport argument is an empty string and the
                // report is still shown.
                Assert.Contains("ObjPrintMange.ShowReport('' , " + DepositHeardName, Script("BtnDepositPreview"));
            }
            finally
            {
                File.Move(Template + ".away", Template);
            }
        }

        [Fact]
        public void StockInPreviewAndDesignCarryInInfoAndInMaterial()
        {
            foreach (string Button in new[] { "BtnMasterPreview", "BtnMasterPreviewD", "BtnMasterDesign" })
            {
                string Result = Script(Button);
                Assert.Contains("ObjPrintMange.MasterOptions(1, 'InNo', 0 );", Result);
                // "Report('" matches both ShowReport and DesignReport, so one assertion covers the
                // preview buttons and the design button alike.
                Assert.Contains("Report('" + Hex("Frp/InInfo.fr3") + "' , 'ShopName', '测试酒楼', '\\x3Cxml", Result);
                // The InInfo XML must come before the InMaterial XML, with the IN001 master row in
                // the first and its M001 detail row in the second. [^\\]* keeps the master match
                // inside its own row.
                Assert.Matches(@"\\x3Cz:row ShopNo=""001"" InNo=""IN001"" InType=""采购入库"" InDate=""2026-12-02T10:00:00"" [^\\]*/\\x3E.*', '\\x3Cxml.*\\x3Cz:row InMaterialId=""7"" ShopNo=""001"" InNo=""IN001"" MaterialNo=""M001""", Result);
            }
            Assert.Contains("ObjPrintMange.ReportFileName='InInfo.fr3';  ObjPrintMange.DesignReport(", Script("BtnMasterDesign"));
        }

        [Fact]
        public void PicturePreviewAndDesignSaveOnlyThePicturesThatExist()
        {
            foreach (string Button in new[] { "BtnPicturePreview", "BtnPicturePreviewD", "BtnPictureDesign" })
            {
                string Result = Script(Button);
                // M002 names no picture and M003 names one that is not in Image/: neither is saved.
                Assert.Equal(new[] { "Material01.bmp", "Title.bmp" }, Regex.Matches(Result, @"SavePictureFile\('([^']*)'").Select(Saved => Saved.Groups[1].Value));
                Assert.Contains("ObjPrintMange.SavePictureFile('Material01.bmp' , '" + Hex("Image/Material01.bmp") + "' );ObjPrintMange.SavePictureFile('Title.bmp' , '" + Hex("Image/Title.bmp") + "' );", Result);
                Assert.Contains("ObjPrintMange.AddPicturePrint('PicTitle', 0, 'Title.bmp','1', 1 );ObjPrintMange.AddPicturePrint('PicMaterial', 1, 'PictureFile','1', 0 );", Result);
                Assert.Contains("Report('" + Hex("Frp/Material.fr3") + "' , 'ShopName', '测试酒楼', '\\x3Cxml", Result);
                // All three material rows are served, including those whose pictures were not
                // saved.
                Assert.Equal(new[] { "M001", "M002", "M003" }, Regex.Matches(Result, @"z:row ShopNo=""001"" MaterialNo=""(\w+)""").Select(Row => Row.Groups[1].Value));
            }
            Assert.Contains("ObjPrintMange.ReportFileName='Material.fr3';  ObjPrintMange.DesignReport(", Script("BtnPictureDesign"));
        }

        // The row classes are the tables' columns: String, DateTime, double, Boolean and int are
        // served as TableToXml's string, dateTime, float, boolean and int.
        [Fact]
        public void RowClassesMatchTheServedColumns()
        {
            // Each column becomes "Table.Name:type", for example "CashLog.CashNo:string", drawn
            // from all three reports together.
            string[] Served = Columns(Script("BtnMasterPreview") + Script("BtnPicturePreview") + Script("BtnDepositPreview"))
                .Select(Column => Column.Table + "." + Column.Name + ":" + Column.Type).ToArray();
            // Single throws when a property's type is not one of these five (a Nullable<DateTime>
            // is named Nullable`1, for instance), and that fails the test.
            string[] TypeNames = { "String:string", "DateTime:dateTime", "Double:float", "Boolean:boolean", "Int32:int" };
            foreach (Type RowClass in new[] { typeof(MdInInfo), typeof(MdInMaterial), typeof(MdMaterialInfo), typeof(MdCashLog) })
            {
                // Substring(2) drops the class name's first two letters to get the table name, so
                // MdCashLog gives CashLog.Amount-style keys such as "CashLog.CashAmt:float".
                string[] Properties = RowClass.GetProperties().Select(Property => RowClass.Name.Substring(2) + "." + Property.Name + ":"
                    + TypeNames.Single(Name => Name.StartsWith(Property.PropertyType.Name + ":")).Split(':')[1]).ToArray();
                string[] Columns = Served.Where(Column => Column.StartsWith(RowClass.Name.Substring(2) + ".")).ToArray();
                if (RowClass == typeof(MdCashLog))
                {
                    // xUnit's Subset takes the superset first, so every served CashLog column must
                    // be a property of MdCashLog, while the class may have more.
                    Assert.Subset(Properties.ToHashSet(), Columns.ToHashSet());
                }
                else
                {
                    // Every other table must serve exactly the class's properties, in the same
                    // sequence.
                    Assert.Equal(Properties, Columns);
                }
            }
        }
    }
}
