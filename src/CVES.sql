-- Esquema de la base de datos CVES de la Estación de Servicio.
-- T-SQL que SQL Server y también SQLite (stubs/SqlServer) aceptan.
-- Las columnas llevan el nombre del campo de CV.ClsConfiguracionCV o del atributo del XML que llenan.

CREATE TABLE TblConfiguracion (Variable NVARCHAR(50) NOT NULL PRIMARY KEY, Valor NVARCHAR(500) NULL);

INSERT INTO TblConfiguracion (Variable, Valor) VALUES ('RutaXMLCV', ''), ('DirBitacora', ''), ('RutaCertificado', ''), ('RutaKEY', ''), ('PassKEY', ''),
    ('RFC', ''), ('NumES', ''), ('ClavePemexEstacion', ''), ('CodigoProducto', ''), ('HorarioCentral', ''), ('HorarioLocal', ''),
    ('DireccionWSPemex', ''), ('ClaveTransmisionPemex', ''), ('FechaTCVPemex', ''), ('TransmitirSinImportarHora', ''), ('VersionProg21', '');

-- Registro 12: fecha de corte del último XML creado (CovesXML la avanza).
CREATE TABLE TblControl (NumControl INT NOT NULL PRIMARY KEY, Fecha DATETIME NULL);

INSERT INTO TblControl (NumControl, Fecha) VALUES (12, NULL);

CREATE TABLE TblTransmisiones (NumTransmision INT IDENTITY(1,1) PRIMARY KEY, FechaInicio DATETIME NOT NULL, FechaFin DATETIME NOT NULL,
    EsRetransmision INT NOT NULL, EstatusEnvio INT NOT NULL, FechaEnvio NVARCHAR(50) NULL, FechaVerificacionEnvio NVARCHAR(50) NULL, RespuestaPEMEX NVARCHAR(4000) NULL);

-- Datos que escribe el programa de la Estación de Servicio.
CREATE TABLE TblDispensarios (numeroDispensario INT NOT NULL, identificadorManguera INT NOT NULL, claveProductoPEMEX NVARCHAR(5) NOT NULL);

CREATE TABLE TblTanques (numeroTanque INT NOT NULL PRIMARY KEY, claveProductoPEMEX NVARCHAR(5) NOT NULL, capacidadTotalTanque INT NOT NULL,
    capacidadOperativaTanque INT NOT NULL, capacidadUtilTanque INT NOT NULL, capacidadFondajeTanque INT NOT NULL, volumenMinimoOperacion INT NOT NULL,
    estadoTanque NVARCHAR(1) NOT NULL);

CREATE TABLE TblVentas (tipoDeRegistro NVARCHAR(1) NOT NULL, numeroUnicoTransaccionVenta BIGINT NOT NULL, numeroDispensario INT NOT NULL,
    identificadorManguera INT NOT NULL, claveProductoPEMEX NVARCHAR(5) NOT NULL, volumenDespachado DECIMAL(18,3) NOT NULL,
    precioUnitarioProducto DECIMAL(18,2) NOT NULL, importeTotalTransaccion DECIMAL(18,2) NOT NULL, fechaYHoraTransaccionVenta DATETIME NOT NULL);

CREATE TABLE TblRecepciones (folioUnicoRecepcion INT NOT NULL PRIMARY KEY, claveProductoPEMEX NVARCHAR(5) NOT NULL, folioUnicoRelacion INT NOT NULL,
    numeroDeTanque INT NOT NULL, volumenInicialTanque INT NOT NULL, volumenFinalTanque INT NOT NULL, volumenRecepcion INT NOT NULL,
    temperatura DECIMAL(6,2) NOT NULL, fechaYHoraRecepcion DATETIME NOT NULL);

CREATE TABLE TblRecepcionesDocumentos (folioUnicoRecepcion INT NOT NULL, terminalAlmacenamientoYDistribucion NVARCHAR(50) NOT NULL,
    tipoDocumento NVARCHAR(2) NOT NULL, fechaDocumento DATETIME NOT NULL, folioDocumentoRecepcion NVARCHAR(50) NOT NULL,
    volumenDocumentadoPEMEX INT NOT NULL, claveVehiculo NVARCHAR(50) NOT NULL, folioUnicoRelacion INT NOT NULL);

CREATE TABLE TblExistencias (numeroTanque INT NOT NULL, claveProductoPEMEX NVARCHAR(5) NOT NULL, volumenUtil INT NOT NULL, volumenFondaje INT NOT NULL,
    volumenAgua INT NOT NULL, volumenDisponible INT NOT NULL, volumenExtraccion INT NOT NULL, volumenRecepcion INT NOT NULL,
    temperatura DECIMAL(6,2) NOT NULL, fechaYHoraEstaMedicion DATETIME NOT NULL, fechaYHoraMedicionAnterior DATETIME NOT NULL);
