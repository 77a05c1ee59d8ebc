-- Tables read by prcvalidadatos and the procedures it calls, and the rows the checks need.
-- Every non-key column may be NULL: the code reads NULL as "not given".

CREATE TABLE FECab (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   FEIDDocTipoCFE smallint,
   FEIDDocTipoTraslado smallint,
   FEIDDocPeriodoDesde date,
   FEIDDocPeriodoHasta date,
   FEIDDocMntBruto smallint,
   FEIDDocFmaPago smallint,
   FEIDDocModVenta smallint,
   FEIDDocViaTransp smallint,
   FEIDDocFchEmis date,
   FEEMIRUCEmisor bigint,
   FERECTipoDocRecep smallint,
   FERECCodPaisRecep char(2),
   FERECDocRecep varchar(20),
   FETOTTpoMoneda char(3),
   FETOTTpoCambio numeric(10,3),
   FETOTMntNoGrv numeric(17,2),
   FETOTMntExpoyAsim numeric(17,2),
   FETOTMntImpuestoPerc numeric(17,2),
   FETOTMntIVaenSusp numeric(17,2),
   FETOTMntNetoIvaTasaMin numeric(17,2),
   FETOTMntNetoIVATasaBasica numeric(17,2),
   FETOTMntNetoIVAOtra numeric(17,2),
   FETOTIVATasaMin numeric(6,3),
   FETOTIVATasaBasica numeric(6,3),
   FETOTMntIVATasaMin numeric(17,2),
   FETOTMntIVATasaBasica numeric(17,2),
   FETOTMntIVAOtra numeric(17,2),
   FETOTMntTotal numeric(17,2),
   FETOTMntTotRetenido numeric(17,2),
   FETOTMontoNF numeric(17,2),
   FETOTMntPagar numeric(17,2),
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId)
);

CREATE TABLE FECabDet (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   DETNroLinDet smallint NOT NULL,
   DETIndFact smallint,
   DETIndAgenteResp char(1),
   DETCantidad numeric(17,3),
   DETPrecioUnitario numeric(17,6),
   DETDescuentoPct numeric(17,2),
   DETDescuentoMonto numeric(17,2),
   DETRecargoPct numeric(17,2),
   DETRecargoMnt numeric(17,2),
   DETMontoItem numeric(17,2),
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId, DETNroLinDet)
);

CREATE TABLE FECabDetDesc (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   DETNroLinDet smallint NOT NULL,
   DETDescId smallint NOT NULL,
   DETDescTipo smallint,
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId, DETNroLinDet, DETDescId)
);

CREATE TABLE FECabDetRecargo (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   DETNroLinDet smallint NOT NULL,
   DetRecargoId smallint NOT NULL,
   DETRecargoTipo smallint,
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId, DETNroLinDet, DetRecargoId)
);

CREATE TABLE FECabDetRetPerc (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   DETNroLinDet smallint NOT NULL,
   DETRetPercId smallint NOT NULL,
   DETCodRet varchar(20),
   DETValRetPerc numeric(17,2),
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId, DETNroLinDet, DETRetPercId)
);

CREATE TABLE FECabDRG (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   DRGNroLinDR smallint NOT NULL,
   DRGTpoMovDR char(1),
   DRGTpoDR smallint,
   DRGIndFactDR smallint,
   DRGValorDR numeric(17,2),
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId, DRGNroLinDR)
);

CREATE TABLE FECabTOTRetPerc (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   TOTRetencPercepsId smallint NOT NULL,
   TOTCodRet varchar(20),
   TOTValRetPerc numeric(17,2),
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId, TOTRetencPercepsId)
);

CREATE TABLE FECabRef (
   EmpresaId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   FECabId bigint NOT NULL,
   REFNroLinRef smallint NOT NULL,
   REFTpoDocRef smallint,
   REFIndGlobal smallint,
   REFNroCFERef integer,
   REFRazonRef varchar(90),
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId, REFNroLinRef)
);

CREATE TABLE Parametro (
   ParmNombre varchar(40) NOT NULL PRIMARY KEY,
   ParmValor varchar(200)
);

CREATE TABLE Moneda (
   MonedaCod char(3) NOT NULL PRIMARY KEY
);

CREATE TABLE CotizacionUI (
   CotUIFecha date NOT NULL PRIMARY KEY,
   CotUIValor numeric(10,4)
);

INSERT INTO Parametro (ParmNombre, ParmValor) VALUES
   ('REDONDEOTOTMNTIVATASAMIN', '0.05'),
   ('REDONDEOTOTMNTIVATASABASICA', '0.05'),
   ('REDONDEOTOTMNTTOTAL', '0.05'),
   ('REDONDEODETMNTITEM', '0.05'),
   ('TOPEUI', '5000');

INSERT INTO Moneda (MonedaCod) VALUES ('UYU'), ('USD'), ('EUR'), ('ARS'), ('BRL');

INSERT INTO CotizacionUI (CotUIFecha, CotUIValor) VALUES
   ('2025-01-01', 6.0000),
   ('2026-01-01', 6.2500),
   ('2026-07-01', 6.4000),
   ('2026-12-01', 6.5000);
