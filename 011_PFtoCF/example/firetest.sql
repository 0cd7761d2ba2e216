-- Two fire tests for test.al2db: a lambda-variable (CV) one for I sections, with its lambda at
-- 500 and 1500 microns, and a numerical-regression (RN) one for L, T and hollow sections.
INSERT INTO EnsayosCV (Ensayo, Nombre, EspesorMin, EspesorMax, RangoEspesorMin, RangoEspesorMax,
    TempCritMax, FFormaMin, FFormaMax, pI_Tipo1)
VALUES ('Ensayo 1', 'Coating A', 500, 1500, 200, 2000, 750, 50, 300, 1);
WITH RECURSIVE t(x) AS (SELECT 25 UNION ALL SELECT x + 50 FROM t WHERE x < 1025)
INSERT INTO Temperaturas SELECT 'Coating A', e, x, 0.005 + 0.00001 * x FROM t, (SELECT 500 AS e UNION SELECT 1500);
INSERT INTO EnsayosRN (Ensayo, Nombre, RangoEspesorMin, RangoEspesorMax, TempCritMax, FFormaMin, FFormaMax,
    pT, pL, pCuadrado, pRectangular, k, a0, a2, a5)
VALUES ('Ensayo 1', 'Coating B', 200, 3000, 750, 50, 400, 1, 1, 1, 1, 1, -20, 8, 0.02);
