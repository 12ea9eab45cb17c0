-- Datos de ejemplo de una Estación de Servicio para un día (2026-12-01), como los escribiría su propio programa.
-- Se cargan después de src/CVES.sql; los usan el README, el ejemplo y las pruebas.

UPDATE TblConfiguracion SET Valor = 'AAA010101AAA' WHERE Variable = 'RFC';
UPDATE TblConfiguracion SET Valor = '123' WHERE Variable = 'NumES';
UPDATE TblConfiguracion SET Valor = '0000012345' WHERE Variable = 'ClavePemexEstacion';

INSERT INTO TblDispensarios (numeroDispensario, identificadorManguera, claveProductoPEMEX) VALUES
    (1, 1, '32011'), (1, 2, '32012'), (2, 1, '32011'), (2, 2, '32012');

INSERT INTO TblTanques (numeroTanque, claveProductoPEMEX, capacidadTotalTanque, capacidadOperativaTanque, capacidadUtilTanque,
    capacidadFondajeTanque, volumenMinimoOperacion, estadoTanque) VALUES
    (1, '32011', 100000, 95000, 90000, 5000, 2000, 'O'),
    (2, '32012', 60000, 57000, 54000, 3000, 1500, 'O');

INSERT INTO TblVentas (tipoDeRegistro, numeroUnicoTransaccionVenta, numeroDispensario, identificadorManguera, claveProductoPEMEX,
    volumenDespachado, precioUnitarioProducto, importeTotalTransaccion, fechaYHoraTransaccionVenta) VALUES
    ('A', 1001, 1, 1, '32011', 20.000, 23.50, 470.00, '2026-12-01 08:15:00'),
    ('A', 1002, 1, 2, '32012', 15.500, 25.20, 390.60, '2026-12-01 09:30:00'),
    ('A', 1003, 2, 1, '32011', 30.000, 23.50, 705.00, '2026-12-01 11:45:00'),
    ('J', 1004, 1, 1, '32011', 10.000, 23.50, 235.00, '2026-12-01 14:05:00'),
    ('A', 1005, 2, 2, '32012', 40.250, 25.20, 1014.30, '2026-12-01 18:20:00'),
    ('A', 1006, 1, 1, '32011', 5.000, 23.50, 117.50, '2026-12-02 07:00:00');

INSERT INTO TblRecepciones (folioUnicoRecepcion, claveProductoPEMEX, folioUnicoRelacion, numeroDeTanque, volumenInicialTanque,
    volumenFinalTanque, volumenRecepcion, temperatura, fechaYHoraRecepcion) VALUES
    (1, '32011', 501, 1, 30000, 50000, 20000, 21.50, '2026-12-01 10:00:00');

INSERT INTO TblRecepcionesDocumentos (folioUnicoRecepcion, terminalAlmacenamientoYDistribucion, tipoDocumento, fechaDocumento,
    folioDocumentoRecepcion, volumenDocumentadoPEMEX, claveVehiculo, folioUnicoRelacion) VALUES
    (1, 'TAR AZCAPOTZALCO', 'CP', '2026-11-30 22:00:00', 'F-778899', 20000, 'PIPA-17', 501);

INSERT INTO TblExistencias (numeroTanque, claveProductoPEMEX, volumenUtil, volumenFondaje, volumenAgua, volumenDisponible,
    volumenExtraccion, volumenRecepcion, temperatura, fechaYHoraEstaMedicion, fechaYHoraMedicionAnterior) VALUES
    (1, '32011', 45000, 5000, 0, 40000, 60, 20000, 20.80, '2026-12-01 23:59:00', '2026-11-30 23:59:00'),
    (2, '32012', 30000, 3000, 0, 27000, 56, 0, 20.60, '2026-12-01 23:59:00', '2026-11-30 23:59:00');
