-- FN_FILL_DEVICE_ACCESS{0} (FillDeviceAccess, Database.Enterprise, called by FillDeviceAccess.ExecuteFunction through CALL, so a
-- procedure): loads the access data of the push terminal device_sn onto it: its time slots (TERMINALES_FRANJAS{0}),
-- access groups (TERMINALES_GRUPOS{0}) and days without access (TERMINALES_SIN_ACCESO{0}) become three commands in
-- COMANDOS{0} (AccessTimePeriods 34, AccessGroups 35, AccessHolidays 36; ids command_id to command_id + 2, stamp
-- stamp, the rows as JSON), queued, not yet sent, for that terminal in TERMINALES_COMANDOS{0}. Where the company
-- keeps them in TERMINALES_ACCESOS_FRANJAS{0} and TERMINALES_ACCESOS_GRUPOS{0} (from version 1.812 on the ALDENOR
-- models), those are read, as the terminals' handler reads them.
CREATE OR REPLACE PROCEDURE FN_FILL_DEVICE_ACCESS{0}(command_id bigint, device_sn text, stamp bigint, isaccess integer)
LANGUAGE plpgsql AS $$
DECLARE
    terminal varchar;
    slots text := COALESCE(to_regclass('TERMINALES_ACCESOS_FRANJAS{0}')::text, 'TERMINALES_FRANJAS{0}');
    groups text := COALESCE(to_regclass('TERMINALES_ACCESOS_GRUPOS{0}')::text, 'TERMINALES_GRUPOS{0}');
    slot_rows text;
    group_rows text;
BEGIN
    SELECT Codigo INTO terminal FROM TERMINALES{0} WHERE NumeroSerie = device_sn;
    IF terminal IS NULL THEN
        RETURN;
    END IF;

    EXECUTE format('SELECT json_agg(t)::text FROM %s t WHERE t.IdTerminal = $1', slots) INTO slot_rows USING terminal;
    EXECUTE format('SELECT json_agg(t)::text FROM %s t WHERE t.IdTerminal = $1', groups) INTO group_rows USING terminal;

    INSERT INTO COMANDOS{0} (Id, TipoComando, StampComando, Valor)
    SELECT command_id, 34, stamp, COALESCE(slot_rows, '[]')
    UNION ALL
    SELECT command_id + 1, 35, stamp, COALESCE(group_rows, '[]')
    UNION ALL
    SELECT command_id + 2, 36, stamp, COALESCE((SELECT json_agg(s)::text FROM TERMINALES_SIN_ACCESO{0} s WHERE s.IdTerminal = terminal), '[]')
    ON CONFLICT (Id) DO UPDATE SET TipoComando = EXCLUDED.TipoComando, StampComando = EXCLUDED.StampComando, Valor = EXCLUDED.Valor;

    INSERT INTO TERMINALES_COMANDOS{0} (IdComando, NumeroSerie, Enviado)
    VALUES (command_id, device_sn, 0), (command_id + 1, device_sn, 0), (command_id + 2, device_sn, 0)
    ON CONFLICT (NumeroSerie, IdComando) DO UPDATE SET Enviado = 0;
END
$$;
