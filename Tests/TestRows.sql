-- The tests' own rows, loaded beside the tables of PrintTest/App_Data/PrintTest.sql.
INSERT INTO CashLog VALUES (N'001', N'T001', '2026-12-01T08:09:10', N'S01', 1, N'YJ', N'押金', N'房费\押金', 880.5, N'U02', N'王五', N'B01', N'A01', N'', 1, N'银行卡', 0, 0, N'G01', N'O''Brien', N'1001', '2026-12-01T00:00:00', N'CK01', NULL);
INSERT INTO InInfo VALUES (N'001', N'IN001', N'采购入库', '2026-12-02T10:00:00', N'W01', N'总仓', N'U01', N'张三', 1, 60, N'', N'');
INSERT INTO InMaterial VALUES (7, N'001', N'IN001', N'M001', N'可乐', N'355ml', N'01', N'KL', N'酒水', 3, 20, 60, N'罐', 100, N'', 0, N'');
INSERT INTO MaterialInfo VALUES (N'001', N'M001', N'可乐', N'355ml', N'酒水', N'01', N'KL', N'罐', 3, 1, 100, 10, N'Material01.bmp', N'');
INSERT INTO MaterialInfo VALUES (N'001', N'M002', N'大米', N'25kg', N'原料', N'02', N'DM', N'袋', 120, 0, 50, 5, N'', N'');
INSERT INTO MaterialInfo VALUES (N'001', N'M003', N'面粉', N'25kg', N'原料', N'02', N'MF', N'袋', 90, 0, 50, 5, N'Missing.bmp', N'');
