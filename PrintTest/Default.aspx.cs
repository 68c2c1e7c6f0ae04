/*
 * Serves a demo page whose buttons each answer a postback by writing a client-side script that
 * drives a browser-side print ActiveX object. Each report handler reads a report template from the
 * Frp folder as hex text through FileToString, queries SQL Server through the
 * PrintTestConnectionString connection, and turns the resulting DataTables into rowset-style XML
 * with TableToXml. The picture handlers also collect image files with TablePictureToStr. All of
 * this is spliced into single-quoted JavaScript string arguments, with JsEscape keeping free text
 * inside those literals. Each handler then strips Environment.NewLine from the script and writes
 * it with Response.Write.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace ASP.NET
{
/// <summary>
/// Code-behind page class that keeps no state of its own between requests, so every click handler
/// rebuilds its template, data and script from scratch.
/// </summary>
public class _Default : System.Web.UI.Page
{
    /// <summary>
    /// ASP.NET fills these fields from the page markup, so each name must match a server control ID
    /// there; the generated scripts also look up CmbPrinterList and T1 by these same IDs through
    /// document.getElementById.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Button BtnDepositPreview;
    protected System.Web.UI.WebControls.Button BtnDepsitAmtDesign;
    protected System.Web.UI.WebControls.Button BtnDepositPreviewD;
    protected System.Web.UI.WebControls.Button BtnPrinterList;
    protected System.Web.UI.WebControls.Button BtnDepositPrint;
    protected System.Web.UI.WebControls.Button BtnDepsitAmtDesignPost;
    protected System.Web.UI.WebControls.Button BtnDepositPrintD;
    protected System.Web.UI.WebControls.DropDownList CmbPrinterList;
    protected System.Web.UI.WebControls.Button BtnMasterPreview;
    protected System.Web.UI.WebControls.Button BtnMasterDesign;
    protected System.Web.UI.WebControls.Button BtnMasterPreviewD;
    protected System.Web.UI.WebControls.TextBox T1;
    protected System.Web.UI.WebControls.Button BtnPrintCOM;
    protected System.Web.UI.WebControls.Button BtnPicturePreview;
    protected System.Web.UI.WebControls.Button BtnPictureDesign;
    protected System.Web.UI.WebControls.Button BtnPicturePreviewD;

    /// <summary>
    /// Prepares text for a single-quoted JavaScript literal inside a script block. Backslashes are
    /// doubled first. If quotes went first, a'b would become a\'b and then a\\'b, and the
    /// now-doubled backslash would let the quote end the literal. Angle brackets become \x3C and
    /// \x3E, so a value holding &lt;/script&gt; cannot close the block. Line breaks are left alone
    /// because the handlers remove them afterwards. A null Value throws.
    /// </summary>
    private string JsEscape(string Value)
    {
        return Value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("<", "\\x3C").Replace(">", "\\x3E");
    }

    /// <summary>
    /// Serialises a DataTable into rowset-style XML with two sections: an s:Schema block with one
    /// s:AttributeType per supported column, then an rs:data block with one z:row element per
    /// DataRow whose attributes carry the field values. Only ten column types are handled: Int64,
    /// Boolean, String, DateTime, Decimal, Double, Int32, Single, Int16 and Byte. Columns of any
    /// other type are left out of both sections. The result goes through JsEscape because every
    /// caller places it inside a quoted script argument.
    /// </summary>
    private string TableToXml(DataTable DtTable)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        System.Xml.XmlWriterSettings xml_set = new System.Xml.XmlWriterSettings();
        // Indenting inserts line breaks between elements; the handlers later delete every
        // Environment.NewLine from the whole script, which leaves only the indentation spaces.
        // Omitting the declaration makes the output start directly at the root element.
        xml_set.Indent = true;
        xml_set.OmitXmlDeclaration = true;

        using (System.Xml.XmlWriter xml_obj = System.Xml.XmlWriter.Create(sb, xml_set))
        {
            // The root element declares the s, dt, rs and z prefixes. Every later call passes a
            // prefix with a null namespace, so the writer resolves each one against these
            // declarations; renaming a prefix here means renaming it in every call below.
            xml_obj.WriteStartElement("xml");
            xml_obj.WriteAttributeString("xmlns", "s", null, "u");
            xml_obj.WriteAttributeString("xmlns", "dt", null, "u");
            xml_obj.WriteAttributeString("xmlns", "rs", null, "u");
            xml_obj.WriteAttributeString("xmlns", "z", null, "#R");
            // The schema section nests one s:ElementType named row inside s:Schema, and the column
            // loop fills that element with one s:AttributeType per supported column.
            xml_obj.WriteStartElement("s", "Schema", null);
            xml_obj.WriteAttributeString("id", "RowsetSchema");
            xml_obj.WriteStartElement("s", "ElementType", null);
            xml_obj.WriteAttributeString("name", "row");
            xml_obj.WriteAttributeString("content", "eltOnly");
            xml_obj.WriteAttributeString("rs", "updatable", null, "true");
            foreach (DataColumn dc in DtTable.Columns)
            {
                // The same ten-type test appears again in the data loop below. Both lists must
                // stay identical, or rows would carry attributes the schema never declared, or
                // declared columns would never get values.
                if (dc.DataType.Name == "Int64" || dc.DataType.Name == "Boolean" || dc.DataType.Name == "String" || dc.DataType.Name == "DateTime" || dc.DataType.Name == "Decimal"
                 || dc.DataType.Name == "Double" || dc.DataType.Name == "Int32" || dc.DataType.Name == "Single" || dc.DataType.Name == "Int16" || dc.DataType.Name == "Byte")
                {
                    xml_obj.WriteStartElement("s", "AttributeType", null);
                    xml_obj.WriteAttributeString("name", dc.ColumnName);
                    // rs:number is the column's 1-based ordinal in the DataTable, not a count of
                    // the columns written, so skipped columns leave gaps. With Id (Int32), Photo
                    // (Byte[]) and Name (String), Id gets 1, Photo is skipped and Name gets 3.
                    xml_obj.WriteAttributeString("rs", "number", null, (dc.Ordinal + 1).ToString());
                    xml_obj.WriteAttributeString("rs", "nullable", null, "true");
                    xml_obj.WriteAttributeString("rs", "maydefer", null, "true");
                    xml_obj.WriteAttributeString("rs", "writeunknown", null, "true");
                    // basetable is the DataTable's name. The handlers set it through the table
                    // name passed to Fill, such as CashLog or InInfo.
                    xml_obj.WriteAttributeString("rs", "basetable", null, DtTable.TableName);
                    xml_obj.WriteAttributeString("rs", "basecolumn", null, dc.ColumnName);
                    // Each branch writes one nested s:datatype element with a dt:type code and a
                    // fixed dt:maxLength. Only the String branch takes its length from the column
                    // itself.
                    if (dc.DataType.Name == "Int64")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "i8");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "8");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "Boolean")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "boolean");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "2");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "String")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "string");
                        // MaxLength is filled in by the FillSchema call each handler makes before
                        // Fill. Without that call, DataColumn.MaxLength keeps its default of -1,
                        // and -1 would be written here.
                        xml_obj.WriteAttributeString("dt", "maxLength", null, dc.MaxLength.ToString());
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "DateTime")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "dateTime");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "16");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "Decimal")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "number");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "19");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "Double")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "float");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "8");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "Int32")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "int");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "4");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "Single")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "r4");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "4");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "Int16")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "i2");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "2");
                        xml_obj.WriteEndElement();
                    }
                    else if (dc.DataType.Name == "Byte")
                    {
                        xml_obj.WriteStartElement("s", "datatype", null);
                        xml_obj.WriteAttributeString("dt", "type", null, "ui1");
                        xml_obj.WriteAttributeString("dt", "maxLength", null, "1");
                        xml_obj.WriteEndElement();
                    }
                    // Closes this column's s:AttributeType. It sits inside the type test, so an
                    // unsupported column opens and closes nothing.
                    xml_obj.WriteEndElement();
                }
            }
            // These two calls close s:ElementType and then s:Schema, in that order, before the
            // data section starts.
            xml_obj.WriteEndElement();
            xml_obj.WriteEndElement();

            // The data section holds one z:row per DataRow, in table order. An empty table still
            // yields the schema followed by an empty rs:data element.
            xml_obj.WriteStartElement("rs", "data", null);
            foreach (DataRow dr in DtTable.Rows)
            {
                xml_obj.WriteStartElement("z", "row", null);
                foreach (DataColumn dc in DtTable.Columns)
                {
                    // Null fields are skipped, so a null shows up as a missing attribute on that
                    // row rather than as an empty string; this matches the rs:nullable flag
                    // written in the schema.
                    if (dr.IsNull(dc))
                    {
                        continue;
                    }

                    if (dc.DataType.Name == "Int64" || dc.DataType.Name == "Boolean" || dc.DataType.Name == "String" || dc.DataType.Name == "DateTime" || dc.DataType.Name == "Decimal"
                     || dc.DataType.Name == "Double" || dc.DataType.Name == "Int32" || dc.DataType.Name == "Single" || dc.DataType.Name == "Int16" || dc.DataType.Name == "Byte")
                    {
                        // DateTime values become the date, a literal T, then a 24-hour time, in
                        // the pattern yyyy-MM-ddTHH:mm:ss. No fraction of a second and no offset
                        // are written.
                        if (dc.DataType.Name == "DateTime")
                        {
                            System.DateTime TmpDateTime = System.Convert.ToDateTime(dr[dc]);
                            xml_obj.WriteAttributeString(dc.ColumnName, TmpDateTime.ToString("yyyy-MM-dd") + "T" + TmpDateTime.ToString("HH:mm:ss"));
                        }
                        else
                        {
                            // Every other supported type uses ToString(). A Boolean comes out as
                            // True or False, and a Decimal keeps the scale it was stored with, so
                            // 12.50 stays 12.50.
                            xml_obj.WriteAttributeString(dc.ColumnName, dr[dc].ToString());
                        }
                    }
                }
                xml_obj.WriteEndElement();
            }
            // These close rs:data and then the root element. Leaving the using block disposes the
            // writer, which flushes everything it holds into sb.
            xml_obj.WriteEndElement();
            xml_obj.WriteEndElement();
        }

        // The StringBuilder is read only after the using block, so the writer has been flushed and
        // disposed before its text is taken; reading inside the block could return a truncated
        // document.
        return JsEscape(sb.ToString());
    }

    /// <summary>
    /// Returns a file's bytes as uppercase hex, two characters per byte, so the result is always
    /// twice the file length. A three-byte file holding 0, 10 and 255 becomes 000AFF. A missing
    /// file gives an empty string instead of an exception. Hex digits include no quote, backslash
    /// or angle bracket, which is why callers put the result into script literals without JsEscape.
    /// </summary>
    private string FileToString(string FileName)
    {
        // Lookup table from byte value to two-character hex text, rebuilt on every call.
        string[] DirHex = new string[256];

        for (int i = 0; i < 256; i++)
        {
            // Convert.ToString(i, 16) gives one digit for 0 to 15 (0 gives 0, 10 gives a), so
            // those values are padded with a leading zero. From 16 up it already gives two digits,
            // for example 171 gives ab, which ToUpper turns into AB.
            if (i == 0)
            {
                DirHex[i] = "00";
            }
            else if (i < 16)
            {
                DirHex[i] = "0" + System.Convert.ToString(i, 16).ToUpper();
            }
            else
            {
                DirHex[i] = System.Convert.ToString(i, 16).ToUpper();
            }
        }

        // Server.MapPath resolves relative paths such as .\Frp\DepositAmt.fr3 against the current
        // request's location. A missing file then produces an empty template or picture value
        // rather than an error.
        if (!System.IO.File.Exists(Server.MapPath(FileName)))
        {
            return "";
        }
        else
        {
            // The whole file is read at once, and each byte becomes two characters of response
            // text, so big templates or images grow the page quickly.
            byte[] TmpBuffer = System.IO.File.ReadAllBytes(Server.MapPath(FileName));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0; i < TmpBuffer.Length; i++)
            {
                // Each byte indexes the table directly; a byte's range of 0 to 255 always falls
                // inside the 256 entries.
                sb.Append(DirHex[TmpBuffer[i]]);
            }

            TmpBuffer = null;

            return sb.ToString();
        }
    }

    /// <summary>
    /// Builds a chain of SavePictureFile script calls, one for each row whose PictureFieldName
    /// value names an existing file under the Image folder. Each call passes the escaped file name
    /// and the file's hex content. Rows are handled in table order with no de-duplication, so two
    /// rows naming the same file send it twice. An empty table, or one with no usable names,
    /// returns an empty string. A column name missing from the table makes the DataRow indexer
    /// throw.
    /// </summary>
    private string TablePictureToStr(DataTable DtTable, string PictureFieldName)
    {
        string PictureSave = "";

        foreach (DataRow dr in DtTable.Rows)
        {
            // A DBNull field converts to an empty string, so null and blank names are both caught
            // by the check below. Trim also removes surrounding spaces before the file lookup.
            string PictureFileName = dr[PictureFieldName].ToString().Trim();

            if (PictureFileName == "")
            {
                continue;
            }

            // The path is built from the stored name relative to the request location. Checking
            // existence here means a missing image adds no call at all, instead of a call with
            // empty content from FileToString.
            string PicturePath = ".\\Image\\" + PictureFileName;
            if (!System.IO.File.Exists(Server.MapPath(PicturePath)))
                continue;

            string PictureValue = FileToString(PicturePath);
            // The name is escaped because it comes from the database, while the hex content needs
            // no escaping. A row holding a.bmp adds SavePictureFile('a.bmp' , '<hex>' ) on
            // ObjPrintMange. The calls only work where the script has already created that
            // variable.
            PictureSave = PictureSave + "ObjPrintMange.SavePictureFile('" + JsEscape(PictureFileName) + "' , '" + PictureValue + "' );";
        }

        return PictureSave;
    }

    /// <summary>
    /// Nothing happens on load; all output comes from the button handlers during postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Previews the deposit slip from the DepositAmt.fr3 template, four header fields and one
    /// CashLog row, ending in ShowReport. BtnDepositPrint, BtnDepsitAmtDesign, BtnDepositPreviewD,
    /// BtnDepositPrintD and BtnDepsitAmtDesignPost repeat the same data steps and differ only in
    /// the script tail.
    /// </summary>
    protected void BtnDepositPreview_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\DepositAmt.fr3");
        string MasterMainData;
        // Header names and values are parallel lists split by `~, and the nth name pairs with the
        // nth value. Both hold four entries and must change together. The values go into the
        // script without JsEscape, so they must not contain a single quote or a backslash.
        string MasterHeardName = "ShopName`~PrintDepositAdd`~PrintPaperNo`~Title";
        string MasterHeardValue = "测试酒楼`~说明：本单据为贵客押金收取凭证，盖章有效。退房时请出示，遗失者自负，请妥善保存。退房时间为12:00时，延时退房18:00时以前按半天房费收取，18:00时以后算全天房价。押金单有效期为一个月，过期作废。       贵重物品请交前台寄存，未寄存丢失自负。      谢谢！`~身份证：1234567890123456`~押金单";

        // The connection string is looked up by name in configuration. If that entry is missing,
        // the lookup yields null and the ToString call throws.
        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        // top 1 limits the master data to a single CashLog row. No ORDER BY is given, so the
        // server decides which row comes back.
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select top 1 CashNo, CashDate, CashAmt, PayName, GuestName, RoomNo, ItemRemark, CashUserName, Remark From CashLog", SqlCnnDB);
        // FillSchema runs before Fill so the columns carry their source types and MaxLength, which
        // TableToXml writes into the schema.
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "CashLog");
        objSqlDataAdapter.Fill(objDataSet, "CashLog");
        // The XML is built from the in-memory table; only after that are the DataSet disposed and
        // the connection closed.
        MasterMainData = TableToXml(objDataSet.Tables["CashLog"]);
        
        objDataSet.Dispose();
        SqlCnnDB.Close();

        // The script runs on window.onload, after the page has rendered. If creating the object
        // fails, it offers the installer download and stops. If the object's Version is lower than
        // a fixed version string, it sends the browser to the installer. Otherwise it makes the
        // CheckReg call, sets the print and page-setup URLs and four margins, and calls
        // ShowReport. ShowReport gets the hex template, header names, header values, master XML
        // and five empty strings.
        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                " ObjPrintMange.PrintURL='http://www.printdemo.example/ASPPost/PrintNum.asp?FileName=DepsitAmt.fr3'; " +
                " ObjPrintMange.PageSetURL='http://www.printdemo.example/ASPPost/PageSet.asp?FileName=DepsitAmt.fr3'; " +
                " ObjPrintMange.LeftMargin=25; ObjPrintMange.RightMargin=10; ObjPrintMange.TopMargin=10; ObjPrintMange.BottomMargin=10;" +
                "ObjPrintMange.ShowReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
                "ObjPrintMange = null; } </script>";
        // Removes every Environment.NewLine from the script, including those the indented
        // XmlWriter put between elements and any inside database text. This keeps each quoted
        // argument on one line, since JavaScript string literals cannot hold raw line breaks.
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        // Written during the click event, the script lands ahead of the page's rendered markup,
        // which is why it waits for onload.
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Same data as the preview, but the script calls PrintReport instead of ShowReport and sets no
    /// URLs or margins. Afterwards it reloads Default.aspx with a plain GET, so a browser refresh
    /// does not repeat the postback.
    /// </summary>
    protected void BtnDepositPrint_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\DepositAmt.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName`~PrintDepositAdd`~PrintPaperNo`~Title";
        string MasterHeardValue = "测试酒楼`~说明：本单据为贵客押金收取凭证，盖章有效。退房时请出示，遗失者自负，请妥善保存。退房时间为12:00时，延时退房18:00时以前按半天房费收取，18:00时以后算全天房价。押金单有效期为一个月，过期作废。       贵重物品请交前台寄存，未寄存丢失自负。      谢谢！`~身份证：1234567890123456`~押金单";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select top 1 CashNo, CashDate, CashAmt, PayName, GuestName, RoomNo, ItemRemark, CashUserName, Remark From CashLog", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "CashLog");
        objSqlDataAdapter.Fill(objDataSet, "CashLog");
        MasterMainData = TableToXml(objDataSet.Tables["CashLog"]);

        objDataSet.Dispose();
        SqlCnnDB.Close();

        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                "ObjPrintMange.PrintReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
                "ObjPrintMange = null; window.location='./Default.aspx'; } </script>";
        
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Master-detail preview: InInfo rows become the master XML, and InMaterial rows become the
    /// detail XML passed as ShowReport's fifth argument.
    /// </summary>
    protected void BtnMasterPreview_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\InInfo.fr3");
        string MasterMainData;
        string MasterSlaveData;
        string MasterHeardName = "ShopName";
        string MasterHeardValue = "测试酒楼";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        // Select * takes every column. Any column whose type TableToXml does not handle is quietly
        // left out of the XML.
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * From InInfo", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "InInfo");
        objSqlDataAdapter.Fill(objDataSet, "InInfo");
        // One adapter fills both tables. Changing its CommandText between the two Fill calls
        // reuses the same command and the open connection, and each Fill targets its own table
        // name.
        objSqlDataAdapter.SelectCommand.CommandText = "Select * From InMaterial";
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "InMaterial");
        objSqlDataAdapter.Fill(objDataSet, "InMaterial");
        MasterMainData = TableToXml(objDataSet.Tables["InInfo"]);
        MasterSlaveData = TableToXml(objDataSet.Tables["InMaterial"]);
        objDataSet.Dispose();
        SqlCnnDB.Close();

        // MasterOptions is called with the InNo column name before ShowReport. Renaming that
        // column in the database means changing this literal as well.
        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                "ObjPrintMange.MasterOptions(1, 'InNo', 0 );" +
                "ObjPrintMange.ShowReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '" + MasterSlaveData + "', '', '', '', '');" +
                "ObjPrintMange = null; } </script>";

        // Newline removal matters more here, because two indented XML documents are embedded.
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Previews MaterialInfo with images. Each row's PictureFile image and a fixed Title.bmp are
    /// sent as SavePictureFile calls before ShowReport.
    /// </summary>
    protected void BtnPicturePreview_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\Material.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName";
        string MasterHeardValue = "测试酒楼";
        string MasterPictureSave;

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * From MaterialInfo", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "MaterialInfo");
        objSqlDataAdapter.Fill(objDataSet, "MaterialInfo");
        MasterMainData = TableToXml(objDataSet.Tables["MaterialInfo"]);
        // PictureFile has to match both the MaterialInfo column and the 'PictureFile' text in the
        // second AddPicturePrint call below; keep all three in step.
        MasterPictureSave = TablePictureToStr(objDataSet.Tables["MaterialInfo"], "PictureFile");
        objDataSet.Dispose();
        SqlCnnDB.Close();

        // Title.bmp is appended after the row pictures in every case. If the file is missing,
        // FileToString returns an empty string and the call is still made with empty content. The
        // name is a quote-free literal, so it needs no JsEscape.
        string TitlePicture = "Title.bmp";
        string TitleValue = FileToString(".\\Image\\" + TitlePicture);
        MasterPictureSave = MasterPictureSave + "ObjPrintMange.SavePictureFile('" + TitlePicture + "' , '" + TitleValue + "' );"; 

        // The picture calls are placed after object creation and CheckReg but before
        // AddPicturePrint and ShowReport, so every image has been passed before the report call.
        string ResultHtml = "<script language='javascript'>" +
        "window.onload = function() { " +
        "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
        "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
        "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
        " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
        MasterPictureSave +
        "ObjPrintMange.AddPicturePrint('PicTitle', 0, 'Title.bmp','1', 1 );" +
        "ObjPrintMange.AddPicturePrint('PicMaterial', 1, 'PictureFile','1', 0 );" +
        "ObjPrintMange.ShowReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
        "ObjPrintMange = null; } </script>";

        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Opens the deposit template in design mode with the same data as the preview. ReportFileName
    /// is set to DepositAmt.fr3 before DesignReport, while the template contents still come from
    /// the hex string. No print URLs or margins are set.
    /// </summary>
    protected void BtnDepsitAmtDesign_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\DepositAmt.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName`~PrintDepositAdd`~PrintPaperNo`~Title";
        string MasterHeardValue = "测试酒楼`~说明：本单据为贵客押金收取凭证，盖章有效。退房时请出示，遗失者自负，请妥善保存。退房时间为12:00时，延时退房18:00时以前按半天房费收取，18:00时以后算全天房价。押金单有效期为一个月，过期作废。       贵重物品请交前台寄存，未寄存丢失自负。      谢谢！`~身份证：1234567890123456`~押金单";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select top 1 CashNo, CashDate, CashAmt, PayName, GuestName, RoomNo, ItemRemark, CashUserName, Remark From CashLog", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "CashLog");
        objSqlDataAdapter.Fill(objDataSet, "CashLog");
        MasterMainData = TableToXml(objDataSet.Tables["CashLog"]);

        objDataSet.Dispose();
        SqlCnnDB.Close();

        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                " ObjPrintMange.ReportFileName='DepositAmt.fr3'; " +
                " ObjPrintMange.DesignReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
                "ObjPrintMange = null; } </script>";
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Design-mode counterpart of BtnMasterPreview_Click: it loads the same two tables, calls
    /// MasterOptions, and sets ReportFileName to InInfo.fr3 before DesignReport.
    /// </summary>
    protected void BtnMasterDesign_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\InInfo.fr3");
        string MasterMainData;
        string MasterSlaveData;
        string MasterHeardName = "ShopName";
        string MasterHeardValue = "测试酒楼";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * From InInfo", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "InInfo");
        objSqlDataAdapter.Fill(objDataSet, "InInfo");
        objSqlDataAdapter.SelectCommand.CommandText = "Select * From InMaterial";
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "InMaterial");
        objSqlDataAdapter.Fill(objDataSet, "InMaterial");
        // The master and detail XML are built separately, each with its own schema, and both must
        // be ready before the DataSet is disposed.
        MasterMainData = TableToXml(objDataSet.Tables["InInfo"]);
        MasterSlaveData = TableToXml(objDataSet.Tables["InMaterial"]);
        objDataSet.Dispose();
        SqlCnnDB.Close();

        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                "ObjPrintMange.MasterOptions(1, 'InNo', 0 );" +
                " ObjPrintMange.ReportFileName='InInfo.fr3'; " +
                " ObjPrintMange.DesignReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '" + MasterSlaveData + "', '', '', '', '');" +
                "ObjPrintMange = null; } </script>";

        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Design-mode counterpart of BtnPicturePreview_Click: it sends the same pictures and
    /// AddPicturePrint calls, then sets ReportFileName to Material.fr3 before DesignReport.
    /// </summary>
    protected void BtnPictureDesign_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\Material.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName";
        string MasterHeardValue = "测试酒楼";
        string MasterPictureSave;

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * From MaterialInfo", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "MaterialInfo");
        objSqlDataAdapter.Fill(objDataSet, "MaterialInfo");
        MasterMainData = TableToXml(objDataSet.Tables["MaterialInfo"]);
        // The field name here is tied to the AddPicturePrint call in the script, just as in the
        // preview handler.
        MasterPictureSave = TablePictureToStr(objDataSet.Tables["MaterialInfo"], "PictureFile");
        objDataSet.Dispose();
        SqlCnnDB.Close();

        string TitlePicture = "Title.bmp";
        string TitleValue = FileToString(".\\Image\\" + TitlePicture);
        MasterPictureSave = MasterPictureSave + "ObjPrintMange.SavePictureFile('" + TitlePicture + "' , '" + TitleValue + "' );"; 

        string ResultHtml = "<script language='javascript'>" +
        "window.onload = function() { " +
        "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
        "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
        "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
        " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
        MasterPictureSave +
        "ObjPrintMange.AddPicturePrint('PicTitle', 0, 'Title.bmp','1', 1 );" +
        "ObjPrintMange.AddPicturePrint('PicMaterial', 1, 'PictureFile','1', 0 ); " +
        " ObjPrintMange.ReportFileName='Material.fr3'; " +
        " ObjPrintMange.DesignReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
        "ObjPrintMange = null; } </script>";

        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Same as BtnDepositPreview_Click except that the script calls CheckDomainName instead of
    /// CheckReg and sets no URLs or margins.
    /// </summary>
    protected void BtnDepositPreviewD_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\DepositAmt.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName`~PrintDepositAdd`~PrintPaperNo`~Title";
        string MasterHeardValue = "测试酒楼`~说明：本单据为贵客押金收取凭证，盖章有效。退房时请出示，遗失者自负，请妥善保存。退房时间为12:00时，延时退房18:00时以前按半天房费收取，18:00时以后算全天房价。押金单有效期为一个月，过期作废。       贵重物品请交前台寄存，未寄存丢失自负。      谢谢！`~身份证：1234567890123456`~押金单";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select top 1 CashNo, CashDate, CashAmt, PayName, GuestName, RoomNo, ItemRemark, CashUserName, Remark From CashLog", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "CashLog");
        objSqlDataAdapter.Fill(objDataSet, "CashLog");
        // Same single CashLog row as the other deposit handlers, so their outputs differ only in
        // the script tail.
        MasterMainData = TableToXml(objDataSet.Tables["CashLog"]);

        objDataSet.Dispose();
        SqlCnnDB.Close();

        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckDomainName('printdemo.example', 'YOUR_DOMAIN_KEY'); " +
                "ObjPrintMange.ShowReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
                "ObjPrintMange = null; } </script>";
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Same as BtnDepositPrint_Click except that CheckDomainName replaces CheckReg. It still
    /// reloads Default.aspx after PrintReport.
    /// </summary>
    protected void BtnDepositPrintD_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\DepositAmt.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName`~PrintDepositAdd`~PrintPaperNo`~Title";
        string MasterHeardValue = "测试酒楼`~说明：本单据为贵客押金收取凭证，盖章有效。退房时请出示，遗失者自负，请妥善保存。退房时间为12:00时，延时退房18:00时以前按半天房费收取，18:00时以后算全天房价。押金单有效期为一个月，过期作废。       贵重物品请交前台寄存，未寄存丢失自负。      谢谢！`~身份证：1234567890123456`~押金单";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select top 1 CashNo, CashDate, CashAmt, PayName, GuestName, RoomNo, ItemRemark, CashUserName, Remark From CashLog", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "CashLog");
        objSqlDataAdapter.Fill(objDataSet, "CashLog");
        MasterMainData = TableToXml(objDataSet.Tables["CashLog"]);

        objDataSet.Dispose();
        SqlCnnDB.Close();

        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckDomainName('printdemo.example', 'YOUR_DOMAIN_KEY'); " +
                "ObjPrintMange.PrintReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
                "ObjPrintMange = null; window.location='./Default.aspx'; } </script>";
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Same as BtnMasterPreview_Click except that CheckDomainName replaces CheckReg; the
    /// MasterOptions call and the two XML arguments are unchanged.
    /// </summary>
    protected void BtnMasterPreviewD_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\InInfo.fr3");
        string MasterMainData;
        string MasterSlaveData;
        string MasterHeardName = "ShopName";
        string MasterHeardValue = "测试酒楼";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * From InInfo", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "InInfo");
        objSqlDataAdapter.Fill(objDataSet, "InInfo");
        objSqlDataAdapter.SelectCommand.CommandText = "Select * From InMaterial";
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "InMaterial");
        objSqlDataAdapter.Fill(objDataSet, "InMaterial");
        MasterMainData = TableToXml(objDataSet.Tables["InInfo"]);
        MasterSlaveData = TableToXml(objDataSet.Tables["InMaterial"]);
        objDataSet.Dispose();
        SqlCnnDB.Close();

        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
               "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckDomainName('printdemo.example', 'YOUR_DOMAIN_KEY'); " +
                "ObjPrintMange.MasterOptions(1, 'InNo', 0 );" +
                "ObjPrintMange.ShowReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '" + MasterSlaveData + "', '', '', '', '');" +
                "ObjPrintMange = null; } </script>";

        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Same as BtnPicturePreview_Click except that CheckDomainName replaces CheckReg; the picture
    /// calls still come before AddPicturePrint and ShowReport.
    /// </summary>
    protected void BtnPicturePreviewD_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\Material.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName";
        string MasterHeardValue = "测试酒楼";
        string MasterPictureSave;

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select * From MaterialInfo", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "MaterialInfo");
        objSqlDataAdapter.Fill(objDataSet, "MaterialInfo");
        MasterMainData = TableToXml(objDataSet.Tables["MaterialInfo"]);
        MasterPictureSave = TablePictureToStr(objDataSet.Tables["MaterialInfo"], "PictureFile");
        objDataSet.Dispose();
        SqlCnnDB.Close();

        string TitlePicture = "Title.bmp";
        string TitleValue = FileToString(".\\Image\\" + TitlePicture);
        // The title image is added after the row images here too, so the order of SavePictureFile
        // calls is the table's row order followed by Title.bmp.
        MasterPictureSave = MasterPictureSave + "ObjPrintMange.SavePictureFile('" + TitlePicture + "' , '" + TitleValue + "' );"; 

        string ResultHtml = "<script language='javascript'>" +
        "window.onload = function() { " +
        "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
        "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
        "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
        " ObjPrintMange.CheckDomainName('printdemo.example', 'YOUR_DOMAIN_KEY'); " +
        MasterPictureSave +
        "ObjPrintMange.AddPicturePrint('PicTitle', 0, 'Title.bmp','1', 1 );" +
        "ObjPrintMange.AddPicturePrint('PicMaterial', 1, 'PictureFile','1', 0 );" +
        "ObjPrintMange.ShowReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
        "ObjPrintMange = null; } </script>";

        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Same as BtnDepsitAmtDesign_Click, with one extra step: PostURL is set after ReportFileName
    /// and before DesignReport.
    /// </summary>
    protected void BtnDepsitAmtDesignPost_Click(object sender, EventArgs e)
    {
        string FrpXmlValue = FileToString(".\\Frp\\DepositAmt.fr3");
        string MasterMainData;
        string MasterHeardName = "ShopName`~PrintDepositAdd`~PrintPaperNo`~Title";
        string MasterHeardValue = "测试酒楼`~说明：本单据为贵客押金收取凭证，盖章有效。退房时请出示，遗失者自负，请妥善保存。退房时间为12:00时，延时退房18:00时以前按半天房费收取，18:00时以后算全天房价。押金单有效期为一个月，过期作废。       贵重物品请交前台寄存，未寄存丢失自负。      谢谢！`~身份证：1234567890123456`~押金单";

        System.Data.SqlClient.SqlConnection SqlCnnDB = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["PrintTestConnectionString"].ToString());
        SqlCnnDB.Open();

        DataSet objDataSet = new DataSet();
        System.Data.SqlClient.SqlDataAdapter objSqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter("Select top 1 CashNo, CashDate, CashAmt, PayName, GuestName, RoomNo, ItemRemark, CashUserName, Remark From CashLog", SqlCnnDB);
        objSqlDataAdapter.FillSchema(objDataSet, SchemaType.Source, "CashLog");
        objSqlDataAdapter.Fill(objDataSet, "CashLog");
        MasterMainData = TableToXml(objDataSet.Tables["CashLog"]);

        objDataSet.Dispose();
        SqlCnnDB.Close();

        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                " ObjPrintMange.ReportFileName='DepositAmt.fr3'; " +
                " ObjPrintMange.PostURL='http://www.printdemo.example/ASPPost/Show.asp?FileName=DepsitAmt.fr3'; " +
                " ObjPrintMange.DesignReport('" + FrpXmlValue + "' , '" + MasterHeardName + "', '" + MasterHeardValue + "', '" + MasterMainData + "', '', '', '', '', '');" +
                "ObjPrintMange = null; } </script>";
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }

    /// <summary>
    /// Fills the CmbPrinterList drop-down on the client from the object's PrinterList text. That
    /// text is split on semicolons, and the loop stops one short of the last piece: A;B; splits
    /// into A, B and an empty string, so only A and B become options. Each option gets value 0. The
    /// list is emptied first, so repeated clicks do not pile up entries. The options exist only in
    /// the browser, not in the server control's items.
    /// </summary>
    protected void BtnPrinterList_Click(object sender, EventArgs e)
    {
        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                " var ObjCmbPrinterList = document.getElementById('CmbPrinterList'); var strPrinterList = ObjPrintMange.PrinterList; " +
                " var arrayPrinterList = strPrinterList.split(';');" +
                " ObjCmbPrinterList.innerHTML = '';" +
                " for (var i = 0; i < arrayPrinterList.length-1; i++) { " +
                " ObjCmbPrinterList[i] = new Option(arrayPrinterList[i], 0); } ObjPrintMange = null; } </script>";
        // The script has no XML or template in it, but it is flattened and written the same way as
        // the report scripts.
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }
    
    /// <summary>
    /// Sends the T1 text to a serial port through the object. The script sets COM1, 9600 baud, byte
    /// size 8, stop bits 0, a 3000 timeout and isCheckPrint 0. It prepends character code 27, the
    /// ASCII escape character, to the typed text and calls WriteComData. A result of 0 shows a
    /// success alert; any other result is shown in a failure alert.
    /// </summary>
    protected void BtnPrintCOM_Click(object sender, EventArgs e)
    {
        string ResultHtml = "<script language='javascript'>" +
                "window.onload = function() { " +
                "try { var ObjPrintMange =  new ActiveXObject('WebPrint.WebPrintUnit'); }" +
                "catch(e) { if( confirm('打印控件未安装，现在下载吗?') ) { window.location='./PrintActivex.exe'; } return; }" +
                "var OldVersion=ObjPrintMange.Version; NewVerion='5.0(2011-08-01)'; if(OldVersion < NewVerion) { ObjPrintMange = null; alert('打印控件需升级。请先进行下载，下载后关闭IE，然后安装升级版。'); window.location='./PrintActivex.exe'; return;  }" +
                " ObjPrintMange.CheckReg('公司名称', 'YOUR_REGISTRATION_KEY'); " +
                " ObjPrintMange.ComName = 'COM1'; " +
                " ObjPrintMange.BaudRate = 9600; " +
                " ObjPrintMange.Stopbits = 0; " +
                " ObjPrintMange.Bytesize = 8; " +
                " ObjPrintMange.TimeOut = 3000; " +
                " ObjPrintMange.isCheckPrint = 0; " +
                " strData=String.fromCharCode(27)+document.getElementById('T1').value; " +
                " Result = ObjPrintMange.WriteComData(strData); " +
                " if( Result == 0 ) alert('写端口成功！'); " +
                " else alert('写端口失败！失败原因：' + Result); " +
                " ObjPrintMange = null; " +
                "} </script>";
        // Newline removal here touches only the script text itself, since the T1 value is read in
        // the browser at run time.
        ResultHtml = ResultHtml.Replace(Environment.NewLine, string.Empty);
        Response.Write(ResultHtml);
    }
}
}
