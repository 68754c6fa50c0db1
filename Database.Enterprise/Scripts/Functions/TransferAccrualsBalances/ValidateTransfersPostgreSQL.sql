-- FN_VALIDATE_TRANSFER{0} (ValidateTransfers, Database.Enterprise, called through CALL by ValidateTransfers.ExecuteFunction, so a
-- procedure): the transfers (EMPLEADOS_TRASPASOS{0}) of the period kind p_periodo, number p_numero of year p_anho
-- are held to the limit p_limit: what was accumulated over it (times and time) moves to the out-of-limit columns.
CREATE OR REPLACE PROCEDURE FN_VALIDATE_TRANSFER{0}(p_fecha text, p_periodo integer, p_numero integer, p_anho integer, p_limit integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE EMPLEADOS_TRASPASOS{0}
    SET VecesFueraLimite = COALESCE(VecesFueraLimite, 0) + GREATEST(VecesAcumuladas - p_limit, 0),
        TiempoFueraLimite = COALESCE(TiempoFueraLimite, 0) + GREATEST(TiempoAcumulado - p_limit, 0),
        VecesAcumuladas = LEAST(VecesAcumuladas, p_limit),
        TiempoAcumulado = LEAST(TiempoAcumulado, p_limit)
    WHERE Periodo = p_periodo AND Numero = p_numero AND Anho = p_anho::text;
END
$$;
