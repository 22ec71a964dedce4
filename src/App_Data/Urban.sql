CREATE TABLE Mst_Category (Id INTEGER PRIMARY KEY AUTOINCREMENT, Categories nvarchar, Active bit);
CREATE TABLE Mst_Services (Id INTEGER PRIMARY KEY AUTOINCREMENT, CategoryID int, Services nvarchar, Price decimal, ProviderID int, Description nvarchar, Active bit, Image nvarchar);
CREATE TABLE Mst_ProviderSignin (Id INTEGER PRIMARY KEY AUTOINCREMENT, PName nvarchar, Email nvarchar, Password nvarchar, Phone nvarchar);
CREATE TABLE Mst_UserSignin (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name nvarchar, Email nvarchar, Password nvarchar, Phone nvarchar);
CREATE TABLE Mst_LoginDetails (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name nvarchar, Email nvarchar, Password nvarchar, Phone nvarchar, IsProvider bit);
CREATE TABLE AppointmentDetails (Id INTEGER PRIMARY KEY AUTOINCREMENT, ProviderId int, CityId int, StateId int, AppDate nvarchar, AppTime nvarchar, Price int);
CREATE TABLE Bookings (ID INTEGER PRIMARY KEY AUTOINCREMENT, service nvarchar, ProviderID nvarchar, date nvarchar, time nvarchar, mode nvarchar, total nvarchar, Status nvarchar);
CREATE VIEW Mst_ProviderDetails AS SELECT Id AS ID, PName AS ProviderName FROM Mst_ProviderSignin;

INSERT INTO Mst_Category (Categories, Active) VALUES ('Cleaning', 1), ('Plumbing', 1);
-- Passwords asha123 and ravi123, hashed
INSERT INTO Mst_ProviderSignin (PName, Email, Password, Phone) VALUES
  ('Asha Home Care', 'asha@urbans.test', 'AHIcg7pnEmDQimmwBju3lBVna4gS6OI2/LaJMFYMIALRVzmDaLjJf3DfEI3rTvkDlA==', '555-0101'),
  ('Ravi Fixers', 'ravi@urbans.test', 'AKQ5Xf+DIWPkkFpOW7zM8ZamOrREKQwS/nb87I0GYDOU29OVIU/L1zbi0zMFfVv/mA==', '555-0102');
INSERT INTO Mst_LoginDetails (Name, Email, Password, Phone, IsProvider) SELECT PName, Email, Password, Phone, 1 FROM Mst_ProviderSignin;
INSERT INTO Mst_Services (CategoryID, Services, Price, ProviderID, Description, Active) VALUES
  (1, 'Home Cleaning', 40, 1, 'Dusting, mopping and bathrooms for a whole flat.', 1),
  (1, 'Sofa Cleaning', 25, 2, 'Shampoo and vacuum for up to five seats.', 1),
  (2, 'Tap Repair', 15, 1, 'Fix or replace a leaking tap.', 1);
