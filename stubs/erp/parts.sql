-- Stand-in of the ERP's parts: the stock of a part in each warehouse and at each location (bin) of
-- a warehouse, and the part lines of a service order segment, with the procedures of the parts
-- panel (api/Part). The tables start empty; tests and tries fill them.
USE eservice_erp;

CREATE TABLE Part (
    Company varchar(6) NOT NULL,
    PartCode varchar(30) NOT NULL,
    PartDesc varchar(100) NULL,
    Unit varchar(10) NULL,
    PRIMARY KEY (Company, PartCode)
);

CREATE TABLE Warehouse (
    Company varchar(6) NOT NULL,
    WarehouseCode varchar(10) NOT NULL,
    WarehouseDesc varchar(100) NULL,
    PRIMARY KEY (Company, WarehouseCode)
);

-- The stock of a part in a warehouse: on hand, allocated in total, on order, allocated by
-- reservation, on hold, committed and available.
CREATE TABLE WarehouseStock (
    Company varchar(6) NOT NULL,
    PartCode varchar(30) NOT NULL,
    WarehouseCode varchar(10) NOT NULL,
    IOnHand int NOT NULL DEFAULT 0,
    TAlloc int NOT NULL DEFAULT 0,
    IOnOrd int NOT NULL DEFAULT 0,
    RAlloc int NOT NULL DEFAULT 0,
    OnHold int NOT NULL DEFAULT 0,
    InvCom int NOT NULL DEFAULT 0,
    InvAvl int NOT NULL DEFAULT 0,
    PRIMARY KEY (Company, PartCode, WarehouseCode)
);

CREATE TABLE LocationStock (
    Company varchar(6) NOT NULL,
    PartCode varchar(30) NOT NULL,
    WarehouseCode varchar(10) NOT NULL,
    BinLocation varchar(20) NOT NULL,
    IOnHand int NOT NULL DEFAULT 0,
    Allocated int NOT NULL DEFAULT 0,
    IOnOrd int NOT NULL DEFAULT 0,
    OnHold int NOT NULL DEFAULT 0,
    PRIMARY KEY (Company, PartCode, WarehouseCode, BinLocation)
);

-- A part line of a segment (ServiceOrderSegment of 03_orders.sql).
CREATE TABLE SegmentPart (
    Company varchar(6) NOT NULL,
    SONo varchar(20) NOT NULL,
    SOSNo int NOT NULL,
    LineNo int NOT NULL,
    PartCode varchar(30) NOT NULL,
    DeliveryType varchar(20) NULL,
    WarehouseCode varchar(10) NULL,
    EstQty int NOT NULL DEFAULT 0,
    ToBeDel int NOT NULL DEFAULT 0,
    Delivered int NOT NULL DEFAULT 0,
    BackOrder int NOT NULL DEFAULT 0,
    CoreCharge decimal(12,2) NOT NULL DEFAULT 0,
    PlannedReceiptDate date NULL,
    PartAddedOn datetime NULL,
    PartAddedBy varchar(50) NULL,
    PRIMARY KEY (Company, SONo, SOSNo, LineNo)
);

DELIMITER //

-- The stock of the part in each warehouse.
CREATE PROCEDURE eServicePlus_GetInventoryByWarehouse_V1(IN Company varchar(6), IN PartCode varchar(30))
BEGIN
    SELECT p.PartCode, p.PartDesc, s.WarehouseCode, w.WarehouseDesc, s.IOnHand, s.TAlloc, s.IOnOrd, s.RAlloc, s.OnHold, s.InvCom, p.Unit, s.InvAvl
    FROM WarehouseStock s
    JOIN Part p ON p.Company = s.Company AND p.PartCode = s.PartCode
    LEFT JOIN Warehouse w ON w.Company = s.Company AND w.WarehouseCode = s.WarehouseCode
    WHERE s.Company = Company AND s.PartCode = PartCode
    ORDER BY s.WarehouseCode;
END //

-- The stock of the part at each location of the warehouse.
CREATE PROCEDURE eServicePlus_GetInventoryByWarehouseLocation_V1(IN Company varchar(6), IN PartCode varchar(30), IN WarehouseCode varchar(10))
BEGIN
    SELECT p.PartCode, p.PartDesc, l.WarehouseCode, w.WarehouseDesc, l.BinLocation, l.IOnHand, l.Allocated, l.IOnOrd, l.OnHold, p.Unit
    FROM LocationStock l
    JOIN Part p ON p.Company = l.Company AND p.PartCode = l.PartCode
    LEFT JOIN Warehouse w ON w.Company = l.Company AND w.WarehouseCode = l.WarehouseCode
    WHERE l.Company = Company AND l.PartCode = PartCode AND l.WarehouseCode = WarehouseCode
    ORDER BY l.BinLocation;
END //

-- The part lines of the segment, with its unit and the part's and warehouse's descriptions.
CREATE PROCEDURE eServicePlus_GetServiceOrderParts_V1(IN Company varchar(6), IN ServiceOrder varchar(20), IN ServiceSegment varchar(10))
BEGIN
    SELECT sp.SONo, sp.SOSNo, sp.LineNo, sg.ModelNo AS Model, sg.UnitNo, sg.SerialNo, sp.PartCode AS Part, p.PartDesc, sp.DeliveryType,
           sp.WarehouseCode AS WHouse, w.WarehouseDesc AS WHDesc, sp.EstQty, sp.ToBeDel, sp.Delivered, sp.BackOrder, sp.CoreCharge,
           sp.PlannedReceiptDate, sp.PartAddedOn, sp.PartAddedBy
    FROM SegmentPart sp
    LEFT JOIN ServiceOrderSegment sg ON sg.Company = sp.Company AND sg.SONo = sp.SONo AND sg.SOSNo = sp.SOSNo
    LEFT JOIN Part p ON p.Company = sp.Company AND p.PartCode = sp.PartCode
    LEFT JOIN Warehouse w ON w.Company = sp.Company AND w.WarehouseCode = sp.WarehouseCode
    WHERE sp.Company = Company AND sp.SONo = ServiceOrder AND sp.SOSNo = ServiceSegment
    ORDER BY sp.LineNo;
END //

DELIMITER ;
