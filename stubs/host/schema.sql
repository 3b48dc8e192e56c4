-- Stand-in for the host program's database (an Access .mdb, or SQL Server, in the real install):
-- only the tables and columns that the program's SQL reads, as a SQLite database.
CREATE TABLE Persons (Id INTEGER PRIMARY KEY, CustCode TEXT, IdNumber TEXT, PassportNumber TEXT, DateOfBirth DATETIME, FirstName TEXT, LastName TEXT, EmployerTel TEXT);
CREATE TABLE CustomerDetails (Code TEXT PRIMARY KEY, NonSA BOOLEAN NOT NULL, DefaultPersonID INTEGER, CellPhone TEXT, Telephone TEXT, Email TEXT,
  PostalAddress1 TEXT, PostalAddress2 TEXT, PostalAddress3 TEXT, PostalAddress4 TEXT, PostalAddress5 TEXT);
CREATE TABLE Item (Code TEXT PRIMARY KEY);
CREATE TABLE ItemDetailsStorage (Code TEXT PRIMARY KEY, Adrs1 TEXT, Adrs2 TEXT, Adrs3 TEXT, Adrs4 TEXT, PostalCode TEXT);
CREATE TABLE Contracts (CustomerCode TEXT, DateStart DATETIME, DateEnd DATETIME);
CREATE TABLE Bookings (BookingNumber INTEGER PRIMARY KEY, ClientCode TEXT, ClientDescription TEXT, ItemCode TEXT, ItemPrice DECIMAL,
  ArrivalDate DATETIME, DepartureDate DATETIME, InvoiceNum TEXT, Invoiced BOOLEAN, Status TEXT);
CREATE TABLE ReservationAdditionalCosts (ReservationNum INTEGER, InclCharge DECIMAL);
CREATE TABLE TransactionHeader (ID INTEGER PRIMARY KEY, CreationTimeStamp DATETIME, PaymentDate DATETIME);
CREATE TABLE BookingReceiptMatch (ResNum INTEGER, TransactionID INTEGER, Amount DECIMAL);
