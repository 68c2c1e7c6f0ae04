-- The PrintTest database of the web-printing demo: the tables of the PrintTestModel row classes
-- (PrintTestModel/ModelClasses.cs) and a few sample rows.

CREATE TABLE MaterialInfo (
    ShopNo nvarchar(10),
    MaterialNo nvarchar(20),
    MaterialName nvarchar(50),
    Spec nvarchar(50),
    MaterialUseType nvarchar(20),
    MaterialKindNo nvarchar(20),
    MaterialCode nvarchar(20),
    UnitName nvarchar(10),
    MaterialPrice float,
    IsWarning bit,
    MostWare float,
    LeastWare float,
    PictureFile nvarchar(100),
    Remark nvarchar(200)
);

CREATE TABLE InMaterial (
    InMaterialId int,
    ShopNo nvarchar(10),
    InNo nvarchar(20),
    MaterialNo nvarchar(20),
    MaterialName nvarchar(50),
    Spec nvarchar(50),
    MaterialKindNo nvarchar(20),
    MaterialCode nvarchar(20),
    MaterialUseType nvarchar(20),
    MaterialPrice float,
    MaterialNum float,
    MaterialAmt float,
    UnitName nvarchar(10),
    MaxNum float,
    AcceptNo nvarchar(20),
    AcceptMaterialID int,
    Remark nvarchar(200)
);

CREATE TABLE InInfo (
    ShopNo nvarchar(10),
    InNo nvarchar(20),
    InType nvarchar(20),
    InDate datetime,
    WareNo nvarchar(20),
    WareName nvarchar(50),
    UserNo nvarchar(20),
    UserName nvarchar(50),
    MaterialNum int,
    MaterialAmt float,
    SysRemark nvarchar(200),
    Remark nvarchar(200)
);

CREATE TABLE CashLog (
    ShopNo nvarchar(10),
    CashNo nvarchar(20),
    CashDate datetime,
    StationNo nvarchar(20),
    OverNum int,
    ItemNo nvarchar(20),
    ItemName nvarchar(50),
    ItemRemark nvarchar(200),
    CashAmt float,
    CashUserNo nvarchar(20),
    CashUserName nvarchar(50),
    BookNo nvarchar(20),
    AccountNo nvarchar(20),
    BillNo nvarchar(20),
    IsMorePay bit,
    PayName nvarchar(50),
    IsFinish bit,
    IsOverPay bit,
    GuestNo nvarchar(20),
    GuestName nvarchar(50),
    RoomNo nvarchar(20),
    ShopDate datetime,
    CheckNo nvarchar(20),
    Remark nvarchar(200)
);

INSERT INTO MaterialInfo VALUES (N'001', N'M001', N'可乐', N'355ml', N'酒水', N'01', N'KL', N'罐', 3.5, 1, 200, 20, N'Material01.bmp', N'');
INSERT INTO MaterialInfo VALUES (N'001', N'M002', N'大米', N'25kg', N'原料', N'02', N'DM', N'袋', 120, 0, 50, 5, N'', N'无图片');

INSERT INTO InInfo VALUES (N'001', N'IN20260801001', N'采购入库', '2026-08-01T09:30:00', N'W01', N'总仓', N'U01', N'张三', 2, 1375, N'', N'');
INSERT INTO InMaterial VALUES (1, N'001', N'IN20260801001', N'M001', N'可乐', N'355ml', N'01', N'KL', N'酒水', 3.5, 50, 175, N'罐', 200, N'', 0, N'');
INSERT INTO InMaterial VALUES (2, N'001', N'IN20260801001', N'M002', N'大米', N'25kg', N'02', N'DM', N'原料', 120, 10, 1200, N'袋', 50, N'', 0, N'');

INSERT INTO CashLog VALUES (N'001', N'C20260801001', '2026-08-01T14:05:00', N'S01', 0, N'YJ', N'押金', N'入住押金', 500, N'U01', N'张三', N'B001', N'A001', N'', 0, N'现金', 0, 0, N'G001', N'李四', N'8208', '2026-08-01T00:00:00', N'CK001', N'');
