-- PX_PUSH_INSERT_ATTENDANCEPHOTO{0} (InsertAttendancePhoto, Database.Enterprise, from version 1.817): the photo (Base64) that a
-- push terminal took at a punch is stored in FICHAJES_FOTOS{0} under the next IdFoto, and the punch of that
-- employee, date and time (an access punch in FICHAJES_ACCESO{0} when the terminal is an access one, else an
-- attendance punch in FICHAJES{0}) is linked to it through its IdFoto.
CREATE OR REPLACE PROCEDURE PX_PUSH_INSERT_ATTENDANCEPHOTO{0}(is_device_access boolean, employee_id text, authentication_failed integer, fecha text, hora text, attendance_photo text)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    photo_id bigint;
BEGIN
    SELECT COALESCE(MAX(CAST(IdFoto AS text)::bigint), 0) + 1 INTO photo_id FROM FICHAJES_FOTOS{0};

    INSERT INTO FICHAJES_FOTOS{0} (IdFoto, IdEmpleado, FechaOriginal, HoraOriginal, Foto, AuthenticationFailed)
    VALUES (photo_id, employee_id, fecha, hora, decode(NULLIF(attendance_photo, ''), 'base64'), authentication_failed);

    IF is_device_access THEN
        UPDATE FICHAJES_ACCESO{0} p SET IdFoto = photo_id WHERE p.IdEmpleado = employee_id AND p.Fecha = fecha AND p.Hora = hora;
    ELSE
        UPDATE FICHAJES{0} p SET IdFoto = photo_id WHERE p.IdEmpleado = employee_id AND p.FechaOriginal = fecha AND p.HoraOriginal = hora;
    END IF;
END
$$;
