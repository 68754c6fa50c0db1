-- EmployeeStatus{0} (EmployeeStatus, Database.Enterprise): when an employee of EMPLEADOS{0} is added, or what the terminals keep
-- of it (alias, card, password, privilege, active) changes, it is to be sent to every terminal (state 1 in
-- EMPLEADOS_ESTADO{0}, as the employees form sets it); when it is deleted, to be deleted from them (state 0).
CREATE OR REPLACE FUNCTION EmployeeStatus{0}() RETURNS trigger
LANGUAGE plpgsql AS $$
BEGIN
    IF TG_OP = 'DELETE' THEN
        UPDATE EMPLEADOS_ESTADO{0} SET Estado = 0 WHERE Codigo = OLD.Codigo;
        RETURN OLD;
    END IF;
    IF TG_OP = 'UPDATE' AND (NEW.Codigo, NEW.Alias, NEW.Tarjeta, NEW.Password, NEW.Privilegios, NEW.Activo)
        IS NOT DISTINCT FROM (OLD.Codigo, OLD.Alias, OLD.Tarjeta, OLD.Password, OLD.Privilegios, OLD.Activo) THEN
        RETURN NEW;
    END IF;
    INSERT INTO EMPLEADOS_ESTADO{0} (Codigo, IdTerminal, Estado)
    SELECT NEW.Codigo, t.Codigo, 1 FROM TERMINALES{0} t
    ON CONFLICT (IdTerminal, Codigo) DO UPDATE SET Estado = 1;
    RETURN NEW;
END
$$;
DROP TRIGGER IF EXISTS EmployeeStatus{0} ON EMPLEADOS{0};
CREATE TRIGGER EmployeeStatus{0} AFTER INSERT OR UPDATE OR DELETE ON EMPLEADOS{0}
    FOR EACH ROW EXECUTE FUNCTION EmployeeStatus{0}();
