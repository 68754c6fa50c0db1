-- INSERT_BIODATA_PUSHSDK{0} (InsertBioData, Database.Enterprise): a biometric template (of type biotype: 1 fingerprint, 2 face
-- ...) that a push terminal sent is stored, or replaced, in EMPLEADOS_BIOMETRIAS{0}.
CREATE OR REPLACE PROCEDURE INSERT_BIODATA_PUSHSDK{0}(biotype integer, bionumber integer, bioindex integer, employee_id text, duress integer, bioversion text, bioformat integer, biodata_template text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO EMPLEADOS_BIOMETRIAS{0} (IdEmpleado, Tipo, Numero, Indice, Algoritmo, Formato, Cadena, BajoCoaccion)
    VALUES (employee_id, biotype, bionumber, bioindex, bioversion, bioformat, biodata_template, duress)
    ON CONFLICT (IdEmpleado, Tipo, Numero, Indice, Algoritmo)
    DO UPDATE SET Formato = EXCLUDED.Formato, Cadena = EXCLUDED.Cadena, BajoCoaccion = EXCLUDED.BajoCoaccion;
END
$$;
