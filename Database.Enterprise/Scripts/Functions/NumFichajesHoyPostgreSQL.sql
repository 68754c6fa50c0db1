-- NumFichajesHoy{0} (NumFichajesHoy, Database.Enterprise): the number of the company's attendance punches (FICHAJES{0}) made today.
CREATE OR REPLACE FUNCTION NumFichajesHoy{0}() RETURNS integer
LANGUAGE plpgsql AS $$
BEGIN
    RETURN (SELECT COUNT(*) FROM FICHAJES{0} WHERE Fecha = to_char(current_date, 'YYYYMMDD'));
END
$$;
