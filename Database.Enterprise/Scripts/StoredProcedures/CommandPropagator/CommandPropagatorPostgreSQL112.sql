-- PX_PUSH_COMMAND_PROPAGATOR{0} (CommandPropagator, Database.Enterprise): a command for the push terminal device_sn (its type,
-- stamp and JSON value) is kept in COMANDOS{0} and queued, not yet sent, for that terminal in TERMINALES_COMANDOS{0}.
CREATE OR REPLACE PROCEDURE PX_PUSH_COMMAND_PROPAGATOR{0}(command_id bigint, command_type integer, stamp bigint, device_sn text, employee text, isaccess integer, json_value text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO COMANDOS{0} (Id, TipoComando, StampComando, Valor)
    VALUES (command_id, command_type, stamp, json_value)
    ON CONFLICT (Id) DO UPDATE SET TipoComando = EXCLUDED.TipoComando, StampComando = EXCLUDED.StampComando, Valor = EXCLUDED.Valor;

    INSERT INTO TERMINALES_COMANDOS{0} (IdComando, NumeroSerie, Enviado)
    VALUES (command_id, device_sn, 0)
    ON CONFLICT (NumeroSerie, IdComando) DO UPDATE SET Enviado = 0;
END
$$;
