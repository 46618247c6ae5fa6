-- The SQLite schema of the database that every table definition names (DatabaseSouthwind.sdf): the tables, columns,
-- keys and foreign keys of 003_RESTfulAPI/src/Business/*Definition.cs, in definition order. The site creates
-- App_Data/Southwind.db from this file when the database file is missing. Foreign keys hold once a connection runs
-- PRAGMA foreign_keys = ON, which every connection of the site does.

-- Categories: definition CategoriesDefinition.cs, TableCodeName Categories, alias Categories_
CREATE TABLE "Categories" (
    "CategoryID" INTEGER PRIMARY KEY AUTOINCREMENT,  -- Number int(10.0), identity, computed, read-only
    "CategoryName" NVARCHAR(15) NOT NULL,            -- String nvarchar(15), required
    "Description" NTEXT,                             -- Very Large String ntext(536870911)
    "Picture" BLOB,                                  -- Image image(1073741823)
    "Article" BLOB,                                  -- Image image(1073741823)
    "ArticlePath" NVARCHAR(255)                      -- String nvarchar(255)
);
CREATE INDEX "IX_Categories_CategoryName" ON "Categories" ("CategoryName");

-- Customers: definition CustomersDefinition.cs, TableCodeName Customers, alias Customers_
CREATE TABLE "Customers" (
    "CustomerID" NVARCHAR(5) NOT NULL PRIMARY KEY,  -- String nvarchar(5), required
    "CompanyName" NVARCHAR(40) NOT NULL,            -- String nvarchar(40), required
    "ContactName" NVARCHAR(30),                     -- String nvarchar(30)
    "EmailAddress" NVARCHAR(255),                   -- Email nvarchar(255)
    "ContactTitle" NVARCHAR(30),                    -- String nvarchar(30)
    "Address" NVARCHAR(60),                         -- String nvarchar(60)
    "City" NVARCHAR(15),                            -- String nvarchar(15)
    "Region" NVARCHAR(15),                          -- String nvarchar(15)
    "PostalCode" NVARCHAR(10),                      -- String nvarchar(10)
    "Country" NVARCHAR(15),                         -- String nvarchar(15)
    "Phone" NVARCHAR(24),                           -- String nvarchar(24)
    "Fax" NVARCHAR(24)                              -- String nvarchar(24)
);
CREATE INDEX "IX_Customers_CompanyName" ON "Customers" ("CompanyName");
CREATE INDEX "IX_Customers_EmailAddress" ON "Customers" ("EmailAddress");
CREATE INDEX "IX_Customers_City" ON "Customers" ("City");
CREATE INDEX "IX_Customers_Region" ON "Customers" ("Region");
CREATE INDEX "IX_Customers_PostalCode" ON "Customers" ("PostalCode");

-- Shippers: definition ShippersDefinition.cs, TableCodeName Shippers, alias Shippers_
CREATE TABLE "Shippers" (
    "ShipperID" INTEGER PRIMARY KEY AUTOINCREMENT,  -- Number int(10.0), identity, computed, read-only
    "CompanyName" NVARCHAR(40) NOT NULL,            -- String nvarchar(40), required
    "Phone" NVARCHAR(24)                            -- String nvarchar(24)
);
CREATE INDEX "IX_Shippers_CompanyName" ON "Shippers" ("CompanyName");

-- Suppliers: definition SuppliersDefinition.cs, TableCodeName Suppliers, alias Suppliers_
CREATE TABLE "Suppliers" (
    "SupplierID" INTEGER PRIMARY KEY AUTOINCREMENT,  -- Number int(10.0), identity, computed, read-only
    "CompanyName" NVARCHAR(40) NOT NULL,             -- String nvarchar(40), required
    "ContactName" NVARCHAR(30),                      -- String nvarchar(30)
    "ContactTitle" NVARCHAR(30),                     -- String nvarchar(30)
    "Address" NVARCHAR(60),                          -- String nvarchar(60)
    "City" NVARCHAR(15),                             -- String nvarchar(15)
    "Region" NVARCHAR(15),                           -- String nvarchar(15)
    "PostalCode" NVARCHAR(10),                       -- String nvarchar(10)
    "Country" NVARCHAR(15),                          -- String nvarchar(15)
    "Phone" NVARCHAR(24),                            -- String nvarchar(24)
    "Fax" NVARCHAR(24),                              -- String nvarchar(24)
    "HomePage" NTEXT                                 -- Very Large String ntext(536870911)
);
CREATE INDEX "IX_Suppliers_CompanyName" ON "Suppliers" ("CompanyName");
CREATE INDEX "IX_Suppliers_PostalCode" ON "Suppliers" ("PostalCode");

-- Roles: definition Roles1Definition.cs, TableCodeName Roles1, alias Roles_
CREATE TABLE "Roles" (
    "RoleId" INTEGER PRIMARY KEY AUTOINCREMENT,  -- Number int(10.0), identity, computed, read-only
    "RoleName" NVARCHAR(255)                     -- String nvarchar(255)
);
CREATE INDEX "IX_Roles_RoleName" ON "Roles" ("RoleName");

-- SalesRep: definition SalesRepDefinition.cs, TableCodeName SalesRep, alias SalesRep_
CREATE TABLE "SalesRep" (
    "SalesRepID" INTEGER PRIMARY KEY AUTOINCREMENT,                                            -- Number int(10.0), identity, computed, read-only
    "LastName" NVARCHAR(20) NOT NULL,                                                          -- String nvarchar(20), required
    "FirstName" NVARCHAR(10) NOT NULL,                                                         -- String nvarchar(10), required
    "Title" NVARCHAR(30),                                                                      -- String nvarchar(30)
    "EmailAddress" NVARCHAR(255),                                                              -- Email nvarchar(255)
    "BirthDate" DATETIME,                                                                      -- Date datetime
    "HireDate" DATETIME,                                                                       -- Date datetime
    "Address" NVARCHAR(60),                                                                    -- String nvarchar(60)
    "City" NVARCHAR(15),                                                                       -- String nvarchar(15)
    "Region" NVARCHAR(15),                                                                     -- String nvarchar(15)
    "PostalCode" NVARCHAR(10),                                                                 -- String nvarchar(10)
    "Country" NVARCHAR(15),                                                                    -- String nvarchar(15)
    "Latitude" FLOAT,                                                                          -- Latitude float(53)
    "Longitude" FLOAT,                                                                         -- Longitude float(53)
    "HomePhone" NVARCHAR(24),                                                                  -- String nvarchar(24)
    "Extension" NVARCHAR(4),                                                                   -- String nvarchar(4)
    "ReportsTo" INTEGER CONSTRAINT "EmployeesEmployees" REFERENCES "SalesRep" ("SalesRepID"),  -- Number int(10.0)
    "Password" NVARCHAR(32),                                                                   -- Password nvarchar(32)
    "Photo" BLOB,                                                                              -- Image image(1073741823)
    "Notes" NTEXT                                                                              -- Very Large String ntext(536870911)
);
CREATE INDEX "IX_SalesRep_LastName" ON "SalesRep" ("LastName");
CREATE INDEX "IX_SalesRep_EmailAddress" ON "SalesRep" ("EmailAddress");
CREATE INDEX "IX_SalesRep_PostalCode" ON "SalesRep" ("PostalCode");
CREATE INDEX "IX_SalesRep_Latitude" ON "SalesRep" ("Latitude");
CREATE INDEX "IX_SalesRep_Longitude" ON "SalesRep" ("Longitude");

-- SalesRepRoles: definition SalesRepRolesDefinition.cs, TableCodeName SalesRepRoles, alias SalesRepRoles_
CREATE TABLE "SalesRepRoles" (
    "SalesRepId" INTEGER NOT NULL CONSTRAINT "EmployeesEmployeeRoles" REFERENCES "SalesRep" ("SalesRepID"),  -- Number int(10.0), required
    "RoleId" INTEGER NOT NULL CONSTRAINT "RolesUserRoles" REFERENCES "Roles" ("RoleId"),                     -- Number int(10.0), required
    PRIMARY KEY ("SalesRepId", "RoleId")                                                                     -- composite key from columnPK=Y on 2 columns
);
CREATE INDEX "IX_SalesRepRoles_RoleId" ON "SalesRepRoles" ("RoleId");

-- Products: definition ProductsDefinition.cs, TableCodeName Products, alias Products_
CREATE TABLE "Products" (
    "ProductID" INTEGER PRIMARY KEY AUTOINCREMENT,                                                -- Number int(10.0), identity, computed, read-only
    "ProductName" NVARCHAR(40) NOT NULL,                                                          -- String nvarchar(40), required
    "SupplierID" INTEGER CONSTRAINT "SuppliersProducts" REFERENCES "Suppliers" ("SupplierID"),    -- Number int(10.0)
    "CategoryID" INTEGER CONSTRAINT "CategoriesProducts" REFERENCES "Categories" ("CategoryID"),  -- Number int(10.0)
    "QuantityPerUnit" NVARCHAR(20),                                                               -- String nvarchar(20)
    "UnitPrice" NUMERIC(19,4) DEFAULT 0,                                                          -- Currency money(19.4)
    "UnitsInStock" SMALLINT DEFAULT 0,                                                            -- Number smallint(5.0)
    "UnitsOnOrder" SMALLINT DEFAULT 0,                                                            -- Number smallint(5.0)
    "ReorderLevel" SMALLINT DEFAULT 0,                                                            -- Number smallint(5.0)
    "Discontinued" BIT DEFAULT 0,                                                                 -- Boolean bit(1.0)
    "Photo" BLOB                                                                                  -- Image image(1073741823)
);
CREATE INDEX "IX_Products_ProductName" ON "Products" ("ProductName");
CREATE INDEX "IX_Products_SupplierID" ON "Products" ("SupplierID");
CREATE INDEX "IX_Products_CategoryID" ON "Products" ("CategoryID");

-- Orders: definition OrdersDefinition.cs, TableCodeName Orders, alias Orders_
CREATE TABLE "Orders" (
    "OrderID" INTEGER PRIMARY KEY AUTOINCREMENT,                                                  -- Number int(10.0), identity, computed, read-only
    "CustomerID" NVARCHAR(5) CONSTRAINT "CustomersOrders" REFERENCES "Customers" ("CustomerID"),  -- String nvarchar(5)
    "SalesRepID" INTEGER CONSTRAINT "EmployeesOrders" REFERENCES "SalesRep" ("SalesRepID"),       -- Number int(10.0)
    "OrderDate" DATETIME,                                                                         -- Date datetime
    "RequiredDate" DATETIME,                                                                      -- Date datetime
    "ShippedDate" DATETIME,                                                                       -- Date datetime
    "ShipVia" INTEGER CONSTRAINT "ShippersOrders" REFERENCES "Shippers" ("ShipperID"),            -- Number int(10.0)
    "Freight" NUMERIC(19,4) DEFAULT 0,                                                            -- Currency money(19.4)
    "ShipName" NVARCHAR(40),                                                                      -- String nvarchar(40)
    "ShipAddress" NVARCHAR(60),                                                                   -- String nvarchar(60)
    "ShipCity" NVARCHAR(15),                                                                      -- String nvarchar(15)
    "ShipRegion" NVARCHAR(15),                                                                    -- String nvarchar(15)
    "ShipPostalCode" NVARCHAR(10),                                                                -- String nvarchar(10)
    "ShipCountry" NVARCHAR(15),                                                                   -- String nvarchar(15)
    "CreatedBy" INTEGER CONSTRAINT "EmployeesOrders1" REFERENCES "SalesRep" ("SalesRepID"),       -- Number int(10.0)
    "CreatedOn" DATETIME,                                                                         -- Date datetime
    "UpdatedBy" INTEGER CONSTRAINT "EmployeesOrders2" REFERENCES "SalesRep" ("SalesRepID"),       -- Number int(10.0)
    "UpdatedOn" DATETIME                                                                          -- Date datetime
);
CREATE INDEX "IX_Orders_CustomerID" ON "Orders" ("CustomerID");
CREATE INDEX "IX_Orders_SalesRepID" ON "Orders" ("SalesRepID");
CREATE INDEX "IX_Orders_OrderDate" ON "Orders" ("OrderDate");
CREATE INDEX "IX_Orders_ShippedDate" ON "Orders" ("ShippedDate");
CREATE INDEX "IX_Orders_ShipPostalCode" ON "Orders" ("ShipPostalCode");

-- Order Details: definition Order_DetailsDefinition.cs, TableCodeName Order_Details, alias Order_Details_
CREATE TABLE "Order Details" (
    "OrderID" INTEGER NOT NULL CONSTRAINT "OrdersOrder Details" REFERENCES "Orders" ("OrderID"),          -- Number int(10.0), required
    "ProductID" INTEGER NOT NULL CONSTRAINT "ProductsOrder Details" REFERENCES "Products" ("ProductID"),  -- Number int(10.0), required
    "UnitPrice" NUMERIC(19,4) NOT NULL DEFAULT 0,                                                         -- Currency money(19.4)
    "Quantity" SMALLINT NOT NULL DEFAULT 1,                                                               -- Number smallint(5.0)
    "Discount" REAL NOT NULL DEFAULT 0,                                                                   -- Number real(24)
    "Amount" NUMERIC(19,4),                                                                               -- Currency money(19.4)
    PRIMARY KEY ("OrderID", "ProductID")                                                                  -- composite key from columnPK=Y on 2 columns
);
CREATE INDEX "IX_Order_Details_ProductID" ON "Order Details" ("ProductID");
