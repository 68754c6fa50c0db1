namespace NorreTra.Workday
{
    /// <summary>
    /// A workday's type (column TipoHorario of HORARIOS), the keys of the workday form's shift type:
    /// 0 diurnal, 1 nocturnal, 2 rotative. The other names are the ones other callers give the same
    /// types: a regular workday is the diurnal one, and a rotative workday is merged from others, in
    /// shifts, dynamic (the workdays that may be a rotative one's are those whose type is not 2).
    /// </summary>
    public enum WorkdayType
    {
        Diurnal = 0,
        Regular = Diurnal,
        Nocturnal = 1,
        Nocturno = Nocturnal,
        Rotative = 2,
        Merged = Rotative,
        Shifts = Rotative,
        Dynamic = Rotative
    }
}
