-- INSERT_FINGERPRINT_PUSHSDK{0} (InsertFingerprint, Database.Enterprise): a fingerprint template that a push terminal sent is
-- stored, or replaced, in EMPLEADOS_BIOMETRIAS{0} as biometry type 1 (fingerprint), finger finger_id, algorithm
-- biokey_version; the employee code comes as the terminal gives it and is padded with zeros as EMPLEADOS{0} keeps it.
CREATE OR REPLACE PROCEDURE INSERT_FINGERPRINT_PUSHSDK{0}(employee_id text, finger_id integer, biokey_version integer, finger_template text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO EMPLEADOS_BIOMETRIAS{0} (IdEmpleado, Tipo, Numero, Indice, Algoritmo, Formato, Cadena, BajoCoaccion)
    VALUES (lpad(employee_id, 9, '0'), 1, finger_id, 0, biokey_version, 0, finger_template, 0)
    ON CONFLICT (IdEmpleado, Tipo, Numero, Indice, Algoritmo) DO UPDATE SET Cadena = EXCLUDED.Cadena;
END
$$;
