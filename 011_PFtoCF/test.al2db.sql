-- Schema of test.al2db, the fire-test database PFtoCF reads from its own folder (an SQLite file
-- standing in for the Access one). The committed test.al2db is this schema with no rows, made with
--   sqlite3 test.al2db < test.al2db.sql
-- Flags are 0/1. Temperaturas holds, for each test name (Nombre) and each of its two thicknesses
-- (EspesorMin and EspesorMax, in microns), 21 rows at 25, 75, ..., 1025 ºC with the coating's lambda.
CREATE TABLE EnsayosCV (
    Ensayo TEXT, Nombre TEXT, OmitirEnsayo BOOLEAN DEFAULT 0,
    EspesorMin REAL, EspesorMax REAL, RangoEspesorMin REAL, RangoEspesorMax REAL,
    TempCritMax REAL, FFormaMin REAL, FFormaMax REAL,
    pI_Tipo1 BOOLEAN DEFAULT 0, pI_Tipo2 BOOLEAN DEFAULT 0, pI_Tipo3 BOOLEAN DEFAULT 0,
    pII_Tipo1 BOOLEAN DEFAULT 0, pII_Tipo2 BOOLEAN DEFAULT 0, pII_Tipo3 BOOLEAN DEFAULT 0,
    pU_Simple BOOLEAN DEFAULT 0, pUU_Open BOOLEAN DEFAULT 0, pUU_Closed BOOLEAN DEFAULT 0,
    pT BOOLEAN DEFAULT 0, pL BOOLEAN DEFAULT 0, pCuadrado BOOLEAN DEFAULT 0, pRectangular BOOLEAN DEFAULT 0,
    pTLF_chs BOOLEAN DEFAULT 0, pTLF_shs BOOLEAN DEFAULT 0, pTLC_chs BOOLEAN DEFAULT 0, pTLC_shs BOOLEAN DEFAULT 0
);
CREATE TABLE EnsayosRN (
    Ensayo TEXT, Nombre TEXT, OmitirEnsayo BOOLEAN DEFAULT 0,
    RangoEspesorMin REAL, RangoEspesorMax REAL, TempCritMax REAL, FFormaMin REAL, FFormaMax REAL,
    pI_Tipo1 BOOLEAN DEFAULT 0, pI_Tipo2 BOOLEAN DEFAULT 0, pI_Tipo3 BOOLEAN DEFAULT 0,
    pII_Tipo1 BOOLEAN DEFAULT 0, pII_Tipo2 BOOLEAN DEFAULT 0, pII_Tipo3 BOOLEAN DEFAULT 0,
    pU_Simple BOOLEAN DEFAULT 0, pUU_Open BOOLEAN DEFAULT 0, pUU_Closed BOOLEAN DEFAULT 0,
    pT BOOLEAN DEFAULT 0, pL BOOLEAN DEFAULT 0, pCuadrado BOOLEAN DEFAULT 0, pRectangular BOOLEAN DEFAULT 0,
    pTLF_chs BOOLEAN DEFAULT 0, pTLF_shs BOOLEAN DEFAULT 0, pTLC_chs BOOLEAN DEFAULT 0, pTLC_shs BOOLEAN DEFAULT 0,
    k REAL, a0 REAL DEFAULT 0, a1 REAL DEFAULT 0, a2 REAL DEFAULT 0, a3 REAL DEFAULT 0,
    a4 REAL DEFAULT 0, a5 REAL DEFAULT 0, a6 REAL DEFAULT 0, a7 REAL DEFAULT 0
);
CREATE TABLE Temperaturas (Nombre TEXT, Espesor REAL, Temperatura INTEGER, Lambda REAL);
