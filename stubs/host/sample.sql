-- Sample data for the stand-in database: each client gives one of the program's jobs some work.
-- SMI001 SA with an open contract (no end date), exported: two payments on one booking, no payment,
--   an overpayment, a late payment, a part payment
-- JON002 SA with an invalid ID but a passport and date of birth, exported with those
-- MUL003 not SA, exported with passport and date of birth
-- NOC004 no cell number; NOA005 no property address; GHO006 no customer row for its code;
-- NOP007 not SA without a date of birth: none of these is exported
-- SMI0010 a booking only, under a code that holds SMI001's: it is none of SMI001's payment lines
INSERT INTO Persons VALUES
  (1, 'SMI001', '8001015009087', '', '1980-01-01', 'John', 'Smith', '0115550101'),
  (2, 'JON002', '8001015009088', 'A1234567', '1980-01-01', 'Mary', 'Jones', '0115550102'),
  (3, 'MUL003', '', 'P7654321', '1975-05-20', 'Pierre', 'Muller', ''),
  (4, 'NOC004', '7903155123084', '', NULL, 'Thabo', 'Nkosi', ''),
  (5, 'NOA005', '8507220800086', '', NULL, 'Anna', 'Botha', ''),
  (6, 'GHO006', '9102054701086', '', NULL, 'Peter', 'Ghost', ''),
  (7, 'NOP007', '', 'X5550001', NULL, 'Lena', 'Fischer', '');
INSERT INTO CustomerDetails VALUES
  ('SMI001', 0, 1, '0821234567', '0114440101', 'john@example.com', 'PO Box 1', 'Rivonia', 'Johannesburg', 'Gauteng', '2128'),
  ('JON002', 0, 2, '0831234567', '0114440102', 'mary@example.com', '4 Oak Street', 'Bryanston', 'Johannesburg', 'Gauteng', '2191'),
  ('MUL003', 1, 3, '0841234567', '', 'pierre@example.com', '9 Beach Road', 'Sea Point', 'Cape Town', 'Western Cape', '8005'),
  ('NOC004', 0, 4, '', '0114440104', '', '1 Hill Road', 'Soweto', 'Johannesburg', 'Gauteng', '1804'),
  ('NOA005', 0, 5, '0851234567', '', '', '2 Vale Road', 'Hatfield', 'Pretoria', 'Gauteng', '0083'),
  ('GHX006', 0, 6, '0861234567', '', '', '3 Long Street', 'Centre', 'Cape Town', 'Western Cape', '8001'),
  ('NOP007', 1, 7, '0871234567', '', '', '5 Park Lane', 'Umhlanga', 'Durban', 'KwaZulu-Natal', '4319');
INSERT INTO Item VALUES ('U001'), ('U002'), ('U003'), ('U004'), ('U005'), ('U006'), ('U007');
INSERT INTO ItemDetailsStorage VALUES
  ('U001', '12 Main Road', 'Rivonia', 'Johannesburg', 'Gauteng', '2191'),
  ('U002', '14 Main Road', 'Rivonia', 'Johannesburg', '', '2191'),
  ('U003', '7 Dock Road', 'Waterfront', 'Cape Town', 'Western Cape', '8001'),
  ('U004', '16 Main Road', 'Rivonia', 'Johannesburg', 'Gauteng', '2191'),
  ('U006', '18 Main Road', 'Rivonia', 'Johannesburg', 'Gauteng', '2191'),
  ('U007', '20 Main Road', 'Rivonia', 'Johannesburg', 'Gauteng', '2191');
INSERT INTO Contracts VALUES ('SMI001', '2026-01-01', NULL), ('MUL003', '2025-01-01', '2026-06-30');
INSERT INTO Bookings VALUES
  (1001, 'SMI001', 'Smith, John', 'U001', 500, '2026-09-01', '2026-09-30', 'INV1001', 1, ''),
  (1002, 'SMI001', 'Smith, John', 'U001', 500, '2026-10-01', '2026-10-31', 'INV1002', 1, ''),
  (1003, 'SMI001', 'Smith, John', 'U001', 500, '2026-11-01', '2026-11-30', 'INV1003', 1, ''),
  (1004, 'SMI001', 'Smith, John', 'U001', 500, '2026-12-01', '2026-12-31', 'INV1004', 1, ''),
  (1005, 'SMI001', 'Smith, John', 'U001', 500, '2026-08-01', '2026-08-31', 'INV1005', 1, ''),
  (1006, 'SMI001', 'Smith, John', 'U001', 500, '2027-01-01', '2027-01-31', '', 0, ''),
  (2001, 'JON002', 'Jones, Mary', 'U002', 400, '2026-11-01', '2026-11-30', 'INV2001', 1, ''),
  (3001, 'MUL003', 'Muller, Pierre', 'U003', 300, '2026-11-01', '2026-11-30', 'INV3001', 1, ''),
  (4001, 'NOC004', 'Nkosi, Thabo', 'U004', 350, '2026-11-01', '2026-11-30', 'INV4001', 1, ''),
  (5001, 'NOA005', 'Botha, Anna', 'U005', 250, '2026-11-01', '2026-11-30', 'INV5001', 1, ''),
  (6001, 'GHO006', 'Ghost, Peter', 'U006', 450, '2026-11-01', '2026-11-30', 'INV6001', 1, ''),
  (7001, 'NOP007', 'Fischer, Lena', 'U007', 200, '2026-11-01', '2026-11-30', 'INV7001', 1, ''),
  (8001, 'SMI0010', 'Smith Trust', 'U001', 250, '2026-11-01', '2026-11-30', 'INV8001', 1, '');
INSERT INTO ReservationAdditionalCosts VALUES (1003, 30), (1003, 20);
INSERT INTO TransactionHeader VALUES
  (1, '2026-09-03', '2026-09-03'), (2, '2026-09-05', '2026-09-05'), (3, '2026-11-02', '2026-11-02'),
  (4, '2026-12-10', '2026-12-10'), (5, '2026-08-05', '2026-08-05'), (6, '2026-11-05', '2026-11-05'),
  (7, '2026-11-06', '2026-11-06');
INSERT INTO BookingReceiptMatch VALUES
  (1001, 1, 200), (1001, 2, 300), (1003, 3, 600), (1004, 4, 500), (1005, 5, 100), (2001, 6, 400), (3001, 7, 300);
