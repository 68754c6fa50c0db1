-- FN_EMPLOYEES_TRANSFER{0} (EmployeeTransfers, Database.Enterprise, read by EmployeeTransfers.ExecuteFunction as a float in a
-- column named like the function): the time transferred to the employee p_idempleado (EMPLEADOS_TRASPASOS{0},
-- TiempoAcumulado) in the year of p_fechainicio (yyyyMMdd), 0 when none.
CREATE OR REPLACE FUNCTION FN_EMPLOYEES_TRANSFER{0}(p_idempleado text, p_fechainicio text) RETURNS real
LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT COALESCE(SUM(TiempoAcumulado), 0) FROM EMPLEADOS_TRASPASOS{0}
            WHERE IdEmpleado = p_idempleado AND Anho = left(p_fechainicio, 4));
END
$$;
