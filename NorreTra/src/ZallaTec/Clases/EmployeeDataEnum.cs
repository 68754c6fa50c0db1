namespace ZallaTec.Clases
{
    /// <summary>
    /// The columns an employee import file may name in its header line, one for each field of the
    /// EMPLEADOS table that the import fills; a header is matched to them by name.
    /// </summary>
    public enum EmployeeDataEnum
    {
        IdEmpresa,
        Codigo,
        Tarjeta,
        Apellidos,
        Direccion,
        Poblacion,
        Provincia,
        CP,
        Telefono,
        Movil,
        NIF,
        Alias,
        Mail,
        FechaNacimiento,
        Privilegios,
        Password,
        Activo,
        Fecha,
        IdPerfil,
        IdCalendario,
        IdHorario,
        IdResponsable,
        IdUbicacion,
        IdCentro,
        Observaciones,
        Coste1,
        Coste2,
        Coste3,
        Coste4,
        Coste5,
        Foto,
        TurnoNoche,
        Nombre
    }
}
