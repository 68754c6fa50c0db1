-- PX_FILL_DEVICE_DATA{0} (FillDevice, Database.Enterprise): loads the company's data onto the push terminal device_sn: its
-- active employees, the events that allow punching and the biometrics of the versions the terminal reads
-- (fp_version for fingerprints, type 1; fac_version for faces, 2; pv_version for palm veins, 8; vlf_version for
-- visible-light faces, 9) are marked to be sent to it (state 1 in EMPLEADOS_ESTADO{0}, INCIDENCIAS_ESTADO{0} and
-- BIOMETRIAS_ESTADO{0}).
CREATE OR REPLACE PROCEDURE PX_FILL_DEVICE_DATA{0}(command_id bigint, device_sn text, stamp bigint, isaccess integer, fp_version text, fac_version text, pv_version text, vlf_version text)
LANGUAGE plpgsql AS $$
DECLARE
    terminal varchar;
BEGIN
    SELECT Codigo INTO terminal FROM TERMINALES{0} WHERE NumeroSerie = device_sn;
    IF terminal IS NULL THEN
        RETURN;
    END IF;

    INSERT INTO EMPLEADOS_ESTADO{0} (Codigo, IdTerminal, Estado)
    SELECT Codigo, terminal, 1 FROM EMPLEADOS{0} WHERE Activo = 1
    ON CONFLICT (IdTerminal, Codigo) DO UPDATE SET Estado = 1;

    INSERT INTO INCIDENCIAS_ESTADO{0} (Codigo, IdTerminal, Estado)
    SELECT Codigo, terminal, 1 FROM INCIDENCIAS{0} WHERE PermiteFichaje = 1
    ON CONFLICT (Codigo, IdTerminal) DO UPDATE SET Estado = 1;

    INSERT INTO BIOMETRIAS_ESTADO{0} (IdEmpleado, IdTerminal, Tipo, Numero, Indice, Algoritmo, Estado)
    SELECT b.IdEmpleado, terminal, b.Tipo, b.Numero, b.Indice, b.Algoritmo, 1
    FROM EMPLEADOS_BIOMETRIAS{0} b INNER JOIN EMPLEADOS{0} e ON e.Codigo = b.IdEmpleado AND e.Activo = 1
    WHERE split_part(b.Algoritmo, '.', 1) = CASE b.Tipo WHEN 1 THEN fp_version WHEN 2 THEN fac_version WHEN 8 THEN pv_version WHEN 9 THEN vlf_version END
    ON CONFLICT (IdEmpleado, IdTerminal, Tipo, Numero, Indice, Algoritmo) DO UPDATE SET Estado = 1;
END
$$;
