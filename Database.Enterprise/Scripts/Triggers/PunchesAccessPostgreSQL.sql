-- PunchAccess{0} (PunchesAccess, Database.Enterprise): an access punch added to FICHAJES_ACCESO{0} with its card only gets the
-- employee of that card (EMPLEADOS{0}.Tarjeta), and one without department or centre gets the employee's.
CREATE OR REPLACE FUNCTION PunchAccess{0}() RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
    IF COALESCE(NEW.IdEmpleado, '') = '' AND COALESCE(NEW.Tarjeta, '') <> '' THEN
        NEW.IdEmpleado := (SELECT e.Codigo FROM EMPLEADOS{0} e WHERE e.Tarjeta = NEW.Tarjeta LIMIT 1);
    END IF;
    IF COALESCE(NEW.IdUbicacion, '') = '' THEN
        NEW.IdUbicacion := (SELECT e.IdUbicacion FROM EMPLEADOS{0} e WHERE e.Codigo = NEW.IdEmpleado);
    END IF;
    IF COALESCE(NEW.IdCentro, '') = '' THEN
        NEW.IdCentro := (SELECT e.IdCentro FROM EMPLEADOS{0} e WHERE e.Codigo = NEW.IdEmpleado);
    END IF;
    RETURN NEW;
END
$$;
DROP TRIGGER IF EXISTS PunchAccess{0} ON FICHAJES_ACCESO{0};
CREATE TRIGGER PunchAccess{0} BEFORE INSERT ON FICHAJES_ACCESO{0}
    FOR EACH ROW EXECUTE FUNCTION PunchAccess{0}();
