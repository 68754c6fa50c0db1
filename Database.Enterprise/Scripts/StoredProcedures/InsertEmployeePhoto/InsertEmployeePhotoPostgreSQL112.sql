-- INSERT_EMPLOYEEPHOTO_PUSHSDK{0} (InsertEmployeePhoto, Database.Enterprise): the photo (Base64) that a push terminal sent
-- for an employee becomes the employee's Foto in EMPLEADOS{0}; an empty photo clears it.
CREATE OR REPLACE PROCEDURE INSERT_EMPLOYEEPHOTO_PUSHSDK{0}(employee_id text, employee_photo text)
LANGUAGE plpgsql AS $$
BEGIN
    UPDATE EMPLEADOS{0} SET Foto = decode(NULLIF(employee_photo, ''), 'base64') WHERE Codigo = employee_id;
END
$$;
