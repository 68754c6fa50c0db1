-- PX_PUSH_INSERT_EMPLOYEE{0} (InsertEmployee, Database.Enterprise): an employee that a push terminal sent (its code, alias,
-- card, password and privilege) is added to EMPLEADOS{0}, or, when the code is there, its values are replaced.
-- From version 1.812 (EMPLEADOS_GRUPOS{0}) the employee is also put in the access group group_id.
CREATE OR REPLACE PROCEDURE PX_PUSH_INSERT_EMPLOYEE{0}(employee_id text, employee_alias text, card_value text, password_value text, priv integer, group_id text)
LANGUAGE plpgsql AS $$
BEGIN
    INSERT INTO EMPLEADOS{0} (Codigo, Alias, Tarjeta, Password, Privilegios)
    VALUES (employee_id, employee_alias, card_value, password_value, priv)
    ON CONFLICT (Codigo) DO UPDATE SET Alias = EXCLUDED.Alias, Tarjeta = EXCLUDED.Tarjeta, Password = EXCLUDED.Password, Privilegios = EXCLUDED.Privilegios;

    IF COALESCE(group_id, '') <> '' AND to_regclass('EMPLEADOS_GRUPOS{0}') IS NOT NULL THEN
        EXECUTE 'DELETE FROM EMPLEADOS_GRUPOS{0} WHERE IdEmpleado = $1' USING employee_id;
        EXECUTE 'INSERT INTO EMPLEADOS_GRUPOS{0} (IdEmpleado, IdGrupo) VALUES ($1, $2)' USING employee_id, group_id;
    END IF;
END
$$;
