-- FN_BETWEEN_PERIODS{0} (BetweenPeriods, Database.Enterprise, called through CALL by BetweenPeriods.ExecuteFunction, so a
-- procedure): the accrual balances (EMPLEADOS_ACUMULADORES{0}) of the period kind p_periodo, number p_numero_org of
-- year p_anho_org, not yet transferred, are added to the same employee's and accrual's balance of number
-- p_numero_end of year p_anho_end (made when missing), and marked transferred.
CREATE OR REPLACE PROCEDURE FN_BETWEEN_PERIODS{0}(p_periodo integer, p_numero_org integer, p_numero_end integer, p_anho_org integer, p_anho_end integer)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE EMPLEADOS_ACUMULADORES{0} d SET TotalVeces = d.TotalVeces + o.TotalVeces, TotalTiempo = d.TotalTiempo + o.TotalTiempo
    FROM EMPLEADOS_ACUMULADORES{0} o
    WHERE o.Periodo = p_periodo AND o.Numero = p_numero_org AND o.Anho = p_anho_org::text AND COALESCE(o.Traspasado, 0) = 0
      AND d.Periodo = p_periodo AND d.Numero = p_numero_end AND d.Anho = p_anho_end::text
      AND d.IdEmpleado = o.IdEmpleado AND d.IdAcumulador = o.IdAcumulador;

    INSERT INTO EMPLEADOS_ACUMULADORES{0} (Anho, Numero, IdEmpleado, IdAcumulador, Periodo, TotalVeces, TotalTiempo, Traspasado)
    SELECT p_anho_end::text, p_numero_end, o.IdEmpleado, o.IdAcumulador, p_periodo, o.TotalVeces, o.TotalTiempo, 0
    FROM EMPLEADOS_ACUMULADORES{0} o
    WHERE o.Periodo = p_periodo AND o.Numero = p_numero_org AND o.Anho = p_anho_org::text AND COALESCE(o.Traspasado, 0) = 0
      AND NOT EXISTS (SELECT 1 FROM EMPLEADOS_ACUMULADORES{0} d WHERE d.Periodo = p_periodo AND d.Numero = p_numero_end
                      AND d.Anho = p_anho_end::text AND d.IdEmpleado = o.IdEmpleado AND d.IdAcumulador = o.IdAcumulador);

    UPDATE EMPLEADOS_ACUMULADORES{0} SET Traspasado = 1
    WHERE Periodo = p_periodo AND Numero = p_numero_org AND Anho = p_anho_org::text AND COALESCE(Traspasado, 0) = 0;
END
$$;
