-- INSERT_FACE_PUSHSDK{0} (InsertFace, Database.Enterprise): a face template that a push terminal sent is stored, or replaced,
-- in EMPLEADOS_BIOMETRIAS{0} as biometry type 2 (face), index face_id, algorithm 7.0; the employee code comes as
-- the terminal gives it and is padded with zeros as EMPLEADOS{0} keeps it.
CREATE OR REPLACE PROCEDURE INSERT_FACE_PUSHSDK{0}(employee_id text, face_id integer, face_template text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO EMPLEADOS_BIOMETRIAS{0} (IdEmpleado, Tipo, Numero, Indice, Algoritmo, Formato, Cadena, BajoCoaccion)
    VALUES (lpad(employee_id, 9, '0'), 2, 0, face_id, '7.0', 0, face_template, 0)
    ON CONFLICT (IdEmpleado, Tipo, Numero, Indice, Algoritmo) DO UPDATE SET Cadena = EXCLUDED.Cadena;
END
$$;
