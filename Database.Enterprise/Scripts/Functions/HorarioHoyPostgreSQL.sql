-- HorarioHoy{0} (HorarioHoy, Database.Enterprise): the workday (IdHorario) that the employee p_idempleado has today: the one of
-- today's day in the employee's calendar (CALENDARIO{0}), else the employee's own (EMPLEADOS{0}.IdHorario).
CREATE OR REPLACE FUNCTION HorarioHoy{0}(p_idempleado varchar) RETURNS varchar
LANGUAGE plpgsql AS $$
BEGIN
    RETURN COALESCE(
        (SELECT c.IdHorario FROM CALENDARIO{0} c INNER JOIN EMPLEADOS{0} e ON e.IdCalendario = c.IdCalendario
         WHERE e.Codigo = p_idempleado AND c.Fecha = to_char(current_date, 'YYYYMMDD') LIMIT 1),
        (SELECT e.IdHorario FROM EMPLEADOS{0} e WHERE e.Codigo = p_idempleado));
END
$$;
