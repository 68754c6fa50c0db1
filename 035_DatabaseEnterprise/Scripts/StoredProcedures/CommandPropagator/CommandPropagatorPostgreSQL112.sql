-- PX_PUSH_COMMAND_PROPAGATOR{0} (CommandPropagator, 035): a command that a push terminal sent is kept in
-- COMANDOS{0} and queued, not yet sent, in TERMINALES_COMANDOS{0} for each other push terminal of the company.
CREATE OR REPLACE PROCEDURE PX_PUSH_COMMAND_PROPAGATOR{0}(command_id bigint, command_type integer, stamp bigint, device_sn text, employee text, isaccess integer, json_value text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO COMANDOS{0} (Id, TipoComando, StampComando, Valor)
    VALUES (command_id, command_type, stamp, json_value)
    ON CONFLICT (Id) DO UPDATE SET TipoComando = EXCLUDED.TipoComando, StampComando = EXCLUDED.StampComando, Valor = EXCLUDED.Valor;

    INSERT INTO TERMINALES_COMANDOS{0} (IdComando, NumeroSerie, Enviado)
    SELECT command_id, t.NumeroSerie, 0 FROM TERMINALES{0} t
    WHERE t.EnablePush = 1 AND t.NumeroSerie <> device_sn
    ON CONFLICT (NumeroSerie, IdComando) DO NOTHING;
END
$$;
