<%@ Page Language="C#" Inherits="ASP.NET._Default" EnableEventValidation="false" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>WEB打印控件演示</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>押金单：
            <asp:Button ID="BtnDepositPreview" runat="server" Text="押金单预览" OnClick="BtnDepositPreview_Click" />
            <asp:Button ID="BtnDepositPrint" runat="server" Text="押金单直接打印" OnClick="BtnDepositPrint_Click" />
            <asp:Button ID="BtnDepsitAmtDesign" runat="server" Text="押金单设计" OnClick="BtnDepsitAmtDesign_Click" />
            <asp:Button ID="BtnDepsitAmtDesignPost" runat="server" Text="押金单设计(保存到服务器)" OnClick="BtnDepsitAmtDesignPost_Click" />
        </p>
        <p>押金单(域名注册)：
            <asp:Button ID="BtnDepositPreviewD" runat="server" Text="押金单预览" OnClick="BtnDepositPreviewD_Click" />
            <asp:Button ID="BtnDepositPrintD" runat="server" Text="押金单直接打印" OnClick="BtnDepositPrintD_Click" />
        </p>
        <p>入库单(主从表)：
            <asp:Button ID="BtnMasterPreview" runat="server" Text="入库单预览" OnClick="BtnMasterPreview_Click" />
            <asp:Button ID="BtnMasterDesign" runat="server" Text="入库单设计" OnClick="BtnMasterDesign_Click" />
            <asp:Button ID="BtnMasterPreviewD" runat="server" Text="入库单预览(域名注册)" OnClick="BtnMasterPreviewD_Click" />
        </p>
        <p>物料图片：
            <asp:Button ID="BtnPicturePreview" runat="server" Text="物料图片预览" OnClick="BtnPicturePreview_Click" />
            <asp:Button ID="BtnPictureDesign" runat="server" Text="物料图片设计" OnClick="BtnPictureDesign_Click" />
            <asp:Button ID="BtnPicturePreviewD" runat="server" Text="物料图片预览(域名注册)" OnClick="BtnPicturePreviewD_Click" />
        </p>
        <p>打印机：
            <asp:Button ID="BtnPrinterList" runat="server" Text="取打印机列表" OnClick="BtnPrinterList_Click" />
            <asp:DropDownList ID="CmbPrinterList" runat="server"></asp:DropDownList>
        </p>
        <p>串口：
            <asp:TextBox ID="T1" runat="server"></asp:TextBox>
            <asp:Button ID="BtnPrintCOM" runat="server" Text="写COM1端口" OnClick="BtnPrintCOM_Click" />
        </p>
    </form>
</body>
</html>
