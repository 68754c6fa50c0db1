-- INSERT_EVENT_PUSHSDK{0} (InsertEvent, Database.Enterprise): an event (incidence) that a push terminal sent is added to
-- INCIDENCIAS{0}, or its description replaced, as one that allows punching; on the terminal device_sn it is
-- then there already (state 2 in INCIDENCIAS_ESTADO{0}), and the other terminals are to get it (state 1).
CREATE OR REPLACE PROCEDURE INSERT_EVENT_PUSHSDK{0}(command_id bigint, event_id text, description text, device_sn text, stamp bigint)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO INCIDENCIAS{0} (Codigo, Descripcion, PermiteFichaje)
    VALUES (event_id, description, 1)
    ON CONFLICT (Codigo) DO UPDATE SET Descripcion = EXCLUDED.Descripcion;

    INSERT INTO INCIDENCIAS_ESTADO{0} (Codigo, IdTerminal, Estado)
    SELECT event_id, t.Codigo, CASE WHEN t.NumeroSerie = device_sn THEN 2 ELSE 1 END FROM TERMINALES{0} t
    ON CONFLICT (Codigo, IdTerminal) DO UPDATE SET Estado = EXCLUDED.Estado;
END
$$;
